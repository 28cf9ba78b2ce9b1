/*
 * Event record that carries one object id alongside the event id passed to the base logger.
 */
using static PrismHelper;

public sealed class AddToFavouriteLogger : SeltadexLogger
{
	public int		object_id;

	public AddToFavouriteLogger(PrismEvents eventId, int id) : base(eventId)
	{
		this.object_id 		= id;
	}
}
