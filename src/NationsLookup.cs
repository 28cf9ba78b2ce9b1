/// <summary>
/// Maps integer nation ids to display names, short flag image codes and a flag spritesheet name,
/// and turns two-letter country codes and a second set of country ids into those nation ids. Each
/// lookup is a stateless switch that returns a fixed value for unknown input: an empty string, -1,
/// 0 or the general spritesheet name. The only shared state is NationsList, which SetNationsList
/// replaces with a filtered, name-sorted list and which stays null until that call. A typical path
/// first resolves an id with GetNationIdByCountryCode or GetNationIdFromFootballDataCountryId, then
/// passes it to GetNationName, GetFlagName and GetFlagSpritesheetByNation.
/// </summary>
public static class NationsLookup {
/// <summary>
/// Null until SetNationsList runs. The private setter keeps other code from replacing the list, but
/// the List itself is mutable, so any caller holding it can still add or remove entries.
/// </summary>
public static System.Collections.Generic.List<Nation> NationsList { get; private set; }
/// <summary>
/// Filters the incoming list and stores a sorted copy of it. The caller's list is changed as a side
/// effect, and the stored list is a separate object. Passing null throws a NullReferenceException
/// at the RemoveAll step.
/// </summary>
public static void SetNationsList(System.Collections.Generic.List<Nation> nations) {
    // This assignment does not copy anything, so the RemoveAll that follows deletes entries from
    // the caller's own list in place.
    NationsList = nations;
    // Crimea is not offered as a selectable nation.
    NationsList.RemoveAll(n => n.NationID == 215446);
    // OrderBy followed by ToList builds a new list, so the stored list is a different object from
    // the one passed in. The caller's list keeps Crimea removed but stays in its original order.
    // For example, an input of [Spain, Crimea, Brazil] leaves the caller with [Spain, Brazil] and
    // NationsList as [Brazil, Spain]. OrderBy is stable, so entries with equal names keep their
    // incoming order, and it compares names with the default, culture-sensitive string comparer.
    NationsList = System.Linq.Enumerable.ToList(System.Linq.Enumerable.OrderBy(NationsList, obj => obj.NationName));
}
/// <summary>
/// Returns the lowercase flag image code for a nation id, or an empty string when the id has no
/// flag. The same ids drive GetFlagSpritesheetByNation, which chooses which sheet the returned code
/// belongs to.
/// </summary>
public static string GetFlagName(int nationId) {
    // Cases are grouped by region and sorted by code, not by id, so to find an id you must search
    // the whole switch. When you add a nation, its id must appear only once here, and it also
    // needs an entry in GetNationName and, for the Americas group, in GetFlagSpritesheetByNation.
    switch (nationId) {
    // Africa
    case 5: return "alg";
    case 6: return "ang";
    case 10: return "bdi";
    case 7: return "ben";
    case 9: return "bfa";
    case 8: return "bot";
    case 49: return "cgo";
    case 14: return "cha";
    case 24: return "civ";
    case 11: return "cmr";
    case 53: return "cod";
    case 919586: return "com";
    case 12: return "cpv";
    case 13: return "cta";
    case 15: return "dji";
    case 16: return "egy";
    case 17: return "eqg";
    case 129511: return "eri";
    case 18: return "eth";
    case 19: return "gab";
    case 20: return "gam";
    case 21: return "gha";
    case 23: return "gnb";
    case 22: return "gui";
    case 25: return "ken";
    case 27: return "lbr";
    case 28: return "lby";
    case 26: return "les";
    case 29: return "mad";
    case 34: return "mar";
    case 918740: return "may";
    case 31: return "mli";
    case 35: return "moz";
    case 33: return "mri";
    case 32: return "mtn";
    case 30: return "mwi";
    case 36: return "nam";
    case 38: return "nga";
    case 37: return "nig";
    case 917510: return "reu";
    case 45: return "rsa";
    case 39: return "rwa";
    case 41: return "sen";
    case 42: return "sey";
    case 43: return "sle";
    case 44: return "som";
    case 13113220: return "ssd";
    case 40: return "stp";
    case 46: return "sud";
    case 47: return "swz";
    case 48: return "tan";
    case 50: return "tog";
    case 51: return "tun";
    case 52: return "uga";
    case 54: return "zam";
    case 13100103: return "zan";
    case 55: return "zim";
    // Asia
    case 106: return "afg";
    case 108: return "ban";
    case 107: return "bhr";
    case 131012: return "bhu";
    case 109: return "bru";
    case 118: return "cam";
    case 110: return "chn";
    case 129508: return "gum";
    case 111: return "hkg";
    case 113: return "idn";
    case 112: return "ind";
    case 114: return "irn";
    case 115: return "irq";
    case 117: return "jor";
    case 116: return "jpn";
    case 121: return "kgz";
    case 135: return "kor";
    case 133: return "ksa";
    case 120: return "kuw";
    case 122: return "lao";
    case 123: return "lib";
    case 124: return "mac";
    case 125: return "mas";
    case 126: return "mdv";
    case 129505: return "mgl";
    case 127: return "mya";
    case 128: return "nep";
    case 130: return "oma";
    case 131: return "pak";
    case 141: return "phi";
    case 1662: return "pal";
    case 129: return "prk";
    case 132: return "qat";
    case 134: return "sin";
    case 136: return "sri";
    case 137: return "syr";
    case 140: return "tha";
    case 139: return "tjk";
    case 142: return "tkm";
    case 5626837: return "tls";
    case 138: return "tpe";
    case 143: return "uae";
    case 144: return "uzb";
    case 145: return "vie";
    case 146: return "yem";
    // Europe
    case 752: return "alb";
    case 753: return "and";
    case 754: return "arm";
    case 755: return "aut";
    case 756: return "aze";
    case 114502: return "bas";
    case 757: return "bel";
    case 759: return "bih";
    case 758: return "blr";
    case 760: return "bul";
    case 761: return "cro";
    case 762: return "cyp";
    case 763: return "cze";
    case 764: return "den";
    case 765: return "eng";
    case 796: return "esp";
    case 766: return "est";
    case 768: return "fin";
    case 769: return "fra";
    case 767: return "fro";
    case 145174: return "gbr";
    case 770: return "geo";
    case 771: return "ger";
    case 214394: return "gib";
    case 772: return "gre";
    case 773: return "hun";
    case 789: return "irl";
    case 774: return "isl";
    case 775: return "isr";
    case 776: return "ita";
    case 119: return "kaz";
    case 217945: return "kvx";
    case 778: return "lie";
    case 779: return "ltu";
    case 780: return "lux";
    case 777: return "lva";
    case 783: return "mda";
    case 781: return "mkd";
    case 782: return "mlt";
    case 62002127: return "mne";
    case 8162661: return "mon";
    case 784: return "ned";
    case 785: return "nir";
    case 786: return "nor";
    case 787: return "pol";
    case 788: return "por";
    case 790: return "rou";
    case 791: return "rus";
    case 793: return "sco";
    case 792: return "smr";
    case 802: return "srb";
    case 798: return "sui";
    case 794: return "svk";
    case 795: return "svn";
    case 797: return "swe";
    case 799: return "tur";
    case 800: return "ukr";
    case 801: return "wal";
    // North and Central America, Caribbean
    case 129514: return "aia";
    case 360: return "aru";
    case 359: return "atg";
    case 388: return "bah";
    case 363: return "ber";
    case 214395: return "bes";
    case 82082526: return "blm";
    case 362: return "blz";
    case 361: return "brb";
    case 364: return "can";
    case 365: return "cay";
    case 366: return "crc";
    case 367: return "cub";
    case 380: return "cuw";
    case 368: return "dma";
    case 142527: return "dom";
    case 917498: return "gpe";
    case 371: return "grn";
    case 373: return "gua";
    case 374: return "guy";
    case 917496: return "gyf";
    case 375: return "hai";
    case 376: return "hon";
    case 377: return "jam";
    case 384: return "lca";
    case 379: return "mex";
    case 129520: return "msr";
    case 917502: return "mtq";
    case 381: return "nca";
    case 382: return "pan";
    case 383: return "pur";
    case 385: return "skn";
    case 370: return "slv";
    case 917508: return "smt";
    case 918748: return "spm";
    case 387: return "sur";
    case 917506: return "sxm";
    case 129526: return "tca";
    case 389: return "tri";
    case 390: return "usa";
    case 129517: return "vgb";
    case 386: return "vin";
    case 129523: return "vir";
    // Oceania
    case 1435: return "aus";
    case 129504: return "asa";
    case 1436: return "cok";
    case 1437: return "fij";
    case 15064643: return "fsm";
    case 209002: return "kir";
    case 129532: return "ncl";
    case 23008660: return "nmi";
    case 1438: return "nzl";
    case 1439: return "png";
    case 1444: return "sam";
    case 1440: return "sol";
    case 1441: return "tah";
    case 1442: return "tga";
    case 23088616: return "tuv";
    case 1443: return "van";
    case 918745: return "wfi";
    // South America
    case 1649: return "arg";
    case 1650: return "bol";
    case 1651: return "bra";
    case 1652: return "chi";
    case 1653: return "col";
    case 1654: return "ecu";
    case 1655: return "par";
    case 1656: return "per";
    case 1657: return "uru";
    case 1658: return "ven";
    // Continental cups
    case 88888001: return "uefa-champions-league";
    case 88888002: return "uefa-europa-league";
    // Several ids that GetNationName does name have no case here and fall through to the empty
    // string. Examples are the historical entries such as 574 or 62003815, 219003 "United
    // Kingdom", and 215446 "Crimea". Callers must handle an empty code rather than build an image
    // name from it.
    default: return string.Empty;
    }
}
/// <summary>
/// Chooses which spritesheet holds a nation's flag image. The ids listed go to the North America
/// sheet, and every other value goes to the general sheet. For example, 390 ("usa") gives
/// "flags-na-spritesheet", and 765 ("eng") gives "flags-spritesheet".
/// </summary>
public static string GetFlagSpritesheetByNation(int nationId) {
    // The case labels here must match the North and Central America, Caribbean group in
    // GetFlagName. If a flag code from that group is missing here, it is looked up in the general
    // sheet.
    switch (nationId) {
    case 359: case 360: case 361: case 362: case 363: case 364: case 365: case 366: case 367: case 368:
    case 370: case 371: case 373: case 374: case 375: case 376: case 377: case 379: case 380:
    case 381: case 382: case 383: case 384: case 385: case 386: case 387: case 388: case 389: case 390:
    case 129514: case 129517: case 129520: case 129523:
    case 917496: case 917498: case 917506: case 917508: case 9174:
    case 129526: case 142527: case 214395: case 917502: case 918748: case 82082526:
        return "flags-na-spritesheet";
    // Unknown ids, the -1 and 0 fallbacks from the id converters, and the two cup ids all land
    // here. So this method never returns an empty string, even when GetFlagName does.
    default:
        return "flags-spritesheet";
    }
}
/// <summary>
/// Returns the English display name for a nation id, or an empty string when the id is unknown.
/// Cases are ordered by id. This table covers more ids than GetFlagName, including historical and
/// regional entries that have no flag code.
/// </summary>
public static string GetNationName(int nationId) {
    switch (nationId) {
    case 5: return "Algeria";
    case 6: return "Angola";
    case 7: return "Benin";
    case 9: return "Burkina Faso";
    case 8: return "Botswana";
    case 10: return "Burundi";
    case 11: return "Cameroon";
    case 12: return "Cape Verde Islands";
    case 13: return "Central African Republic";
    case 14: return "Chad";
    case 15: return "Djibouti";
    case 16: return "Egypt";
    case 17: return "Equatorial Guinea";
    case 18: return "Ethiopia";
    case 19: return "Gabon";
    case 20: return "The Gambia";
    case 21: return "Ghana";
    case 22: return "Guinea";
    case 23: return "Guinea-Bissau";
    case 24: return "Ivory Coast";
    case 25: return "Kenya";
    case 26: return "Lesotho";
    case 27: return "Liberia";
    case 28: return "Libya";
    case 29: return "Madagascar";
    case 30: return "Malawi";
    case 31: return "Mali";
    case 32: return "Mauritania";
    case 33: return "Mauritius";
    case 34: return "Morocco";
    case 35: return "Mozambique";
    case 36: return "Namibia";
    case 37: return "Niger";
    case 38: return "Nigeria";
    case 39: return "Rwanda";
    case 40: return "São Tomé and Príncipe";
    case 41: return "Senegal";
    case 42: return "Seychelles";
    case 43: return "Sierra Leone";
    case 44: return "Somalia";
    case 45: return "South Africa";
    case 46: return "Sudan";
    case 47: return "Swaziland";
    case 48: return "Tanzania";
    case 49: return "Congo";
    case 50: return "Togo";
    case 51: return "Tunisia";
    case 52: return "Uganda";
    case 53: return "Democratic Republic of Congo";
    case 54: return "Zambia";
    case 55: return "Zimbabwe";
    case 106: return "Afghanistan";
    case 107: return "Bahrain";
    case 108: return "Bangladesh";
    case 109: return "Brunei Darussalam";
    case 110: return "China PR";
    case 111: return "Hong Kong (China PR)";
    case 112: return "India";
    case 113: return "Indonesia";
    case 114: return "Iran";
    case 115: return "Iraq";
    case 116: return "Japan";
    case 117: return "Jordan";
    case 118: return "Cambodia";
    case 119: return "Kazakhstan";
    case 120: return "Kuwait";
    case 121: return "Kyrgyzstan";
    case 122: return "Laos";
    case 123: return "Lebanon";
    case 124: return "Macau (China PR)";
    case 125: return "Malaysia";
    case 126: return "Maldives";
    case 127: return "Myanmar";
    case 128: return "Nepal";
    case 129: return "North Korea";
    case 130: return "Oman";
    case 131: return "Pakistan";
    case 132: return "Qatar";
    case 133: return "Saudi Arabia";
    case 134: return "Singapore";
    case 135: return "South Korea";
    case 136: return "Sri Lanka";
    case 137: return "Syria";
    case 138: return "Chinese Taipei (China PR)";
    case 139: return "Tajikistan";
    case 140: return "Thailand";
    case 141: return "Philippines";
    case 142: return "Turkmenistan";
    case 143: return "United Arab Emirates";
    case 144: return "Uzbekistan";
    case 145: return "Vietnam";
    case 146: return "Yemen";
    case 359: return "Antigua and Barbuda";
    case 360: return "Aruba";
    case 361: return "Barbados";
    case 362: return "Belize";
    case 363: return "Bermuda";
    case 364: return "Canada";
    case 365: return "Cayman Islands";
    case 366: return "Costa Rica";
    case 367: return "Cuba";
    case 368: return "Dominica";
    case 370: return "El Salvador";
    case 371: return "Grenada";
    case 373: return "Guatemala";
    case 374: return "Guyana";
    case 375: return "Haiti";
    case 376: return "Honduras";
    case 377: return "Jamaica";
    case 379: return "Mexico";
    case 380: return "Curaçao";
    case 381: return "Nicaragua";
    case 382: return "Panama";
    case 383: return "Puerto Rico";
    case 384: return "Saint Lucia";
    case 385: return "Saint Kitts and Nevis";
    case 386: return "Saint Vincent and the Grenadines";
    case 387: return "Surinam";
    case 388: return "The Bahamas";
    case 389: return "Trinidad and Tobago";
    case 390: return "United States";
    // Ids 574 to 584 and several later ones, such as 103277, 208996 and 62003815, name former
    // states. They have a name here but no flag code in GetFlagName.
    case 574: return "Commonwealth of Soviet States";
    case 575: return "Czechoslovakia";
    case 577: return "East Germany";
    case 583: return "Soviet Union";
    case 584: return "West Germany";
    case 752: return "Albania";
    case 753: return "Andorra";
    case 754: return "Armenia";
    case 755: return "Austria";
    case 756: return "Azerbaijan";
    case 757: return "Belgium";
    case 758: return "Belarus";
    case 759: return "Bosnia and Herzegovina";
    case 760: return "Bulgaria";
    case 761: return "Croatia";
    case 762: return "Cyprus";
    case 763: return "Czech Republic";
    case 764: return "Denmark";
    case 765: return "England";
    case 766: return "Estonia";
    case 767: return "Faroe Islands";
    case 768: return "Finland";
    case 769: return "France";
    case 770: return "Georgia";
    case 771: return "Germany";
    case 772: return "Greece";
    case 773: return "Hungary";
    case 774: return "Iceland";
    case 775: return "Israel";
    case 776: return "Italy";
    case 777: return "Latvia";
    case 778: return "Liechtenstein";
    case 779: return "Lithuania";
    case 780: return "Luxembourg";
    case 781: return "FYR of Macedonia";
    case 782: return "Malta";
    case 783: return "Moldova";
    case 784: return "Holland";
    case 785: return "Northern Ireland";
    case 786: return "Norway";
    case 787: return "Poland";
    case 788: return "Portugal";
    case 789: return "Republic of Ireland";
    case 790: return "Romania";
    case 791: return "Russia";
    case 792: return "San Marino";
    case 793: return "Scotland";
    case 794: return "Slovakia";
    case 795: return "Slovenia";
    case 796: return "Spain";
    case 797: return "Sweden";
    case 798: return "Switzerland";
    case 799: return "Turkey";
    case 800: return "Ukraine";
    case 801: return "Wales";
    case 802: return "Serbia";
    case 1435: return "Australia";
    case 1436: return "Cook Islands";
    case 1437: return "Fiji";
    case 1438: return "New Zealand";
    case 1439: return "Papua New Guinea";
    case 1440: return "Solomon Islands";
    case 1441: return "Tahiti";
    case 1442: return "Tonga";
    case 1443: return "Vanuatu";
    case 1444: return "Samoa";
    case 1649: return "Argentina";
    case 1650: return "Bolivia";
    case 1651: return "Brazil";
    case 1652: return "Chile";
    case 1653: return "Colombia";
    case 1654: return "Ecuador";
    case 1655: return "Paraguay";
    case 1656: return "Peru";
    case 1657: return "Uruguay";
    case 1658: return "Venezuela";
    case 1662: return "Palestine";
    case 103277: return "Zaire";
    case 114502: return "Pays Basque";
    case 129504: return "American Samoa";
    case 129505: return "Mongolia";
    case 129508: return "Guam";
    case 129511: return "Eritrea";
    case 129514: return "Anguilla";
    case 129517: return "British Virgin Islands";
    case 129520: return "Montserrat";
    case 129523: return "US Virgin Islands";
    case 129526: return "Turks and Caicos Islands";
    case 129532: return "New Caledonia";
    case 131012: return "Bhutan";
    case 142527: return "Dominican Republic";
    case 145174: return "Great Britain";
    case 208996: return "South Yemen";
    case 209002: return "Kiribati";
    case 214394: return "Gibraltar";
    case 214395: return "Bonaire";
    // This is the id that SetNationsList removes from NationsList. It still resolves to a name
    // here, so looking up its name works even though the nation is never offered in that list.
    case 215446: return "Crimea";
    case 217945: return "Kosovo";
    // This id and 145174 "Great Britain" are separate entries. Only 145174 has a flag code, and
    // neither one is what GetNationIdByCountryCode returns for "GB".
    case 219003: return "United Kingdom";
    case 788980: return "SEA Chinese";
    case 788987: return "Singh Indian";
    case 788990: return "Tamil Indian";
    case 788995: return "Borneo Malay";
    case 788999: return "West Malay";
    case 917496: return "French Guiana";
    case 917498: return "Guadeloupe";
    case 917502: return "Martinique";
    case 917506: return "Sint Maarten";
    case 917508: return "Saint Martin";
    case 917510: return "Réunion";
    case 918740: return "Mayotte";
    case 918745: return "Wallis and Futuna Islands";
    case 918748: return "Saint Pierre and Miquelon";
    case 919586: return "Comoros";
    case 5626565: return "South Vietnam";
    case 5626837: return "East Timor";
    case 5630219: return "Burma";
    case 8162661: return "Monaco";
    case 13100103: return "Zanzibar";
    case 13113220: return "South Sudan";
    case 13116454: return "Upper Volta";
    case 15064643: return "Micronesia";
    case 23008660: return "Northern Mariana Islands";
    case 23088616: return "Tuvalu";
    case 29118470: return "United Arab Republic";
    case 52024163: return "Ireland (Pre-1922)";
    case 62002127: return "Montenegro";
    case 62003815: return "Yugoslavia";
    default: return string.Empty;
    }
}
/// <summary>
/// Converts a two-letter country code to a nation id. The string switch is an exact, case-sensitive
/// match, so "gb" or " GB" returns -1, and a null argument also reaches the default case. "GB" maps
/// to 765, which GetNationName gives as "England", not to the Great Britain or United Kingdom ids.
/// </summary>
public static int GetNationIdByCountryCode(string countryCode) {
    switch (countryCode) {
    case "GB": return 765;
    case "AR": return 1649;
    case "AU": return 1435;
    case "AT": return 755;
    case "BE": return 757;
    case "BR": return 1651;
    case "CZ": return 763;
    case "DK": return 764;
    case "FI": return 768;
    case "FR": return 769;
    case "DE": return 771;
    case "GR": return 772;
    case "HK": return 111;
    case "ID": return 113;
    case "IT": return 776;
    case "IE": return 789;
    case "KR": return 135;
    case "MX": return 379;
    case "MY": return 125;
    case "NL": return 784;
    case "NO": return 786;
    case "PL": return 787;
    case "PT": return 788;
    case "ES": return 796;
    case "RU": return 791;
    case "SA": return 133;
    case "SG": return 134;
    case "SE": return 797;
    case "TH": return 140;
    case "TR": return 799;
    case "US": return 390;
    case "UY": return 1657;
    // -1 marks an unknown code. No other method in this class has a case for -1, so passing it on
    // gives an empty name and flag code and the general spritesheet.
    default: return -1;
    }
}
/// <summary>
/// Converts the country ids used by a second numbering scheme into this class's nation ids. Only
/// eight inputs are mapped. For example, 169 maps to 765 ("England"), and 174 maps to 784
/// ("Holland").
/// </summary>
public static int GetNationIdFromFootballDataCountryId(int countryId) {
    switch (countryId) {
    case 169: return 765;
    case 170: return 776;
    case 171: return 796;
    case 172: return 771;
    case 173: return 769;
    case 174: return 784;
    // 163 and 164 do not map to nations but to the cup ids 88888001 and 88888002. Those have flag
    // codes in GetFlagName but no name in GetNationName.
    case 163: return 88888001;
    case 164: return 88888002;
    // Unlike GetNationIdByCountryCode, the fallback here is 0, not -1, so callers that check for
    // unknown results must test each converter's own value.
    default: return 0;
    }
}
}
