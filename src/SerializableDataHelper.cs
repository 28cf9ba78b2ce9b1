/*
 * Fills a field from a second source only when the current value still looks unset: zero for
 * numbers, false for bools, and null or empty for strings and lists. Any value that is already set
 * is kept. Each overload writes through ref, so callers pass the field itself.
 */
using System.Collections.Generic;

public static class SerializableDataHelper
{
	public static void MergeField(ref byte currentValue, byte newValue)
	{
		if (currentValue == 0 && newValue != 0)
		{
			currentValue = newValue;
		}
	}

	/// <summary>
	/// This acts as currentValue |= newValue, so true is never overwritten.
	/// </summary>
	public static void MergeField(ref bool currentValue, bool newValue)
	{
		if (!currentValue)
		{
			if (newValue)
			{
				currentValue = newValue;
			}
		}
	}

	public static void MergeField(ref string currentValue, string newValue)
	{
		// The new value is taken even if it is itself null or empty.
		if (string.IsNullOrEmpty(currentValue))
		{
			currentValue = newValue;
		}
	}

	public static void MergeField(ref int currentValue, int newValue)
	{
		if (currentValue == 0 && newValue != 0)
		{
			currentValue = newValue;
		}
	}

	public static void MergeField(ref double currentValue, double newValue)
	{
		if (currentValue == 0 && newValue != 0)
		{
			currentValue = newValue;
		}
	}

	// list
	public static void MergeField(ref List<Player> currentValue, List<Player> newValue)
	{
		if (currentValue == null || currentValue.Equals(null))
		{
			currentValue = newValue;
		}
		else if (currentValue.Count == 0)
		{
			currentValue = newValue;
		}
	}

	public static void MergeField(ref List<ClubHonour> currentValue, List<ClubHonour> newValue)
	{
		if (currentValue == null || currentValue.Equals(null))
		{
			currentValue = newValue;
		}
		else if (currentValue.Count == 0)
		{
			currentValue = newValue;
		}
	}

	// list
	public static void MergeField(ref List<Club> currentValue, List<Club> newValue)
	{
		if (currentValue == null || currentValue.Equals(null))
		{
			currentValue = newValue;
		}
		else if (currentValue.Count == 0)
		{
			currentValue = newValue;
		}
	}
}
