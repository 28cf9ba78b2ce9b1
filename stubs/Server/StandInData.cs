using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;

/// <summary>
/// The stand-in's made-up data (data.json) and the state it keeps per device id, and the answer to
/// each request, as one DataResponse with the app's field names. Keys starting with "_" in the data
/// are the stand-in's own and never sent: _positions and _attributes hold the values of the fields
/// named by positionFields and attributeFields, _rumours the clubs rumoured for a player, _captains
/// a club's captains, _bornToday gives a player today's month and day of birth, _players the members
/// of a plain dynamic list.
/// </summary>
public class StandInData
{
    const int NORMAL = 1, TOO_MANY_RESULTS = 2, CAPTAINS = 4, RUMOURS = 4, NOT_FOUND = 2, TOKENS_ERROR = 2, TOKENS_PRICE_MISMATCH = 3;
    const int MAX_RESULTS = 50, MAX_FAVOURITE_PLAYERS = 25, MAX_FAVOURITE_CLUBS = 10, MAX_TOKENS = 50;

    class Device
    {
        public string Id;
        public JsonObject Preferences;
        public List<int> Players = new List<int>(), MainClubs = new List<int>(), Clubs = new List<int>();
        public int Tokens;
        public Dictionary<int, DateTime> FreePlayers = new Dictionary<int, DateTime>();
    }

    readonly JsonObject root;
    readonly Dictionary<int, JsonObject> nations = new Dictionary<int, JsonObject>();
    readonly Dictionary<int, JsonObject> clubs = new Dictionary<int, JsonObject>();
    readonly List<JsonObject> players = new List<JsonObject>();
    readonly Dictionary<string, Device> devices = new Dictionary<string, Device>();

    public string RouterKey => (string)root["routerKey"];
    public string DataKey { get; }
    public JsonObject Geolocation => root["geolocation"].AsObject();

    public StandInData(string path)
    {
        root = JsonNode.Parse(File.ReadAllText(path)).AsObject();
        string dataUrl = (string)root["dataUrl"];
        DataKey = dataUrl.Substring(dataUrl.IndexOf("code=") + 5);

        foreach (JsonObject nation in root["nations"].AsArray())
        {
            nations[Int(nation, "NationID")] = nation;
        }
        foreach (JsonObject club in root["clubs"].AsArray())
        {
            clubs[Int(club, "ClubID")] = club;
            club["NationName"] = Str(nations[Int(club, "ClubNation")], "NationName");
            club["NationNameThreeLetter"] = Str(nations[Int(club, "ClubNation")], "_code");
        }

        string[] positionFields = Names("positionFields"), attributeFields = Names("attributeFields");
        foreach (JsonObject player in root["players"].AsArray())
        {
            players.Add(player);
            Expand(player, positionFields, "_positions");
            Expand(player, attributeFields, "_attributes");
            player["BestPosition"] = BestPositionMasks[Int(player, "BestPosition")];
            JsonObject club = clubs[Int(player, "StaffClubContracted")], nation = nations[Int(player, "StaffNation")];
            player["ClubName"] = Str(club, "ClubName");
            player["ClubNation"] = Int(club, "ClubNation");
            player["TitleForeground"] = Str(club, "TitleForeground");
            player["TitleBackground"] = Str(club, "TitleBackground");
            player["NationName"] = Str(nation, "NationName");
            player["NationNameThreeLetter"] = Str(nation, "_code");
            if (Int(player, "fclubid") > 0)
            {
                JsonObject from = clubs[Int(player, "fclubid")];
                player["fClubName"] = Str(from, "ClubName");
                player["fTitleForeground"] = Str(from, "TitleForeground");
                player["fTitleBackground"] = Str(from, "TitleBackground");
            }
            List<JsonObject> rumoured = RumouredClubs(player);
            player["RumourCount"] = rumoured.Count;
            if (rumoured.Count > 0)
            {
                SetRumour(player, rumoured[0]);
            }
            if (clubs.TryGetValue(Int(player, "StaffSeniorDebutClubFor"), out JsonObject debutClub))
            {
                player["SrDebutClub"] = Str(debutClub, "ClubName");
            }
            if (clubs.TryGetValue(Int(player, "StaffSeniorDebutClubAgainst"), out JsonObject debutAgainst))
            {
                player["SrDebutClubAgainst"] = Str(debutAgainst, "ClubName");
            }
            foreach (JsonObject row in player["History"]?.AsArray() ?? new JsonArray())
            {
                JsonObject historyClub = clubs[Int(row, "StaffHistoryClub")];
                row["ClubName"] = Str(historyClub, "ClubName");
                row["ClubNation"] = Int(historyClub, "ClubNation");
                row["TitleForeground"] = Str(historyClub, "TitleForeground");
                row["TitleBackground"] = Str(historyClub, "TitleBackground");
            }
        }
        foreach (JsonObject club in clubs.Values)
        {
            club["RumourCount"] = RumouredTo(club).Count;
        }
    }

    // Routes
    public JsonObject Router()
    {
        JsonArray rules = new JsonArray();
        if (Environment.GetEnvironmentVariable("STANDIN_FORCE_UPDATE") != "1")
        {
            rules.Add(new JsonObject { ["ruleType"] = 1, ["redirectUrl"] = (string)root["dataUrl"], ["versionNbr"] = (string)root["versionNbr"] });
        }
        return R(("Rules", NORMAL, rules));
    }

    /// <summary>
    /// The data server's routes; null for a notification, which needs no reply.
    /// </summary>
    public JsonObject Answer(string path, NameValueCollection q, string body)
    {
        Device device = GetDevice(q["uniqueid"]);
        // STANDIN_EMPTY_LISTS=1 answers trending, the carousel, (top) transfers, rumours and birthdays empty
        if (Environment.GetEnvironmentVariable("STANDIN_EMPTY_LISTS") == "1" && (q["bday"] != null || q["q"] == "trending" || new[] { "Carousel", "fmdbtransfers", "fmdbtoptransfers", "fmdbrumours" }.Contains(q["listname"])))
        {
            return R(("Players", NORMAL, new JsonArray()));
        }
        switch (path)
        {
            case "/api/nationslist":
                return R(("Nations", NORMAL, Arr(nations.Values.Select(Out))));
            case "/api/advsearch":
                if (q["bday"] != null)
                {
                    return PlayersReply(players.Where(p => Dob(p).Substring(5) == q["bday"]));
                }
                return AdvancedSearch(JsonNode.Parse(body)["Parameters"][0].AsObject());
            case "/api/apilink":
                return ApiLink(q);
        }

        string query = q["q"], list = q["listname"];
        bool ftue = q["ft"] == "1";
        if (q["source"] != null)
        {
            return null; // a search source notification
        }
        switch (query)
        {
            case "userdata":
                return device.Preferences == null ? R(("UserData", NOT_FOUND, new JsonObject()))
                    : R(("UserData", NORMAL, new JsonObject { ["preferencesData"] = device.Preferences.DeepClone() }));
            case "prefs":
                device.Preferences = new JsonObject { ["language"] = q["favlanguage"], ["currencyId"] = ToInt(q["favcurrency"]), ["units"] = ToInt(q["favunit"]), ["wage"] = ToInt(q["favwage"]), ["notifications"] = ToInt(q["favnotif"]) };
                return R(("UserData", NORMAL, new JsonObject { ["preferencesData"] = device.Preferences.DeepClone() }));
            case "tokens":
                return Tokens(device, q["op"], ToInt(q["price"]));
            case "trending":
                return PlayersReply(root["trending"].AsArray().Select(id => GetPlayer((int)id)).Where(p => p != null), false);
            case "similar":
                return PlayersReply(Similar(GetPlayer(ToInt(q["playerid"]))), false);
        }
        if (list != null)
        {
            return List(device, list, ToInt(q["elid"]), ToInt(q["op"]));
        }
        if (q["playerid"] != null)
        {
            JsonObject player = GetPlayer(ToInt(q["playerid"]));
            if (q["tab"] == "9")
            {
                return R(("Clubs", RUMOURS, Arr((player == null ? new List<JsonObject>() : RumouredClubs(player)).Select(c => OutClub(c, false)))));
            }
            return R(("Players", NORMAL, Arr(player == null ? new JsonObject[0] : new[] { OutPlayer(player) })));
        }
        if (q["clubid"] != null)
        {
            clubs.TryGetValue(ToInt(q["clubid"]), out JsonObject club);
            return R(("Clubs", NORMAL, Arr(club == null ? new JsonObject[0] : new[] { OutClub(club, true) })), ("Players", CAPTAINS, Arr(Captains(club))));
        }
        if (q["favclubid"] != null)
        {
            int clubId = ToInt(q["favclubid"]);
            JsonObject club = clubs.TryGetValue(clubId, out JsonObject found) ? OutClub(found, false) : new JsonObject { ["ClubID"] = clubId };
            IEnumerable<JsonObject> suggestions = players.Where(p => Int(p, "StaffClubContracted") == clubId);
            club["Suggestions"] = Arr(suggestions.Concat(ByAbility(players)).Distinct().Take(10).Select(OutPlayer));
            return R(("Clubs", NORMAL, new JsonArray(club)));
        }
        if (q["nationid"] != null)
        {
            int nationId = ToInt(q["nationid"]);
            if (ftue)
            {
                return R(("Clubs", NORMAL, Arr(clubs.Values.Where(c => Int(c, "ClubNation") == nationId).Select(c => OutClub(c, false)))));
            }
            nations.TryGetValue(nationId, out JsonObject nation);
            return R(("Nations", NORMAL, Arr(nation == null ? new JsonObject[0] : new[] { Out(nation) })), ("Players", NORMAL, Arr(ByAbility(players.Where(p => Int(p, "StaffNation") == nationId)).Select(OutPlayer))));
        }
        if (q["search1"] != null)
        {
            return Search(q["search1"], q["search2"], ftue);
        }
        throw new ArgumentException("unknown request");
    }

    // Searches
    JsonObject Search(string search1, string search2, bool ftue)
    {
        List<JsonObject> foundPlayers = ByAbility(players.Where(p => Matches(FullName(p), search1, search2))).ToList();
        List<JsonObject> foundClubs = clubs.Values.Where(c => Matches(Str(c, "ClubName"), search1, search2)).ToList();
        if (!ftue && foundPlayers.Count == 0 && foundClubs.Count == 1)
        {
            return R(("Players", CAPTAINS, Arr(Captains(foundClubs[0]))), ("Clubs", NORMAL, new JsonArray(OutClub(foundClubs[0], true))));
        }
        return R(("Players", foundPlayers.Count > MAX_RESULTS ? TOO_MANY_RESULTS : NORMAL, Arr(foundPlayers.Take(MAX_RESULTS).Select(OutPlayer))),
            ("Clubs", foundClubs.Count > MAX_RESULTS ? TOO_MANY_RESULTS : NORMAL, Arr(foundClubs.Take(MAX_RESULTS).Select(c => OutClub(c, false)))));
    }

    /// <summary>
    /// Players whose best position is in the same line (goal, defence, midfield, attack), nearest
    /// in ability first.
    /// </summary>
    IEnumerable<JsonObject> Similar(JsonObject player)
    {
        if (player == null)
        {
            return new JsonObject[0];
        }
        int line = Line(player), ability = Int(player, "StaffPlayerCurrentAbility");
        return players.Where(p => p != player && Line(p) == line).OrderBy(p => Math.Abs(Int(p, "StaffPlayerCurrentAbility") - ability)).Take(10);
    }

    JsonObject AdvancedSearch(JsonObject criteria)
    {
        IEnumerable<JsonObject> found = players;
        string search1 = Str(criteria, "NameSearch1"), search2 = Str(criteria, "NameSearch2");
        if (!string.IsNullOrEmpty(search1))
        {
            found = found.Where(p => Matches(FullName(p), search1, search2));
        }
        int staffNation = Int(criteria, "StaffNation"), clubNation = Int(criteria, "ClubNation");
        if (staffNation > 0)
        {
            found = found.Where(p => Int(p, "StaffNation") == staffNation || Int(p, "StaffSecondNation") == staffNation);
        }
        if (clubNation > 0)
        {
            found = found.Where(p => Int(p, "ClubNation") == clubNation);
        }
        string[] positionNames = { "GK", "SW", "DC", "DL", "DR", "WBL", "WBR", "DMC", "MC", "ML", "MR", "AMC", "AML", "AMR", "ST" };
        string[] positionFields = Names("positionFields");
        List<string> wanted = (criteria["Positions"]?.AsArray() ?? new JsonArray()).Select(n => Array.IndexOf(positionNames, Str(n.AsObject(), "PositionTitle")))
            .Where(i => i >= 0).Select(i => positionFields[i]).ToList();
        if (wanted.Count > 0)
        {
            found = found.Where(p => wanted.Any(field => Int(p, field) >= 15));
        }
        int minAge = Int(criteria, "MinAge"), maxAge = Int(criteria, "MaxAge");
        if (minAge > 0 || maxAge > 0)
        {
            found = found.Where(p => Age(p) >= minAge && (maxAge == 0 || Age(p) <= maxAge));
        }
        string contractStart = Str(criteria, "ContractEndStart")?.Trim(), contractStop = Str(criteria, "ContractEndStop")?.Trim();
        if (!string.IsNullOrEmpty(contractStart) || !string.IsNullOrEmpty(contractStop))
        {
            found = found.Where(p => string.IsNullOrEmpty(contractStart) || string.CompareOrdinal(Str(p, "StaffContractExpiresClub"), contractStart) >= 0)
                .Where(p => string.IsNullOrEmpty(contractStop) || string.CompareOrdinal(Str(p, "StaffContractExpiresClub"), contractStop) <= 0);
        }
        int minAbility = Int(criteria, "MinCurrentAbility"), maxAbility = Int(criteria, "MaxCurrentAbility");
        if (minAbility > 0 || maxAbility > 0)
        {
            found = found.Where(p => Int(p, "StaffPlayerCurrentAbility") >= minAbility && (maxAbility == 0 || Int(p, "StaffPlayerCurrentAbility") <= maxAbility));
        }
        JsonArray potentialFilters = criteria["PotentialAbilityFilters"]?.AsArray();
        if (potentialFilters != null && potentialFilters.Count > 0)
        {
            found = found.Where(p => potentialFilters.Any(f => Int(p, "StaffPlayerPotentialAbility") >= Int(f.AsObject(), "Min") && Int(p, "StaffPlayerPotentialAbility") <= Int(f.AsObject(), "Max")));
        }
        int tagId = Int(criteria, "TagId");
        if (tagId > 0)
        {
            found = found.Where(p => Int(p, "PlayerTagID") == tagId);
        }
        return PlayersReply(found);
    }

    JsonObject ApiLink(NameValueCollection q)
    {
        if (q["apiverb"] == "2")
        {
            // An update only confirms the link
            JsonObject saved = R();
            saved["Api"] = 1;
            return saved;
        }
        string clubName = q["apiclub"] ?? string.Empty;
        if (q["apitype"] == "1")
        {
            string lastName = (q["apiplayer"] ?? string.Empty).Split(new[] { ' ', '.' }, StringSplitOptions.RemoveEmptyEntries).LastOrDefault() ?? string.Empty;
            return PlayersReply(players.Where(p => Matches(FullName(p), lastName, null)));
        }
        List<JsonObject> found = clubs.Values.Where(c => Matches(Str(c, "ClubName"), clubName, null)).ToList();
        return R(("Clubs", NORMAL, Arr(found.Select(c => OutClub(c, true)))), ("Players", CAPTAINS, Arr(found.Count == 1 ? Captains(found[0]) : new JsonObject[0])));
    }

    // Lists and the device's own lists (operation 1 adds, 2 and 3 remove)
    JsonObject List(Device device, string name, int id, int operation)
    {
        switch (name)
        {
            case "usr9players":
                if (operation == 1 && GetPlayer(id) != null && !device.Players.Contains(id) && device.Players.Count < MAX_FAVOURITE_PLAYERS)
                {
                    device.Players.Add(id);
                }
                else if (operation > 1)
                {
                    device.Players.Remove(id);
                }
                return PlayersReply(device.Players.Select(GetPlayer), false);
            case "usr9mainclubs":
            case "usr9favclubs":
                List<int> target = (name == "usr9mainclubs") ? device.MainClubs : device.Clubs;
                if (operation == 1 && clubs.ContainsKey(id) && !target.Contains(id) && target.Count < MAX_FAVOURITE_CLUBS)
                {
                    if (target == device.MainClubs)
                    {
                        target.Clear();
                    }
                    target.Add(id);
                }
                else if (operation > 1)
                {
                    target.Remove(id);
                }
                IEnumerable<JsonObject> main = device.MainClubs.Select(c => OutClub(clubs[c], false)), others = device.Clubs.Select(c => OutClub(clubs[c], false));
                return R(("Clubs", NORMAL, Arr(main.Select(c => { c["element_type"] = 1; return c; }).Concat(others))));
            case "usr9freeplayers":
                foreach (int expired in device.FreePlayers.Where(f => f.Value <= DateTime.UtcNow).Select(f => f.Key).ToList())
                {
                    device.FreePlayers.Remove(expired);
                }
                if (operation == 1 && GetPlayer(id) != null)
                {
                    string hours = Environment.GetEnvironmentVariable("STANDIN_FREE_PLAYER_HOURS");
                    device.FreePlayers[id] = DateTime.UtcNow.AddHours(hours != null ? double.Parse(hours, CultureInfo.InvariantCulture) : Int(root, "freePlayerHours"));
                }
                else if (operation > 1)
                {
                    device.FreePlayers.Remove(id);
                }
                JsonArray expiryDates = Arr(device.FreePlayers.Select(f => new JsonObject { ["Id"] = f.Key, ["EndTimestamp"] = f.Value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) }));
                return R(("Players", NORMAL, Arr(device.FreePlayers.Keys.Select(p => OutPlayer(GetPlayer(p))))), ("PlayerExpiryDates", NORMAL, expiryDates));
            case "Carousel":
                List<JsonObject> carouselPlayers = new List<JsonObject>();
                List<JsonObject> transfers = Transfers().Take(3).ToList(), rumours = Rumours().Take(3).ToList();
                for (int i = 0; i < 3; i++)
                {
                    if (i < transfers.Count) carouselPlayers.Add(Element(OutPlayer(transfers[i]), 1, carouselPlayers.Count + 1));
                    if (i < rumours.Count) carouselPlayers.Add(Element(OutPlayer(rumours[i]), 2, carouselPlayers.Count + 1));
                }
                JsonObject topClub = Element(OutClub(clubs.Values.OrderByDescending(c => Int(c, "ClubReputation")).First(), false), 0, carouselPlayers.Count + 1);
                return R(("Players", NORMAL, Arr(carouselPlayers)), ("Clubs", NORMAL, new JsonArray(topClub)));
            case "fmdbtransfers":
                return PlayersReply(Transfers(), false);
            case "fmdbtoptransfers":
                return PlayersReply(Transfers().OrderByDescending(p => Num(p["MarketValue"])).Take(5), false);
            case "fmdbrumours":
                return PlayersReply(Rumours(), false);
            case "fmdblist":
                return R(("Lists", NORMAL, Arr(root["lists"].AsArray().Select(l => Out(l.AsObject())))));
            case "FtuePopularClubs":
                return R(("Clubs", NORMAL, Arr(clubs.Values.OrderByDescending(c => Int(c, "ClubReputation")).Take(6).Select(c => OutClub(c, false)))));
            case "FtuePopularPlayers":
                return PlayersReply(ByAbility(players).Take(10), false);
        }

        JsonObject dynamicList = root["lists"].AsArray().Select(l => l.AsObject()).FirstOrDefault(l => Str(l, "dynamic_list_name") == name);
        IEnumerable<JsonObject> members = new JsonObject[0];
        if (dynamicList != null && Int(dynamicList, "dynamic_list_type") == 100)
        {
            members = ByAbility(players.Where(p => Int(p, "StaffNation") == Int(dynamicList, "dynamic_list_type_objectid")));
        }
        else if (dynamicList != null && Int(dynamicList, "dynamic_list_type") == 200)
        {
            members = players.Where(p => Age(p) < 23 && Int(p, "StaffPlayerPotentialAbility") >= 150).OrderByDescending(p => Int(p, "StaffPlayerPotentialAbility"));
        }
        else if (dynamicList != null)
        {
            members = (dynamicList["_players"]?.AsArray() ?? new JsonArray()).Select(p => GetPlayer((int)p)).Where(p => p != null);
        }
        return R(("Players", NORMAL, Arr(members.Select(p => { JsonObject o = OutPlayer(p); o["dynamic_list_name"] = name; return o; }))));
    }

    JsonObject Tokens(Device device, string operation, int price)
    {
        JsonArray priceList = root["priceList"].AsArray();
        JsonObject rule = priceList.Select(r => r.AsObject()).FirstOrDefault(r => Str(r, "TokenRuleVerbKey") == operation);
        int type = NORMAL;
        if (operation != "GETBLNCE")
        {
            if (rule == null || device.Tokens + price < 0)
            {
                type = TOKENS_ERROR;
            }
            else if (Int(rule, "TokenRuleVerbValue") != price)
            {
                type = TOKENS_PRICE_MISMATCH;
            }
            else
            {
                device.Tokens = Math.Min(MAX_TOKENS, device.Tokens + price);
            }
        }
        string hash = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(device.Id + ":" + device.Tokens))).Substring(0, 16);
        JsonObject response = R(("UserTokens", type, new JsonObject { ["Thsh"] = hash, ["Tb"] = device.Tokens }));
        response["PriceList"] = priceList.DeepClone();
        return response;
    }

    // Helpers
    Device GetDevice(string id)
    {
        id = id ?? string.Empty;
        if (!devices.TryGetValue(id, out Device device))
        {
            device = new Device { Id = id, Tokens = Int(root, "startTokens") };
            devices[id] = device;
        }
        return device;
    }

    JsonObject GetPlayer(int id)
    {
        return players.FirstOrDefault(p => Int(p, "StaffID") == id);
    }

    IEnumerable<JsonObject> Transfers()
    {
        return players.Where(p => Int(p, "fclubid") > 0).OrderByDescending(p => Str(p, "StaffDateJoinedClub"));
    }

    IEnumerable<JsonObject> Rumours()
    {
        return ByAbility(players.Where(p => Int(p, "RumourCount") > 0));
    }

    List<JsonObject> RumouredClubs(JsonObject player)
    {
        return (player["_rumours"]?.AsArray() ?? new JsonArray()).Select(id => clubs[(int)id]).ToList();
    }

    List<JsonObject> RumouredTo(JsonObject club)
    {
        return players.Where(p => RumouredClubs(p).Contains(club)).ToList();
    }

    IEnumerable<JsonObject> Captains(JsonObject club)
    {
        return club == null ? new JsonObject[0] : club["_captains"].AsArray().Select(id => OutPlayer(GetPlayer((int)id)));
    }

    static IEnumerable<JsonObject> ByAbility(IEnumerable<JsonObject> list)
    {
        return list.OrderByDescending(p => Int(p, "StaffPlayerCurrentAbility"));
    }

    JsonObject PlayersReply(IEnumerable<JsonObject> list, bool sortByAbility = true)
    {
        List<JsonObject> found = (sortByAbility ? ByAbility(list) : list).ToList();
        return R(("Players", found.Count > MAX_RESULTS ? TOO_MANY_RESULTS : NORMAL, Arr(found.Take(MAX_RESULTS).Select(OutPlayer))));
    }

    static JsonObject R(params (string Key, int Type, JsonNode Value)[] parts)
    {
        JsonObject types = new JsonObject();
        JsonObject response = new JsonObject { ["ResponseTypes"] = types };
        foreach (var part in parts)
        {
            types[part.Key] = part.Type;
            response[part.Key] = part.Value;
        }
        return response;
    }

    static JsonArray Arr(IEnumerable<JsonObject> items)
    {
        return new JsonArray(items.ToArray<JsonNode>());
    }

    static JsonObject Element(JsonObject o, int category, int order)
    {
        o["element_category_id"] = category;
        o["dynamic_player_order"] = order;
        return o;
    }

    // A copy without the stand-in's own keys
    static JsonObject Out(JsonObject o)
    {
        JsonObject copy = o.DeepClone().AsObject();
        foreach (string key in copy.Select(kv => kv.Key).Where(k => k.StartsWith("_")).ToList())
        {
            copy.Remove(key);
        }
        return copy;
    }

    JsonObject OutPlayer(JsonObject player)
    {
        JsonObject copy = Out(player);
        copy["StaffDateOfBirth"] = Dob(player);
        return copy;
    }

    // With its players, best first, and the players rumoured to join it when full
    JsonObject OutClub(JsonObject club, bool full)
    {
        JsonObject copy = Out(club);
        if (full)
        {
            copy["TopCAPlayers"] = Arr(ByAbility(players.Where(p => Int(p, "StaffClubContracted") == Int(club, "ClubID"))).Select(OutPlayer));
            copy["Rumours"] = Arr(RumouredTo(club).Select(p => SetRumour(OutPlayer(p), club)));
        }
        return copy;
    }

    static JsonObject SetRumour(JsonObject player, JsonObject club)
    {
        player["rclubid"] = Int(club, "ClubID");
        player["rClubName"] = Str(club, "ClubName");
        player["rClubNation"] = Int(club, "ClubNation");
        player["rTitleForeground"] = Str(club, "TitleForeground");
        player["rTitleBackground"] = Str(club, "TitleBackground");
        return player;
    }

    // Players flagged _bornToday get today's month and day, in a leap year if today is 29 February
    static string Dob(JsonObject player)
    {
        string dob = Str(player, "StaffDateOfBirth");
        if (player["_bornToday"] == null)
        {
            return dob;
        }
        DateTime today = DateTime.Today;
        int year = int.Parse(dob.Substring(0, 4));
        if (today.Month == 2 && today.Day == 29 && !DateTime.IsLeapYear(year))
        {
            year -= year % 4;
        }
        return year.ToString("D4") + today.ToString("-MM-dd");
    }

    static int Age(JsonObject player)
    {
        return (int)Math.Floor((DateTime.Now - DateTime.Parse(Dob(player), CultureInfo.InvariantCulture)).TotalDays / 365.2425);
    }

    // The app reads BestPosition as a mask, one bit a position; data.json holds the position's index
    static readonly int[] BestPositionMasks = { 1, 2, 16, 8, 4, 64, 32, 128, 1024, 512, 256, 8192, 4096, 2048, 16384 };

    // 0 goalkeeper, 1 defender, 2 midfielder, 3 attacker, from the best position's index
    static int Line(JsonObject player)
    {
        int best = Array.IndexOf(BestPositionMasks, Int(player, "BestPosition"));
        return best == 0 ? 0 : best <= 6 ? 1 : best <= 10 ? 2 : 3;
    }

    static string FullName(JsonObject player)
    {
        return Str(player, "StaffFirstName") + " " + Str(player, "StaffSecondName") + " " + Str(player, "StaffCommonName");
    }

    // Case and accent insensitive; every given word must be in the text
    static bool Matches(string text, string search1, string search2)
    {
        string plain = Plain(text);
        return !string.IsNullOrEmpty(search1) && plain.Contains(Plain(search1)) && (string.IsNullOrEmpty(search2) || plain.Contains(Plain(search2)));
    }

    static string Plain(string text)
    {
        string decomposed = (text ?? string.Empty).Normalize(NormalizationForm.FormD);
        return new string(decomposed.Where(c => CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark).ToArray()).ToLowerInvariant();
    }

    string[] Names(string key)
    {
        return root[key].AsArray().Select(n => (string)n).ToArray();
    }

    static void Expand(JsonObject o, string[] fields, string key)
    {
        JsonArray values = o[key]?.AsArray() ?? new JsonArray();
        for (int i = 0; i < values.Count && i < fields.Length; i++)
        {
            o[fields[i]] = (int)values[i];
        }
    }

    static double Num(JsonNode n)
    {
        return n == null ? 0 : double.Parse(n.ToJsonString(), CultureInfo.InvariantCulture);
    }

    static int Int(JsonObject o, string key)
    {
        return (int)Num(o?[key]);
    }

    static string Str(JsonObject o, string key)
    {
        return o?[key] == null ? null : (string)o[key];
    }

    static int ToInt(string s)
    {
        int.TryParse(s, out int value);
        return value;
    }
}
