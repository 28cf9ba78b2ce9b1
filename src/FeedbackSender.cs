/*
 * Builds a mailto link describing a data report about a player or club and passes it to
 * Application.OpenURL, which opens the device's mail client. A public SendFeedback overload stores
 * its subject in a field, then the private overload assembles the link through GetEmailString,
 * which joins the address with an escaped subject from GetEmailSubject and an escaped body from
 * GetEmailBody. The fields persist between calls.
 */
using UnityEngine;

public class FeedbackSender : MonoBehaviour 
{
	private Club			club;
	private Player			player;



	/// <summary>
	/// The player is kept in a field, and GetEmailSubject checks the player before the club. A
	/// club report clears the stored player, so it describes the club.
	/// </summary>
	public void SendFeedback( Player player, FeedbackButton.FeedbackType feedbackType ) 
	{
		this.player = player;
		SendFeedback( feedbackType );
	}

	public void SendFeedback( Club club, FeedbackButton.FeedbackType feedbackType ) 
	{
		this.club = club;
		this.player = null;
		SendFeedback( feedbackType );
	}

	private void SendFeedback( FeedbackButton.FeedbackType feedbackType )
	{
		//Opens the email client on the device for user to send information.
		string emailString = GetEmailString( feedbackType );
		Application.OpenURL ( emailString );
	}

	private string GetEmailString( FeedbackButton.FeedbackType feedbackType )
	{
		string email 	= "db-research@studio.example";
		string subject 	= GetEmailSubject( feedbackType );
		string body 	= GetEmailBody();

		string url = "mailto:" + email + "?subject=" + subject + "&body=" + body;

		return url;
	}

	private string GetEmailSubject( FeedbackButton.FeedbackType feedbackType )
	{
		string subject = "[SeltaDex] - [";

		if ( player != null ) 
		{
			subject += "Player ID: " + player.StaffID + ", Name: " + player.GetFullName() + ", Club: " + player.ClubName;

			// A ClubNation of zero or less omits the nation, and the closing bracket is added on
			// its own.
			if ( player.ClubNation > 0 ) 
			{
				subject += " (" + NationsLookup.GetNationName( player.ClubNation ).ToUpper() + ")]";
			} 
			else 
			{
				subject += "]";
			}
		} 
		else if ( club != null ) 
		{
			subject += "Club ID: " + club.ClubID + ", Name: " + club.ClubName + " (" + club.NationName.ToUpper() + ")]";
		}

		string editString = string.Empty;
		// Both missing-attribute types share one suffix; any other type leaves the subject without
		// one.
		switch (feedbackType)
		{
			case FeedbackButton.FeedbackType.AllAttributesMissing 		: editString = " attributes are missing.";
				break;
			case FeedbackButton.FeedbackType.PartialAttributesMissing 	: editString = " attributes are missing.";
				break;
			case FeedbackButton.FeedbackType.WrongData 					: editString = " has wrong information.";
				break;
			
			default: break;
		}

		// Escaping each part separately keeps the "?" and "&" separators added in GetEmailString
		// literal.
		return EscapeURL( subject + editString );
	}

	private string GetEmailBody()
	{
		string body = "Please, add below any constructive feedback you would like to share with us: \n";
		return EscapeURL( body );
	}

	private string EscapeURL( string url )
	{
		return WWW.EscapeURL(url).Replace( "+", "%20" );
	}
}
