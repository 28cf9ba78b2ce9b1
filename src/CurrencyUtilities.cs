using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;

public static class CurrencyUtilities
{
    /// <summary>
    /// Matches the size of CURRENCY_EXCHANGE_RATES in both dimensions and the number of indices
    /// GetCurrencyExchangeRateIndex returns.
    /// </summary>
    private const int TOTAL_CURRENCIES = 12;

    //See FM .lng de wembley_db Personality_Currency - including extra currencies - if newly added!

    /// <summary>Personality_Currency: British Pound £; 86 = [A Ŗ] (both symbols belong to English encoding and may map to any glyph).</summary>
    public const int CURRENCY_CODE_BRITISH_POUND = 86;
    /// <summary>Personality_Currency: Euro €; 28 = [E €] (both symbols (in cap.) belong to English encoding and may map to any glyph).</summary>
    public const int CURRENCY_CODE_EURO = 28;
    /// <summary>Personality_Currency: American Dollar $; 87 = [A Ş] (both symbols belong to English encoding and may map to any glyph).</summary>
    public const int CURRENCY_CODE_AMERICAN_DOLLAR = 87;
    /// <summary>Personality_Currency: Dinamarca Krone _kr._; 23 = [D _] (both symbols (without the lower case d) belong to English encoding and may map to any glyph).</summary>
    public const int CURRENCY_CODE_DANISH_KRONE = 23;
    /// <summary>Personality_Currency: Korean Won ₩; 73 = [K Ř] (both symbols belong to English encoding and may map to any glyph).</summary>
    public const int CURRENCY_CODE_KOREAN_WON = 73;
    /// <summary>Personality_Currency: Chinese Yan ¥; 17 = [C ū] (both symbols belong to New Roman encoding and may map to any glyph).</summary>
    public const int CURRENCY_CODE_CHINESE_YUAN = 17;
    /// <summary>Personality_Currency: Bulgarian Lev лв; 14 = [B ]] (both symbols belong to English encoding and may map to any glyph).</summary>
    public const int CURRENCY_CODE_BULGARIAN_LEV = 14;
    /// <summary>Personality_Currency: Norwegian Krone _kr._; 58 = [N _] (both symbols (without the lower case d) belong to English encoding and may map to any glyph).</summary>
    public const int CURRENCY_CODE_NORWEGIAN_KRONE = 58;
    /// <summary>Personality_Currency: Swedish Krona _kr._; 77 = [S _] (both symbols (without the lower case d) belong to English encoding and may map to any glyph).</summary>
    public const int CURRENCY_CODE_SWEDISH_KRONA = 77;
    /// <summary>Personality_Currency: Icelandic Krona _kr._; 36 = [I _] (both symbols (without the lower case d) belong to English encoding and may map to any glyph).</summary>
    public const int CURRENCY_CODE_ICELANDIC_KRONA = 36;
    /// <summary>Personality_Currency: Brazillian Real _R$_; 13 = [R í] (both symbols belong to Arial Unicode encoding and may map to any glyph).</summary>
    public const int CURRENCY_CODE_BRAZILLIAN_REAL = 13;
    /// <summary>Personality_Currency: Chilean Peso $; 16 = [] (symbol belongs to English encoding and may map to any glyph).</summary>
    public const int CURRENCY_CODE_CHILEAN_PESO = 16;

    //-------------- Currency Names -------------
    private const string GBP_NAME = "Pound";
    /// <summary>
    /// Also serves as a localisation key in GetAvailableCurrenciesNamesList, so renaming it changes
    /// the lookup.
    /// </summary>
    private const string EURO_NAME = "Euro";
    private const string DOLLAR_NAME = "Dollar";

    /// <summary>
    /// Also the fallback returned by GetCurrencyShortName for any unmapped id.
    /// </summary>
    private const string GBP_SHORT_NAME = "GBP";
    private const string EURO_SHORT_NAME = "EUR";
    private const string DOLLAR_SHORT_NAME = "USD";

    //-------------- Lists -------------

    //Names from Game Settings screen - leave in order: Pound, Euro, Dollar.
    private static List<string> AVAILABLE_CURRENCIES_LIST = new List<string>()
    {
        GBP_NAME,
        EURO_NAME,
        DOLLAR_NAME
    };

    /// <summary>
    /// Returns a Read-only list with all the currency names.  
    /// </summary>
    private static ReadOnlyCollection<string> AVAILABLE_CURRENCIES = new ReadOnlyCollection<string>(AVAILABLE_CURRENCIES_LIST);

    //Ids from Player.dat - leave in order: Pound, Euro, Dollar.
    private static List<int> AVAILABLE_CURRENCIES_IDS_LIST = new List<int>()
    {
        CURRENCY_CODE_BRITISH_POUND,
        CURRENCY_CODE_EURO,
        CURRENCY_CODE_AMERICAN_DOLLAR
    };

    /// <summary>
    /// Returns a Read-only list with the valid currency ids.  
    /// </summary>
    public static ReadOnlyCollection<int> AVAILABLE_CURRENCIES_IDS = new ReadOnlyCollection<int>(AVAILABLE_CURRENCIES_IDS_LIST);

    //The short names for currencies 
    private static IDictionary<int, string> AVAILABLE_CURRENCIES_SHORT_NAMES_MAP = new Dictionary<int, string>()
    {
        { CURRENCY_CODE_BRITISH_POUND, GBP_SHORT_NAME },
        { CURRENCY_CODE_EURO, EURO_SHORT_NAME },
        { CURRENCY_CODE_AMERICAN_DOLLAR, DOLLAR_SHORT_NAME }
    };

    /// <summary>
    /// Rows are the source currency and columns the target, both in GetCurrencyExchangeRateIndex
    /// order (GBP, EUR, USD, DKK, KRW, CNY, BGN, NOK, SEK, ISK, BRL, CLP). Every row must hold
    /// TOTAL_CURRENCIES entries and 1 on its own diagonal. Example: 100 GBP to USD reads row 0,
    /// column 2, giving 100 * 1.39 = 139.
    /// </summary>
    private static float[][] CURRENCY_EXCHANGE_RATES =
	{
		//from (GBP):
		new float[]
		{
			//GBP		//EUR		//USD
			1f,			1.12f,		1.39f,		
			8.49f,		1446.98f,	8.9f,
			2.2f,		10.6f,		11.66f,
			145.7f,		4.95f,		868.91f
		},

		//from (EUR)
		new float[]
		{
			//GBP		//EUR		//USD
			0.89f,		1f,			1.24f,		
			7.44f,		1270.1f,	7.92f,	
			1.96f,		9.43f,		10.38f,		
			129.7f,		4.3f,		754.18f
		},

		//from (USD):
		new float[]
		{
			//GBP		//EUR		//USD
			0.72f,		0.81f,		1f,		
			6.32f,		1079.65f,	6.87f,
			1.58f,		8.17f,		8.99f,		
			112.21f,	3.78f,		662.4f
		},

		//from (DKK):
		new float[]
		{
			//GBP		//EUR		//USD
			0.12f,		0.13f,		0.16f,		
			1f,			170.45f,	1.06f,
			0.26f,		1.27f,		1.39f,		
			17.4f,		0.58f,		101.08f
		},

		//from (KRW):
		new float[]
		{
			//GBP		//EUR		//USD
			0.00069f,	0.00079f,	0.00093f,		
			0.0059f,	1f,			0.0061f,
			0.0015f,	0.0073f,	0.008f,		
			0.1f,		0.0033f,	0.59f
		},

		//from (CNY):
		new float[]
		{
			//GBP		//EUR		//USD
			0.11f,		0.13f,		0.15f,		
			0.94f,		162.81f,	1f,
			0.25f,		1.19f,		1.31f,		
			16.34f,		0.56f,		98.99f
		},

		//from (BGN):
		new float[]
		{
			//GBP		//EUR		//USD
			0.45f,		0.51f,		0.59f,		
			3.81f,		659.83f,	4.05f,
			1f,			4.82f,		5.31f,		
			66.31f,		2.2f,		385.58f
		},

		//from (NOK): 
		new float[]
		{
			//GBP		//EUR		//USD
			0.094f,		0.11f,		0.12f,		
			0.79f,		136.86f,	0.84f,
			0.21f,		1f,			1.1f,		
			13.74f,		0.45f,		78.36f
		},

		//from (SEK):
		new float[]
		{
			//GBP		//EUR		//USD
			0.086f,		0.096f,		0.11f,		
			0.72f,		124.3f,		0.76f,
			0.19f,		0.91f,		1f,		
			12.49f,		0.41f,		72.32f
		},

		//from (ISK):
		new float[]
		{
			//GBP		//EUR		//USD
			0.0069f,	0.0077f,	0.0089f,		
			0.057f,		9.97f,		0.061f,
			0.015f,		0.073f,		0.08f,		
			1f,			0.032f,		5.63f
		},

		//from (BRL):
		new float[]
		{
			//GBP		//EUR		//USD
			0.2f,		0.23f,		0.26f,		
			1.74f,		298.97f,	1.77f,
			0.45f,		2.24f,		2.42f,		
			31.2f,		1f,			175.52f
		},

		//from (CLP):
		new float[]
		{
			//GBP		//EUR		//USD
			0.0011f,	0.0013f,	0.0015f,		
			0.0099f,	1.7f,		0.01f,
			0.0026f,	0.013f,		0.014f,		
			0.18f,		0.0057f,	1f
		}
	};

    /// <summary>
    /// Gets the currency index for the current currency given by game code.
    /// </summary>
    /// <returns>The currency exchange rate index.</returns>
    /// <param name="currency">Currency code.</param>
    public static int GetCurrencyExchangeRateIndex(int currency)
    {
        // The returned index picks both a row and a column of CURRENCY_EXCHANGE_RATES, so these
        // cases must stay in step with the table order.
        switch (currency)
        {
            case CurrencyUtilities.CURRENCY_CODE_BRITISH_POUND: return 0; //GBP
            case CurrencyUtilities.CURRENCY_CODE_EURO:          return 1; //EUR
            case CurrencyUtilities.CURRENCY_CODE_AMERICAN_DOLLAR: return 2; //USD
            case CurrencyUtilities.CURRENCY_CODE_DANISH_KRONE:   return 3; //DKR
            case CurrencyUtilities.CURRENCY_CODE_KOREAN_WON:     return 4; //KRW
            case CurrencyUtilities.CURRENCY_CODE_CHINESE_YUAN:   return 5; //CNY
            case CurrencyUtilities.CURRENCY_CODE_BULGARIAN_LEV:  return 6; //BGN
            case CurrencyUtilities.CURRENCY_CODE_NORWEGIAN_KRONE: return 7; //NOK
            case CurrencyUtilities.CURRENCY_CODE_SWEDISH_KRONA:  return 8; //SEK

            case CurrencyUtilities.CURRENCY_CODE_ICELANDIC_KRONA: return 9; //ISK

            case CurrencyUtilities.CURRENCY_CODE_BRAZILLIAN_REAL:  return 10; //BRL

            case CurrencyUtilities.CURRENCY_CODE_CHILEAN_PESO: return 11; //CLP

            // DEFAULTS:
            case 0:
                // A code of 0 is read as GBP, so 0 converts like 86 rather than being refused.
                Debug.Log("Currency 0. We assume GBP.");
                return 0; //GBP

            // -1 tells GetValueForCurrency to give the value back unchanged; callers that index
            // the rate table with it directly would go out of range.
            default:
                Debug.LogWarning("Currency " + currency + " not defined!");
                return -1;

        }
    }

    /// <summary>
    /// Returns the value for target currency from given monetary value. 
    /// Since double values can't be compared directly, if this value is used to change currency, 
    /// it is recomended to use GetValueForCurrency(int value, int valueCurrency, int finalCurrency) overload
    /// instead. 
    /// It's currency safe.
    /// </summary>
    /// <param name="value">The value to be converted</param>
    /// <param name="valueCurrency">The currency type of given value.</param>
    /// <param name="finalCurrency">The desired currency</param>
    /// <returns>Value in desired currency.</returns>
    public static double GetValueForCurrency(double value, int valueCurrency, int finalCurrency)
    {
        // The row comes from the source currency and the column from the target; swapping them
        // applies the reverse rate.
        int currencyRow = GetCurrencyExchangeRateIndex(valueCurrency);
        int currencyColumn = GetCurrencyExchangeRateIndex(finalCurrency);

        // Or there is no valid value, or there is no valid target currency.
        if (currencyRow == -1 || currencyColumn == -1 || currencyRow == currencyColumn)
        {
            // An unknown currency on either side returns the input as-is, with no error beyond the
            // logged warning, so a wrong code quietly yields the unconverted amount.
            return value;
        }

        // Get the exchange rate from the array.
        float exchange = CURRENCY_EXCHANGE_RATES[currencyRow][currencyColumn];

        // Apply the change and return result.
        return value * exchange;
    }

    /// <summary>
    /// Returns the value for target currency from given monetary value. 
    /// It's currency safe.
    /// </summary>
    /// <param name="value">The value to be converted</param>
    /// <param name="valueCurrency">The currency type of given value.</param>
    /// <param name="finalCurrency">The desired currency</param>
    /// <returns>Truncated value in desired currency.</returns>
    public static int GetValueForCurrency(int value, int valueCurrency, int finalCurrency)
    {
        // The cast truncates toward zero, so 10 KRW to GBP gives 10 * 0.00069 = 0.0069 and returns
        // 0.
        return (int)GetValueForCurrency((double)value, valueCurrency, finalCurrency);
    }

    /// <summary>
    /// Returns a new list with the localised currency names with the symbol attached.
    /// </summary>
    /// <returns>The available currencies names list.</returns>
    public static List<string> GetAvailableCurrenciesNamesList()
    {
        List<string> namesList = new List<string>();
        // Entry i of AVAILABLE_CURRENCIES is paired with entry i of AVAILABLE_CURRENCIES_IDS, so
        // both lists must keep the same order and length.
        for (int i = 0; i < AVAILABLE_CURRENCIES.Count; i++)
        {
            // The English name is used as the lookup key for the localised settings string.
            string name = Singleton<LocalisationManager>.Instance.GetSettingsString(AVAILABLE_CURRENCIES[i]);
            namesList.Add(string.Format("{0} ({1})", name, StringUtilities.GetCurrencySymbol(AVAILABLE_CURRENCIES_IDS[i])));
        }
        return namesList;
    }

    /// <summary>
    /// Returns the short name for a given currency id. If the id isn't a valid currency value,
    /// "GBP" will be returned.
    /// </summary>
    /// <param name="currencyId">Currency identifier.</param>
    /// <returns>Currency short name.</returns>
    public static string GetCurrencyShortName(int currencyId)
    {
        // Only GBP, EUR and USD have short names, so the other nine codes, even those in the rate
        // table, log a warning and fall back to "GBP".
        if (AVAILABLE_CURRENCIES_SHORT_NAMES_MAP.ContainsKey(currencyId))
        {
            return AVAILABLE_CURRENCIES_SHORT_NAMES_MAP[currencyId];
        }

        Debug.LogWarning("Short Name for Currency not defined!");
        return GBP_SHORT_NAME;
    }
}
