/*
 * Formats dates, time spans, currency amounts and colour strings for display. Most methods read
 * the active culture or translated unit words from LocalisationManager.Instance, so that singleton
 * must be ready before they are called. Each method is a standalone static helper with no shared
 * state.
 */
using System;
using System.Globalization;
using UnityEngine;

public static class StringUtilities
{
	public static string FormatStringDate(string dateStr, string format = "{0:dd MMM yyyy}")
	{
		// Returned unchanged when the input is null, empty or not parseable as a date.
		string text = "-";
		DateTime result;
		// TryParse reads the input with the current thread culture, while the output below uses
		// the localisation culture.
		if (!string.IsNullOrEmpty(dateStr) && DateTime.TryParse(dateStr, out result))
		{
            CultureInfo culture = LocalisationManager.Instance.GetCultureInfo();
			text = string.Format(culture, format, result);
		}
		return text;
	}

	public static string FormatDate(DateTime date, string format = "{0:dd MMM yyyy}")
	{
		CultureInfo  culture = LocalisationManager.Instance.GetCultureInfo();
		return string.Format(culture, format, date);
	}

	public static string GetTranslatedTimeSpanApproximation(TimeSpan timeSpan)
	{
		string text = string.Empty;
		// Uses fixed 365-day years and 30-day months, so 75 days gives 0 years and 2 months.
		int years = (int)Math.Floor(timeSpan.TotalDays / 365.0);
		int months = (int)Math.Floor((timeSpan.TotalDays - (years * 365.0)) / 30.0);
		if (years >= 1)
		{
			text = text + years + " ";
			if (years == 1)
			{
				text = text + LocalisationManager.Instance.GetString("Date_Year") + " ";
			}
			else
			{
				text = text + LocalisationManager.Instance.GetString("Date_Years") + " ";
			}
		}
		if (months >= 1)
		{
			text = text + months + " ";
			if (months == 1)
			{
				text = text + LocalisationManager.Instance.GetString("Date_Month") + " ";
			}
			else
			{
				text = text + LocalisationManager.Instance.GetString("Date_Months") + " ";
			}
			// Weeks are added only when there are no years. For 75 days this gives floor((75 - 60)
			// / 7) = 2, so the result is "2 <months> 2 <weeks>".
			if (years == 0)
			{
				int weeks = (int)Math.Floor((timeSpan.TotalDays - (months * 30.0)) / 7.0);
				if (weeks > 0)
				{
					text = text + weeks + " ";
					if (weeks == 1)
					{
						text += LocalisationManager.Instance.GetString("Date_Week");
					}
					else
					{
						text += LocalisationManager.Instance.GetString("Date_Weeks");
					}
				}
			}
		}
		else if (years == 0)
		{
			text = text + (int)timeSpan.TotalDays + " ";
			if (timeSpan.TotalDays == 1.0)
			{
				text = text + LocalisationManager.Instance.GetString("Date_Day") + " ";
			}
			else
			{
				text = text + LocalisationManager.Instance.GetString("Date_Days") + " ";
			}
		}
		return text;
	}

	public static string GetTranslatedCountdown(TimeSpan countdown)
	{
		string text = string.Empty;
		int days = (int)Math.Floor(countdown.TotalDays);
		int hours = (int)Math.Floor(countdown.TotalHours - days * 24.0);
		int minutes = (int)Math.Floor(countdown.TotalMinutes - hours * 60.0);
		int seconds = (int)Math.Floor(countdown.TotalSeconds - minutes * 60.0);
		// The largest non-zero unit picks which pair of units is shown. For example, 90 seconds
		// gives 1 minute and 30 seconds.
		if (days > 0)
		{
			text = string.Format("{0} {1} {2} {3}", days, LocalisationManager.Instance.GetString("Date_Days"), hours, LocalisationManager.Instance.GetString("Time_Hours"));
		}
		else if (hours > 0)
		{
			text = string.Format("{0} {1} {2} {3}", hours, LocalisationManager.Instance.GetString("Time_Hours"), minutes, LocalisationManager.Instance.GetString("Time_Min"));
		}
		else if (minutes > 0)
		{
			text = string.Format("{0} {1} {2} {3}", minutes, LocalisationManager.Instance.GetString("Time_Min"), seconds, LocalisationManager.Instance.GetString("Time_Sec"));
		}
		else
		{
			text = string.Format("{0} {1}", seconds, LocalisationManager.Instance.GetString("Time_Sec"));
		}
		return text;
	}

	public static string FormatCurrency(int value, int currencyType)
	{
		return FormatCurrency((double)value, currencyType);
	}

	public static string FormatCurrency(double value, int currencyType)
	{
		string text = "0";
		// Zero and negative amounts return "0" with no currency symbol.
		if (value > 0.0)
		{
			// The thresholds are strict, so exactly 1000 prints "1000" while 2500 prints "2.5K".
			if (value > 1000000.0)
			{
				text = (value / 1000000.0).ToString("0.##") + "M";
			}
			else if (value > 1000.0)
			{
				text = (value / 1000.0).ToString("0.##") + "K";
			}
			else
			{
				text = value.ToString();
			}
			text = GetCurrencySymbol(currencyType) + text;
		}
		return text;
	}

	public static string GetCurrencySymbol(int currencyType)
	{
		// The checks run in order, so -1 and 0 are matched before the CurrencyUtilities codes.
		if (currencyType == -1)
		{
			return string.Empty;
		}
		if (currencyType == 0)
		{
			return "£";
		}
		if (currencyType == CurrencyUtilities.CURRENCY_CODE_EURO)
		{
			return "€";
		}
		if (currencyType == CurrencyUtilities.CURRENCY_CODE_AMERICAN_DOLLAR)
		{
			return "$";
		}
		if (currencyType == CurrencyUtilities.CURRENCY_CODE_BRITISH_POUND)
		{
			return "£";
		}
		// Any unrecognised code logs a warning and falls back to the pound sign.
		Debug.LogWarning("Undefined Currency type! Returning '£'...");
		return "£";
	}

	public static Color GetColorFromString(string colourStr, Color defaultColor)
	{
		// Alpha always comes from defaultColor. If any part fails to parse, defaultColor is
		// returned as it is.
		Color result = defaultColor;
		if (IsColourValidFormat(colourStr))
		{
			string[] array = colourStr.Split(',');
			int r, g, b;
			if (array.Length == 3 && int.TryParse(array[0], out r) && int.TryParse(array[1], out g) && int.TryParse(array[2], out b))
			{
				// Parts are divided by 255 without clamping, so "255,128,0" gives roughly (1, 0.5,
				// 0).
				result.r = r / 255f;
				result.g = g / 255f;
				result.b = b / 255f;
			}
		}
		return result;
	}

	public static bool IsColourValidFormat(string colourStr)
	{
		if (!string.IsNullOrEmpty(colourStr))
		{
			// Only the number of comma-separated parts is checked here. Whether they are numbers
			// is checked by the caller.
			string[] array = colourStr.Split(',');
			if (array.Length == 3)
			{
				return true;
			}
		}
		return false;
	}

	public static string GetTodayUtcDate()
	{
		// Day comes first, and the invariant culture keeps the slashes and digits the same for
		// every locale.
		return DateTime.UtcNow.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
	}
}
