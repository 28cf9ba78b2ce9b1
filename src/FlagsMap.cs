/*
 * Turns a numeric nation id into a relative flag resource path by looking the id up in one
 * hard-coded switch. GetFlagPath is the public entry: it asks the private GetFlagFilename for a
 * region folder joined to a short file name, then puts "Flags/" in front of the result. Each case
 * picks one of six region folder constants and a three-letter name, and no extension is ever
 * added, so whatever loads the path must accept extensionless names. Ids with no case fall through
 * to an empty name, which makes GetFlagPath return just "Flags/". The class holds no state, so
 * calls can come in any order.
 */
using System.IO;

/// <summary>
/// Static and stateless: every call recomputes the path from the switch with no cache, so there is
/// nothing to initialise or reset between calls.
/// </summary>
public static class FlagsMap
{
	/// <summary>
	/// Folder names for the six regions; each is the first segment Path.Combine puts in front of a
	/// file name, so renaming one moves every flag that uses it, and the folder holding the flag
	/// files has to be renamed to match.
	/// </summary>
	const string AFRICA_FOLDER			= "africa";
	const string ASIA_FOLDER			= "asia";
	const string EUROPE_FOLDER			= "europe";
	const string NORTH_AMERICA_FOLDER	= "namerica";
	const string OCEANIA_FOLDER			= "oceania";
	const string SOUTH_AMERICA_FOLDER	= "samerica";

	/// <summary>
	/// Builds the full relative path for nationId. For example, 5 gives "africa" and "alg"
	/// combined, then "Flags/" in front, so "Flags/africa/alg" where the platform separator is "/";
	/// on Windows the inner join uses "\" and yields "Flags/africa\alg". An id without a case gives
	/// "Flags/".
	/// </summary>
	public static string GetFlagPath(int nationId)
	{
		// Because "Flags/" already ends in a separator, Path.Combine appends the second part
		// without adding another one; when that part is empty, Combine returns "Flags/" unchanged
		// rather than throwing, which is how an unknown id still produces a string.
		string finalPath = Path.Combine("Flags/", GetFlagFilename(nationId));
		return finalPath;
	}

	/// <summary>
	/// Returns a region folder joined to a short name for a known id, or string.Empty otherwise; it
	/// never returns null, so GetFlagPath can pass the result straight to Path.Combine. Negative,
	/// zero and any unlisted value all land on the empty result.
	/// </summary>
	static string GetFlagFilename(int nationId)
	{
		// Case order has no effect on which branch runs: C# matches the exact constant, and
		// duplicate labels are a compile error, so each id maps to one path. The cases are grouped
		// by the region of their folder and sorted by file name inside each group, not by id, so a
		// new id can go into its group at its name's alphabetical place.
		switch (nationId)
		{
			// Africa group: ids here mostly sit in a dense range from 5 to 55, mixed with a few
			// much larger ids; all return AFRICA_FOLDER plus the name, so 6 gives
			// "Flags/africa/ang".
			case 5      :   return Path.Combine(AFRICA_FOLDER, "alg");
			case 6      :   return Path.Combine(AFRICA_FOLDER, "ang");
			case 10     :   return Path.Combine(AFRICA_FOLDER, "bdi");
			case 7      :   return Path.Combine(AFRICA_FOLDER, "ben");
			case 9      :   return Path.Combine(AFRICA_FOLDER, "bfa");
			case 8      :   return Path.Combine(AFRICA_FOLDER, "bot");
			case 49     :   return Path.Combine(AFRICA_FOLDER, "cgo");
			case 14     :   return Path.Combine(AFRICA_FOLDER, "cha");
			case 24     :   return Path.Combine(AFRICA_FOLDER, "civ");
			case 11     :   return Path.Combine(AFRICA_FOLDER, "cmr");
			case 53     :   return Path.Combine(AFRICA_FOLDER, "cod");
			// Ids are neither contiguous nor of similar size: this one has six digits among
			// two-digit neighbours, so no arithmetic on the id can replace the lookup, and each
			// value has to be listed as its own case.
			case 919586 :   return Path.Combine(AFRICA_FOLDER, "com");
			case 12     :   return Path.Combine(AFRICA_FOLDER, "cpv");
			case 13     :   return Path.Combine(AFRICA_FOLDER, "cta");
			case 15     :   return Path.Combine(AFRICA_FOLDER, "dji");
			case 16     :   return Path.Combine(AFRICA_FOLDER, "egy");
			case 17     :   return Path.Combine(AFRICA_FOLDER, "eqg");
			case 129511 :   return Path.Combine(AFRICA_FOLDER, "eri");
			case 18     :   return Path.Combine(AFRICA_FOLDER, "eth");
			case 19     :   return Path.Combine(AFRICA_FOLDER, "gab");
			case 20     :   return Path.Combine(AFRICA_FOLDER, "gam");
			case 21     :   return Path.Combine(AFRICA_FOLDER, "gha");
			case 23     :   return Path.Combine(AFRICA_FOLDER, "gnb");
			case 22     :   return Path.Combine(AFRICA_FOLDER, "gui");
			case 25     :   return Path.Combine(AFRICA_FOLDER, "ken");
			case 27     :   return Path.Combine(AFRICA_FOLDER, "lbr");
			case 28     :   return Path.Combine(AFRICA_FOLDER, "lby");
			case 26     :   return Path.Combine(AFRICA_FOLDER, "les");
			case 29     :   return Path.Combine(AFRICA_FOLDER, "mad");
			case 34     :   return Path.Combine(AFRICA_FOLDER, "mar");
			case 918740 :   return Path.Combine(AFRICA_FOLDER, "may");
			case 31     :   return Path.Combine(AFRICA_FOLDER, "mli");
			case 35     :   return Path.Combine(AFRICA_FOLDER, "moz");
			case 33     :   return Path.Combine(AFRICA_FOLDER, "mri");
			case 32     :   return Path.Combine(AFRICA_FOLDER, "mtn");
			case 30     :   return Path.Combine(AFRICA_FOLDER, "mwi");
			case 36     :   return Path.Combine(AFRICA_FOLDER, "nam");
			case 38     :   return Path.Combine(AFRICA_FOLDER, "nga");
			case 37     :   return Path.Combine(AFRICA_FOLDER, "nig");
			case 917510 :   return Path.Combine(AFRICA_FOLDER, "reu");
			case 45     :   return Path.Combine(AFRICA_FOLDER, "rsa");
			case 39     :   return Path.Combine(AFRICA_FOLDER, "rwa");
			case 41     :   return Path.Combine(AFRICA_FOLDER, "sen");
			case 42     :   return Path.Combine(AFRICA_FOLDER, "sey");
			case 43     :   return Path.Combine(AFRICA_FOLDER, "sle");
			case 44     :   return Path.Combine(AFRICA_FOLDER, "som");
			// Eight-digit ids such as this still fit well inside an int, so the switch needs no
			// wider type.
			case 13113220:  return Path.Combine(AFRICA_FOLDER, "ssd");
			case 40     :   return Path.Combine(AFRICA_FOLDER, "stp");
			case 46     :   return Path.Combine(AFRICA_FOLDER, "sud");
			case 47     :   return Path.Combine(AFRICA_FOLDER, "swz");
			case 48     :   return Path.Combine(AFRICA_FOLDER, "tan");
			case 50     :   return Path.Combine(AFRICA_FOLDER, "tog");
			case 51     :   return Path.Combine(AFRICA_FOLDER, "tun");
			case 52     :   return Path.Combine(AFRICA_FOLDER, "uga");
			case 54     :   return Path.Combine(AFRICA_FOLDER, "zam");
			case 13100103:  return Path.Combine(AFRICA_FOLDER, "zan");
			case 55     :   return Path.Combine(AFRICA_FOLDER, "zim");

			// ASIA
			case 106    :   return Path.Combine(ASIA_FOLDER, "afg");
			// Asia group. The folder comes from the constant named in each return statement, not
			// from the heading comment, so a case placed under a heading still lands in whichever
			// folder its return names. Example: 116 returns "asia/jpn", giving "Flags/asia/jpn".
			case 1435   :   return Path.Combine(ASIA_FOLDER, "aus");
			case 108    :   return Path.Combine(ASIA_FOLDER, "ban");
			case 107    :   return Path.Combine(ASIA_FOLDER, "bhr");
			case 131012 :   return Path.Combine(ASIA_FOLDER, "bhu");
			case 109    :   return Path.Combine(ASIA_FOLDER, "bru");
			case 118    :   return Path.Combine(ASIA_FOLDER, "cam");
			case 110    :   return Path.Combine(ASIA_FOLDER, "chn");
			case 129508 :   return Path.Combine(ASIA_FOLDER, "gum");
			case 111    :   return Path.Combine(ASIA_FOLDER, "hkg");
			case 113    :   return Path.Combine(ASIA_FOLDER, "idn");
			case 112    :   return Path.Combine(ASIA_FOLDER, "ind");
			case 114    :   return Path.Combine(ASIA_FOLDER, "irn");
			case 115    :   return Path.Combine(ASIA_FOLDER, "irq");
			case 775    :   return Path.Combine(ASIA_FOLDER, "isr");
			case 117    :   return Path.Combine(ASIA_FOLDER, "jor");
			case 116    :   return Path.Combine(ASIA_FOLDER, "jpn");
			case 119    :   return Path.Combine(ASIA_FOLDER, "kaz");
			case 121    :   return Path.Combine(ASIA_FOLDER, "kgz");
			case 135    :   return Path.Combine(ASIA_FOLDER, "kor");
			case 133    :   return Path.Combine(ASIA_FOLDER, "ksa");
			case 120    :   return Path.Combine(ASIA_FOLDER, "kuw");
			case 122    :   return Path.Combine(ASIA_FOLDER, "lao");
			case 123    :   return Path.Combine(ASIA_FOLDER, "lib");
			case 124    :   return Path.Combine(ASIA_FOLDER, "mac");
			case 125    :   return Path.Combine(ASIA_FOLDER, "mas");
			case 126    :   return Path.Combine(ASIA_FOLDER, "mdv");
			case 129505 :   return Path.Combine(ASIA_FOLDER, "mgl");
			case 127    :   return Path.Combine(ASIA_FOLDER, "mya");
			case 128    :   return Path.Combine(ASIA_FOLDER, "nep");
			case 130    :   return Path.Combine(ASIA_FOLDER, "oma");
			case 131    :   return Path.Combine(ASIA_FOLDER, "pak");
			case 141    :   return Path.Combine(ASIA_FOLDER, "phi");
			case 1662   :   return Path.Combine(ASIA_FOLDER, "ple");
			case 129    :   return Path.Combine(ASIA_FOLDER, "prk");
			case 132    :   return Path.Combine(ASIA_FOLDER, "qat");
			case 134    :   return Path.Combine(ASIA_FOLDER, "sin");
			case 136    :   return Path.Combine(ASIA_FOLDER, "sri");
			case 137    :   return Path.Combine(ASIA_FOLDER, "syr");
			case 140    :   return Path.Combine(ASIA_FOLDER, "tha");
			case 139    :   return Path.Combine(ASIA_FOLDER, "tjk");
			case 142    :   return Path.Combine(ASIA_FOLDER, "tkm");
			case 5626837:   return Path.Combine(ASIA_FOLDER, "tls");
			case 138    :   return Path.Combine(ASIA_FOLDER, "tpe");
			case 143    :   return Path.Combine(ASIA_FOLDER, "uae");
			case 144    :   return Path.Combine(ASIA_FOLDER, "uzb");
			case 145    :   return Path.Combine(ASIA_FOLDER, "vie");
			case 146    :   return Path.Combine(ASIA_FOLDER, "yem");

			// EUROPE
			case 752    :   return Path.Combine(EUROPE_FOLDER, "alb");
			// Europe group, ids mostly between 752 and 802 plus a few larger ones; 771 gives
			// "Flags/europe/ger". Because the names are in alphabetical order, the ids run out of
			// sequence, e.g. 796 sits between 765 and 766.
			case 753    :   return Path.Combine(EUROPE_FOLDER, "and");
			case 754    :   return Path.Combine(EUROPE_FOLDER, "arm");
			case 755    :   return Path.Combine(EUROPE_FOLDER, "aut");
			case 756    :   return Path.Combine(EUROPE_FOLDER, "aze");
			case 114502 :   return Path.Combine(EUROPE_FOLDER, "bas");
			case 757    :   return Path.Combine(EUROPE_FOLDER, "bel");
			case 759    :   return Path.Combine(EUROPE_FOLDER, "bih");
			case 758    :   return Path.Combine(EUROPE_FOLDER, "blr");
			case 760    :   return Path.Combine(EUROPE_FOLDER, "bul");
			case 761    :   return Path.Combine(EUROPE_FOLDER, "cro");
			case 762    :   return Path.Combine(EUROPE_FOLDER, "cyp");
			case 763    :   return Path.Combine(EUROPE_FOLDER, "cze");
			case 764    :   return Path.Combine(EUROPE_FOLDER, "den");
			case 765    :   return Path.Combine(EUROPE_FOLDER, "eng");
			case 796    :   return Path.Combine(EUROPE_FOLDER, "esp");
			case 766    :   return Path.Combine(EUROPE_FOLDER, "est");
			case 768    :   return Path.Combine(EUROPE_FOLDER, "fin");
			case 769    :   return Path.Combine(EUROPE_FOLDER, "fra");
			case 767    :   return Path.Combine(EUROPE_FOLDER, "fro");
			case 770    :   return Path.Combine(EUROPE_FOLDER, "geo");
			case 771    :   return Path.Combine(EUROPE_FOLDER, "ger");
			case 214394 :   return Path.Combine(EUROPE_FOLDER, "gib");
			case 772    :   return Path.Combine(EUROPE_FOLDER, "gre");
			case 773    :   return Path.Combine(EUROPE_FOLDER, "hun");
			case 789    :   return Path.Combine(EUROPE_FOLDER, "irl");
			case 774    :   return Path.Combine(EUROPE_FOLDER, "isl");
			case 776    :   return Path.Combine(EUROPE_FOLDER, "ita");
			case 217945 :   return Path.Combine(EUROPE_FOLDER, "kvx");
			case 778    :   return Path.Combine(EUROPE_FOLDER, "lie");
			case 779    :   return Path.Combine(EUROPE_FOLDER, "ltu");
			case 780    :   return Path.Combine(EUROPE_FOLDER, "lux");
			case 777    :   return Path.Combine(EUROPE_FOLDER, "lva");
			case 783    :   return Path.Combine(EUROPE_FOLDER, "mda");
			case 781    :   return Path.Combine(EUROPE_FOLDER, "mkd");
			case 782    :   return Path.Combine(EUROPE_FOLDER, "mlt");
			// The two largest Europe ids sit next to 783 and 784 purely for name order; moving
			// them elsewhere in the switch would change nothing at run time.
			case 62002127:  return Path.Combine(EUROPE_FOLDER, "mne");
			case 8162661:   return Path.Combine(EUROPE_FOLDER, "mon");
			case 784    :   return Path.Combine(EUROPE_FOLDER, "ned");
			case 785    :   return Path.Combine(EUROPE_FOLDER, "nir");
			case 786    :   return Path.Combine(EUROPE_FOLDER, "nor");
			case 787    :   return Path.Combine(EUROPE_FOLDER, "pol");
			case 788    :   return Path.Combine(EUROPE_FOLDER, "por");
			case 790    :   return Path.Combine(EUROPE_FOLDER, "rou");
			case 791    :   return Path.Combine(EUROPE_FOLDER, "rus");
			case 793    :   return Path.Combine(EUROPE_FOLDER, "sco");
			case 792    :   return Path.Combine(EUROPE_FOLDER, "smr");
			case 802    :   return Path.Combine(EUROPE_FOLDER, "srb");
			case 798    :   return Path.Combine(EUROPE_FOLDER, "sui");
			case 794    :   return Path.Combine(EUROPE_FOLDER, "svk");
			case 795    :   return Path.Combine(EUROPE_FOLDER, "svn");
			case 797    :   return Path.Combine(EUROPE_FOLDER, "swe");
			case 799    :   return Path.Combine(EUROPE_FOLDER, "tur");
			case 800    :   return Path.Combine(EUROPE_FOLDER, "ukr");
			case 801    :   return Path.Combine(EUROPE_FOLDER, "wal");

			// NORTH AMERICA     
			case 129514 :   return Path.Combine(NORTH_AMERICA_FOLDER, "aia");
			// North America group, a low range from 359 to 390 interleaved with six-digit ids; the
			// "namerica" constant supplies the folder, so 390 gives "Flags/namerica/usa".
			case 360    :   return Path.Combine(NORTH_AMERICA_FOLDER, "aru");
			case 359    :   return Path.Combine(NORTH_AMERICA_FOLDER, "atg");
			case 388    :   return Path.Combine(NORTH_AMERICA_FOLDER, "bah");
			case 363    :   return Path.Combine(NORTH_AMERICA_FOLDER, "ber");
			case 214395 :   return Path.Combine(NORTH_AMERICA_FOLDER, "bes");
			case 362    :   return Path.Combine(NORTH_AMERICA_FOLDER, "blz");
			case 361    :   return Path.Combine(NORTH_AMERICA_FOLDER, "brb");
			case 364    :   return Path.Combine(NORTH_AMERICA_FOLDER, "can");
			case 365    :   return Path.Combine(NORTH_AMERICA_FOLDER, "cay");
			case 366    :   return Path.Combine(NORTH_AMERICA_FOLDER, "crc");
			case 367    :   return Path.Combine(NORTH_AMERICA_FOLDER, "cub");
			case 380    :   return Path.Combine(NORTH_AMERICA_FOLDER, "cuw");
			case 368    :   return Path.Combine(NORTH_AMERICA_FOLDER, "dma");
			case 142527 :   return Path.Combine(NORTH_AMERICA_FOLDER, "dom");
			case 917498 :   return Path.Combine(NORTH_AMERICA_FOLDER, "gpe");
			case 371    :   return Path.Combine(NORTH_AMERICA_FOLDER, "grn");
			case 373    :   return Path.Combine(NORTH_AMERICA_FOLDER, "gua");
			case 374    :   return Path.Combine(NORTH_AMERICA_FOLDER, "guy");
			case 917496 :   return Path.Combine(NORTH_AMERICA_FOLDER, "gyf");
			case 375    :   return Path.Combine(NORTH_AMERICA_FOLDER, "hai");
			case 376    :   return Path.Combine(NORTH_AMERICA_FOLDER, "hon");
			case 377    :   return Path.Combine(NORTH_AMERICA_FOLDER, "jam");
			case 384    :   return Path.Combine(NORTH_AMERICA_FOLDER, "lca");
			case 379    :   return Path.Combine(NORTH_AMERICA_FOLDER, "mex");
			case 129520 :   return Path.Combine(NORTH_AMERICA_FOLDER, "msr");
			case 917502 :   return Path.Combine(NORTH_AMERICA_FOLDER, "mtq");
			case 381    :   return Path.Combine(NORTH_AMERICA_FOLDER, "nca");
			case 382    :   return Path.Combine(NORTH_AMERICA_FOLDER, "pan");
			case 383    :   return Path.Combine(NORTH_AMERICA_FOLDER, "pur");
			case 385    :   return Path.Combine(NORTH_AMERICA_FOLDER, "skn");
			case 370    :   return Path.Combine(NORTH_AMERICA_FOLDER, "slv");
			case 917508 :   return Path.Combine(NORTH_AMERICA_FOLDER, "smt");
			case 918748 :   return Path.Combine(NORTH_AMERICA_FOLDER, "spm");
			case 387    :   return Path.Combine(NORTH_AMERICA_FOLDER, "sur");
			case 917506 :   return Path.Combine(NORTH_AMERICA_FOLDER, "sxm");
			case 129526 :   return Path.Combine(NORTH_AMERICA_FOLDER, "tca");
			case 389    :   return Path.Combine(NORTH_AMERICA_FOLDER, "tri");
			case 390    :   return Path.Combine(NORTH_AMERICA_FOLDER, "usa");
			case 129517 :   return Path.Combine(NORTH_AMERICA_FOLDER, "vgb");
			case 386    :   return Path.Combine(NORTH_AMERICA_FOLDER, "vin");
			case 129523 :   return Path.Combine(NORTH_AMERICA_FOLDER, "vir");

			// OCEANIA 
			case 129504 :   return Path.Combine(OCEANIA_FOLDER, "asa");
			// Oceania group, 1436 to 1444 plus several large ids; 1438 gives "Flags/oceania/nzl".
			case 1436   :   return Path.Combine(OCEANIA_FOLDER, "cok");
			case 1437   :   return Path.Combine(OCEANIA_FOLDER, "fij");
			case 209002 :   return Path.Combine(OCEANIA_FOLDER, "kir");
			case 129532 :   return Path.Combine(OCEANIA_FOLDER, "ncl");
			case 23008660:  return Path.Combine(OCEANIA_FOLDER, "nmi");
			case 1438   :   return Path.Combine(OCEANIA_FOLDER, "nzl");
			case 1439   :   return Path.Combine(OCEANIA_FOLDER, "png");
			case 1444   :   return Path.Combine(OCEANIA_FOLDER, "sam");
			case 1440   :   return Path.Combine(OCEANIA_FOLDER, "sol");
			case 1441   :   return Path.Combine(OCEANIA_FOLDER, "tah");
			case 1442   :   return Path.Combine(OCEANIA_FOLDER, "tga");
			case 23088616:  return Path.Combine(OCEANIA_FOLDER, "tuv");
			case 1443   :   return Path.Combine(OCEANIA_FOLDER, "van");
			case 918745 :   return Path.Combine(OCEANIA_FOLDER, "wfi");

			// SOUTH AMERICA     
			case 1649   :   return Path.Combine(SOUTH_AMERICA_FOLDER, "arg");
			// South America group; together with 1649 on the case above, it is the only group
			// whose ids form an unbroken run, 1649 to 1658.
			case 1650   :   return Path.Combine(SOUTH_AMERICA_FOLDER, "bol");
			case 1651   :   return Path.Combine(SOUTH_AMERICA_FOLDER, "bra");
			case 1652   :   return Path.Combine(SOUTH_AMERICA_FOLDER, "chi");
			case 1653   :   return Path.Combine(SOUTH_AMERICA_FOLDER, "col");
			case 1654   :   return Path.Combine(SOUTH_AMERICA_FOLDER, "ecu");
			case 1655   :   return Path.Combine(SOUTH_AMERICA_FOLDER, "par");
			case 1656   :   return Path.Combine(SOUTH_AMERICA_FOLDER, "per");
			case 1657   :   return Path.Combine(SOUTH_AMERICA_FOLDER, "uru");
			case 1658   :   return Path.Combine(SOUTH_AMERICA_FOLDER, "ven");
		}
		// Reached for any id with no case. GetFlagPath then returns the bare folder "Flags/", so a
		// caller that needs to tell a miss from a hit can compare the result against that value.
		return string.Empty;
	}

}
