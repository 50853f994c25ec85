// Stand-in for the game's HTTP server: the endpoints the game's LoginProxy and UploadProxy call, answered from
// what each request carries and from the players kept in memory. No operator data is preset: province rules, the
// back-home rule list, recharge offers on sale, pop-up rules, activities and gift codes come only from the operator's data
// file (Load) and from SetChargeOffer, SetPopRule, AddActivity and AddCDKey. Its own rules: the week's award of a place in a group (as the client's table shows it), one of each friend gift a day to send, and the
// nationwide rank of the week's best scores.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

internal class ServerWorld
{
    /// <summary>Most players one rank list holds (the client numbers ranks 1..50).</summary>
    private const int RankListSize = 50;
    /// <summary>Number of rank groups: the client reads "hr" as an index into 13 groups.</summary>
    private const int GroupCount = 13;
    private const string StarsId = "3000001";
    private const string GemsId = "3000002";
    /// <summary>Week awards of groups 1-12: stars and gems of places 1-10, then of places 11-30.</summary>
    private static readonly int[][] GroupAwards =
    {
        new[] { 100, 0, 50, 0 }, new[] { 300, 0, 200, 0 }, new[] { 500, 0, 400, 0 },
        new[] { 800, 0, 700, 0 }, new[] { 900, 0, 850, 0 }, new[] { 1000, 0, 950, 0 },
        new[] { 1400, 0, 120, 0 }, new[] { 1600, 0, 1500, 0 }, new[] { 1800, 0, 1700, 0 },
        new[] { 2200, 5, 1900, 5 }, new[] { 2500, 10, 2300, 10 }, new[] { 3000, 15, 2700, 15 }
    };

    private static readonly JsonSerializerOptions jsonOptions = new JsonSerializerOptions
    {
        Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
    };

    private readonly object sync = new object();
    private readonly Dictionary<int, ServerPlayer> players = new Dictionary<int, ServerPlayer>();
    private readonly List<FriendApply> applies = new List<FriendApply>();
    private readonly Dictionary<string, string> cdKeys = new Dictionary<string, string>(StringComparer.Ordinal);
    /// <summary>Activities (AddActivity), as the login answer's "uu" carries them.</summary>
    private readonly List<JsonObject> activities = new List<JsonObject>();
    /// <summary>Pop-up rules (SetPopRule): client version -> rule name -> pop ids, in the order they were set.</summary>
    private readonly Dictionary<string, List<KeyValuePair<string, int[]>>> popRules = new Dictionary<string, List<KeyValuePair<string, int[]>>>(StringComparer.Ordinal);
    /// <summary>Recharge offers on sale (SetChargeOffer): id -> (version, offer as the client reads it).</summary>
    private readonly Dictionary<int, KeyValuePair<int, JsonObject>> chargeOffers = new Dictionary<int, KeyValuePair<int, JsonObject>>();
    /// <summary>Province bag rules (Load), as user.provincerule answers them.</summary>
    private JsonArray provinceRules = new JsonArray();
    /// <summary>The back-home rule list of the login answer ("popUp", e.g. "1,2,4"); null = none sent.</summary>
    private string popUp;
    private int nextPlayerId = 1;
    private int nextApplyId = 1;

    public void SetChargeOffer(int id, int version, int type, string items, string desc1, string desc2, int discount, string startTime, string endTime)
    {
        JsonObject offer = new JsonObject
        {
            ["id"] = id, ["type"] = type, ["items"] = items, ["desc1"] = desc1, ["desc2"] = desc2,
            ["discount"] = discount, ["startTime"] = startTime, ["endTime"] = endTime
        };
        lock (sync)
        {
            chargeOffers[id] = new KeyValuePair<int, JsonObject>(version, offer);
        }
    }

    public void SetPopRule(string version, string rule, int[] popIds)
    {
        lock (sync)
        {
            List<KeyValuePair<string, int[]>> rules;
            if (!popRules.TryGetValue(version, out rules))
            {
                rules = new List<KeyValuePair<string, int[]>>();
                popRules[version] = rules;
            }
            rules.RemoveAll(x => x.Key == rule);
            rules.Add(new KeyValuePair<string, int[]>(rule, (int[])popIds.Clone()));
        }
    }

    public void AddActivity(int id, string name, string desc, int type, string prize, string startDate, string endDate)
    {
        JsonArray ag = new JsonArray();
        foreach (string item in (prize ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
        {
            string[] idAndCount = item.Split(':');
            ag.Add(new JsonObject { ["a"] = idAndCount[0].Trim(), ["b"] = idAndCount[1].Trim() });
        }
        JsonObject activity = new JsonObject
        {
            ["id"] = id, ["n"] = name, ["a"] = "all", ["b"] = startDate + " 00:00:00", ["c"] = endDate + " 23:59:59",
            ["d"] = type, ["e"] = desc, ["ag"] = ag
        };
        lock (sync)
        {
            activities.RemoveAll(x => (int)x["id"] == id);
            activities.Add(activity);
        }
    }

    public void AddCDKey(string code, string prize)
    {
        lock (sync)
        {
            cdKeys[code] = prize;
        }
    }

    /// <summary>
    /// Operator data from a JSON file: {"activities": [{"id","name","desc","type","prize","startDate","endDate"}],
    /// "cdKeys": {"code": "prize"}, "popRules": [{"version","rule","pops"}], "chargeOffers": [{"id","version","type",
    /// "items","desc1","desc2","discount","startTime","endTime"}], "provinceRules": [...], "popUp": "1,2,4"}; each part may be left out.
    /// </summary>
    public void Load(string json)
    {
        JsonObject d = JsonNode.Parse(json).AsObject();
        foreach (JsonNode a in (d["activities"] as JsonArray) ?? new JsonArray())
        {
            AddActivity((int)a["id"], (string)a["name"], (string)a["desc"], (int)a["type"], (string)a["prize"], (string)a["startDate"], (string)a["endDate"]);
        }
        foreach (KeyValuePair<string, JsonNode> code in (d["cdKeys"] as JsonObject) ?? new JsonObject())
        {
            AddCDKey(code.Key, (string)code.Value);
        }
        foreach (JsonNode p in (d["popRules"] as JsonArray) ?? new JsonArray())
        {
            SetPopRule((string)p["version"], (string)p["rule"], p["pops"].AsArray().Select(x => (int)x).ToArray());
        }
        foreach (JsonNode c in (d["chargeOffers"] as JsonArray) ?? new JsonArray())
        {
            SetChargeOffer((int)c["id"], (int)c["version"], (int)c["type"], (string)c["items"], (string)c["desc1"], (string)c["desc2"], (int)c["discount"], (string)c["startTime"], (string)c["endTime"]);
        }
        lock (sync)
        {
            provinceRules = (d["provinceRules"] as JsonArray) ?? new JsonArray();
            popUp = (string)d["popUp"];
        }
    }

    /// <summary>Answers one request: the body to send (encrypted with the device id) and the HTTP status.</summary>
    public string Handle(string endpoint, Dictionary<string, string> form, out int status)
    {
        string deviceField;
        if (!form.TryGetValue("deviceId", out deviceField) || string.IsNullOrEmpty(deviceField))
        {
            status = 400;
            return "deviceId missing";
        }
        Request r = new Request(form, deviceField);
        JsonObject answer;
        lock (sync)
        {
            switch (endpoint)
            {
                case "user.register": answer = register(r); break;
                case "user.login": answer = login(r); break;
                case "user.provincerule": answer = provinceRule(r); break;
                case "user.chargeinfover": answer = chargeInfo(r); break;
                case "user.getVersionData": answer = versionData(r); break;
                case "user.activityscorerank": answer = activityScoreRank(r); break;
                case "user.lotteryDraw": answer = lotteryDraw(r); break;
                case "user.update.info": answer = updateInfo(r); break;
                case "user.update.username": answer = updateName(r); break;
                case "user.update.playerIcon": answer = updateIcon(r); break;
                case "user.update.playerLevel": answer = updateLevel(r); break;
                case "user.update.telphone": answer = updateTelephone(r); break;
                case "user.update.rankReward": answer = rankReward(r); break;
                case "user.getCDKey": answer = cdKey(r); break;
                case "user.buyWare": answer = buyWare(r); break;
                case "friend.apply": answer = friendApply(r); break;
                case "friend.confirm": answer = friendConfirm(r); break;
                case "friend.reject": answer = friendReject(r); break;
                case "friend.delete": answer = friendDelete(r); break;
                case "gift.send": answer = giftSend(r); break;
                case "gift.confirm": answer = giftConfirm(r); break;
                default:
                    status = 404;
                    return "no such endpoint: " + endpoint;
            }
        }
        status = 200;
        return ServerCrypto.Encrypt(answer.ToJsonString(jsonOptions), r.AnswerKey);
    }

    // ---------------------------------------------------------------- requests

    private class Request
    {
        private readonly Dictionary<string, string> form;
        /// <summary>The deviceId field as sent: the key the client encrypted the other fields with.</summary>
        public readonly string FieldKey;
        /// <summary>The device id alone (register and login send "deviceId:channel").</summary>
        public readonly string DeviceId;
        public readonly string Channel;

        public Request(Dictionary<string, string> form, string deviceField)
        {
            this.form = form;
            FieldKey = deviceField;
            int colon = deviceField.LastIndexOf(':');
            DeviceId = colon < 0 ? deviceField : deviceField.Substring(0, colon);
            Channel = colon < 0 ? string.Empty : deviceField.Substring(colon + 1);
        }

        /// <summary>The client decrypts every answer with the bare device id.</summary>
        public string AnswerKey
        {
            get { return DeviceId; }
        }

        /// <summary>A field decrypted with the device key; null when missing or not decryptable.</summary>
        public string Field(string name)
        {
            string v;
            if (!form.TryGetValue(name, out v))
            {
                return null;
            }
            return ServerCrypto.Decrypt(v, FieldKey);
        }

        public string PlainField(string name)
        {
            string v;
            return form.TryGetValue(name, out v) ? v : null;
        }
    }

    private static JsonObject ok(JsonNode body)
    {
        JsonObject o = new JsonObject();
        o["f"] = "true";
        if (body != null)
        {
            o["b"] = body;
        }
        return o;
    }

    /// <summary>The JSON object a form field holds, or null when the field is missing or not a JSON object.</summary>
    private static JsonObject parseObject(string json)
    {
        if (json == null)
        {
            return null;
        }
        try
        {
            return JsonNode.Parse(json) as JsonObject;
        }
        catch (JsonException)
        {
            return null;
        }
    }

    private static JsonObject fail(string code = null)
    {
        JsonObject o = new JsonObject();
        o["f"] = "false";
        if (code != null)
        {
            o["b"] = code;
        }
        return o;
    }

    private static bool tryId(string text, out int id)
    {
        return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out id);
    }

    private ServerPlayer find(string idText)
    {
        int id;
        ServerPlayer p;
        if (tryId(idText, out id) && players.TryGetValue(id, out p))
        {
            return p;
        }
        return null;
    }

    /// <summary>The player named by the encrypted userId field, if it belongs to the device that sent it.</summary>
    private ServerPlayer caller(Request r, string field = "userId")
    {
        ServerPlayer p = find(r.Field(field));
        if (p == null || p.DeviceId != r.DeviceId)
        {
            return null;
        }
        return p;
    }

    private ServerPlayer newPlayer(int id, Request r, string accountType)
    {
        ServerPlayer p = new ServerPlayer();
        p.Id = id;
        p.DeviceId = r.DeviceId;
        p.Channel = r.Channel;
        p.AccountType = accountType ?? string.Empty;
        p.RegistDate = GameServer.Now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        players[id] = p;
        if (id >= nextPlayerId)
        {
            nextPlayerId = id + 1;
        }
        return p;
    }

    // ---------------------------------------------------------------- account

    /// <summary>user.register: deviceId = "device:channel", accountType. Creates a player and answers it.</summary>
    private JsonObject register(Request r)
    {
        string accountType = r.Field("accountType");
        if (accountType == null)
        {
            return fail();
        }
        return ok(selfJson(newPlayer(nextPlayerId, r, accountType)));
    }

    /// <summary>
    /// user.login: deviceId = "device:channel", userId. Answers the player with that id on that device. A device
    /// whose account this server does not hold (it keeps players only in memory) gets it back under the same id.
    /// </summary>
    private JsonObject login(Request r)
    {
        string idText = r.Field("userId");
        int id;
        if (!tryId(idText, out id))
        {
            return fail();
        }
        ServerPlayer p;
        if (players.TryGetValue(id, out p))
        {
            if (p.DeviceId != r.DeviceId)
            {
                return fail();
            }
        }
        else
        {
            p = newPlayer(id, r, "101");
        }
        p.Channel = r.Channel;
        return ok(selfJson(p));
    }

    // ---------------------------------------------------------------- operator data (none preset but what Load gives)

    /// <summary>
    /// user.provincerule: the bag rules of the player's province (Load; none unless loaded), as the client's
    /// RulesAndroid.GenerateRule reads them: {"id","name","desc","provinceName","startTime","endTime","showTimeType",
    /// "timeInterval","type" (1 bag buttons, 2 pop-up),"giftId" ("bagId:weight,..."),"showUI" (view ids),"showUIRate"}.
    /// </summary>
    private JsonObject provinceRule(Request r)
    {
        if (caller(r) == null)
        {
            return fail();
        }
        return ok(provinceRules.DeepClone());
    }

    /// <summary>
    /// user.chargeinfover: chargeVer = "id,version;..." of the offers the client holds; the answer lists the offers on sale
    /// (SetChargeOffer) in a newer version than the client's.
    /// </summary>
    private JsonObject chargeInfo(Request r)
    {
        if (caller(r) == null)
        {
            return fail();
        }
        string versions = r.Field("chargeVer");
        if (versions == null)
        {
            return fail();
        }
        JsonArray newer = new JsonArray();
        foreach (string entry in versions.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
        {
            string[] idAndVersion = entry.Split(',');
            int id, version;
            if (idAndVersion.Length != 2 || !tryId(idAndVersion[0], out id) || !tryId(idAndVersion[1], out version))
            {
                return fail();
            }
            KeyValuePair<int, JsonObject> offer;
            if (chargeOffers.TryGetValue(id, out offer) && offer.Key > version)
            {
                newer.Add(offer.Value.DeepClone());
            }
        }
        return ok(newer);
    }

    /// <summary>
    /// user.getVersionData: ver = the client version; the pop-up rules set for that version (SetPopRule; none unless set),
    /// as the client's PopRulesManager reads them: [{"rule": "entergame_everytime", "pops": [4001020, ...]}, ...].
    /// </summary>
    private JsonObject versionData(Request r)
    {
        string version = r.Field("ver");
        if (version == null)
        {
            return fail();
        }
        JsonArray list = new JsonArray();
        List<KeyValuePair<string, int[]>> rules;
        if (popRules.TryGetValue(version, out rules))
        {
            foreach (KeyValuePair<string, int[]> rule in rules)
            {
                JsonArray pops = new JsonArray();
                foreach (int id in rule.Value)
                {
                    pops.Add(id);
                }
                list.Add(new JsonObject { ["rule"] = rule.Key, ["pops"] = pops });
            }
        }
        return ok(list);
    }

    /// <summary>
    /// user.activityscorerank: the nationwide rank ("全国最强"): every player by the week's best score, at most
    /// RankListSize, as the client's ExtraDKSocialPlayer reads it. A leaderboard is public, so any device may ask
    /// (a first start asks before it knows its user id); only the asker's own entry carries its device id.
    /// </summary>
    private JsonObject activityScoreRank(Request r)
    {
        ServerPlayer me = caller(r);
        List<ServerPlayer> ranked = players.Values.OrderByDescending(x => x.WeekScore).ThenBy(x => x.Id).Take(RankListSize).ToList();
        JsonArray list = new JsonArray();
        for (int i = 0; i < ranked.Count; i++)
        {
            ServerPlayer p = ranked[i];
            JsonObject o = new JsonObject();
            o["avatarName"] = p.Clothes ?? string.Empty;
            o["deviceId"] = p == me ? p.DeviceId : string.Empty;
            o["iconName"] = iconOf(p);
            o["id"] = p.Id;
            o["level"] = Math.Max(1, p.Level);
            o["name"] = p.Name;
            o["rankIndex"] = i + 1;
            o["rankValue"] = p.WeekScore;
            list.Add(o);
        }
        return ok(list);
    }

    /// <summary>user.lotteryDraw: item = the prize the wheel stopped on; recorded for the player.</summary>
    private JsonObject lotteryDraw(Request r)
    {
        ServerPlayer p = caller(r);
        string item = r.Field("item");
        int itemId;
        if (p == null || !tryId(item, out itemId))
        {
            return fail();
        }
        p.LotteryDraws.Add(item);
        return ok(null);
    }

    // ---------------------------------------------------------------- uploads

    /// <summary>user.update.info: data = {"id","ws","a","q"[,"accoutType"]}: the week score, name and clothes.</summary>
    private JsonObject updateInfo(Request r)
    {
        JsonObject o = parseObject(r.Field("data"));
        if (o == null)
        {
            return fail();
        }
        ServerPlayer p = find(text(o, "id"));
        if (p == null || p.DeviceId != r.DeviceId)
        {
            return fail();
        }
        int score;
        if (tryId(text(o, "ws"), out score))
        {
            p.WeekScore = Math.Max(p.WeekScore, score);
            p.HistoryScore = Math.Max(p.HistoryScore, p.WeekScore);
        }
        string name = text(o, "a");
        if (!string.IsNullOrEmpty(name))
        {
            p.Name = name;
        }
        string clothes = text(o, "q");
        if (!string.IsNullOrEmpty(clothes))
        {
            p.Clothes = clothes;
        }
        return ok(null);
    }

    private static string text(JsonObject o, string key)
    {
        JsonNode n = o[key];
        if (n == null)
        {
            return null;
        }
        JsonValue v = n as JsonValue;
        if (v != null)
        {
            string s;
            if (v.TryGetValue(out s))
            {
                return s;
            }
        }
        return n.ToJsonString();
    }

    /// <summary>user.update.username: userName.</summary>
    private JsonObject updateName(Request r)
    {
        ServerPlayer p = caller(r);
        string name = r.Field("userName");
        if (p == null || string.IsNullOrEmpty(name))
        {
            return fail();
        }
        p.Name = name;
        return ok(null);
    }

    /// <summary>user.update.playerIcon: icon.</summary>
    private JsonObject updateIcon(Request r)
    {
        ServerPlayer p = caller(r);
        string icon = r.Field("icon");
        if (p == null || string.IsNullOrEmpty(icon))
        {
            return fail();
        }
        p.Icon = icon;
        return ok(null);
    }

    /// <summary>user.update.playerLevel: level.</summary>
    private JsonObject updateLevel(Request r)
    {
        ServerPlayer p = caller(r);
        int level;
        if (p == null || !tryId(r.Field("level"), out level) || level < 1)
        {
            return fail();
        }
        p.Level = level;
        return ok(null);
    }

    /// <summary>user.update.telphone: telphone.</summary>
    private JsonObject updateTelephone(Request r)
    {
        ServerPlayer p = caller(r);
        string tel = r.Field("telphone");
        long digits;
        if (p == null || string.IsNullOrEmpty(tel) || !long.TryParse(tel, NumberStyles.None, CultureInfo.InvariantCulture, out digits))
        {
            return fail();
        }
        p.Telephone = tel;
        return ok(null);
    }

    /// <summary>
    /// user.update.rankReward: the player takes the award of its place in its group ("rl"), once a week; refused
    /// when the player has no award (no score this week, or placed below the awarded places) or took it already.
    /// </summary>
    private JsonObject rankReward(Request r)
    {
        ServerPlayer p = caller(r);
        if (p == null || p.RankRewardWeek == thisWeek())
        {
            return fail();
        }
        int[] award = awardOf(p);
        if (award[0] <= 0 && award[1] <= 0)
        {
            return fail();
        }
        p.RankRewardWeek = thisWeek();
        return ok(null);
    }

    /// <summary>
    /// user.getCDKey: CDKey (plain), activity_platform. Answers the prize "itemId:count,..." of a known code,
    /// else a failure code: "" unknown code, "5001" already taken by this player.
    /// </summary>
    private JsonObject cdKey(Request r)
    {
        ServerPlayer p = caller(r);
        string code = r.PlainField("CDKey");
        if (p == null || string.IsNullOrEmpty(code))
        {
            return fail(string.Empty);
        }
        string prize;
        if (!cdKeys.TryGetValue(code, out prize))
        {
            return fail(string.Empty);
        }
        if (!p.UsedCDKeys.Add(code))
        {
            return fail("5001");
        }
        return ok(prize);
    }

    /// <summary>user.buyWare: buyRecord = {"userId","buyItem","platform","price"}; recorded for the player.</summary>
    private JsonObject buyWare(Request r)
    {
        string record = r.Field("buyRecord");
        JsonObject o = parseObject(record);
        ServerPlayer p = o == null ? null : find(text(o, "userId"));
        if (p == null || p.DeviceId != r.DeviceId)
        {
            return fail();
        }
        p.BuyRecords.Add(record);
        return ok(null);
    }

    // ---------------------------------------------------------------- friends and gifts

    /// <summary>friend.apply: userId, friendId. Files a friend request with the other player.</summary>
    private JsonObject friendApply(Request r)
    {
        ServerPlayer me = caller(r);
        ServerPlayer other = find(r.Field("friendId"));
        if (me == null || other == null || other == me || me.Friends.Contains(other.Id))
        {
            return fail();
        }
        if (!applies.Any(a => a.From == me.Id && a.To == other.Id))
        {
            FriendApply apply = new FriendApply();
            apply.TableId = nextApplyId++;
            apply.From = me.Id;
            apply.To = other.Id;
            applies.Add(apply);
        }
        return ok(null);
    }

    /// <summary>friend.confirm: id = {"tableId","userid","applyUserid"} (or the bare table id).</summary>
    private JsonObject friendConfirm(Request r)
    {
        string data = r.Field("id");
        if (data == null)
        {
            return fail();
        }
        string tableText = data;
        string userText = null;
        if (data.TrimStart().StartsWith("{", StringComparison.Ordinal))
        {
            JsonObject o = parseObject(data);
            if (o == null)
            {
                return fail();
            }
            tableText = text(o, "tableId");
            userText = text(o, "userid");
        }
        FriendApply apply = findApply(tableText);
        if (apply == null)
        {
            return fail();
        }
        ServerPlayer me = players[apply.To];
        if (me.DeviceId != r.DeviceId || (userText != null && userText != me.Id.ToString(CultureInfo.InvariantCulture)))
        {
            return fail();
        }
        applies.Remove(apply);
        ServerPlayer from;
        if (!players.TryGetValue(apply.From, out from))
        {
            return fail();
        }
        me.Friends.Add(from.Id);
        from.Friends.Add(me.Id);
        applies.RemoveAll(a => a.From == me.Id && a.To == from.Id);
        return ok(null);
    }

    /// <summary>friend.reject: id = the table id of the request.</summary>
    private JsonObject friendReject(Request r)
    {
        FriendApply apply = findApply(r.Field("id"));
        if (apply == null || players[apply.To].DeviceId != r.DeviceId)
        {
            return fail();
        }
        applies.Remove(apply);
        return ok(null);
    }

    private FriendApply findApply(string tableText)
    {
        int tableId;
        if (!tryId(tableText, out tableId))
        {
            return null;
        }
        return applies.FirstOrDefault(a => a.TableId == tableId);
    }

    /// <summary>friend.delete: userId, friendId.</summary>
    private JsonObject friendDelete(Request r)
    {
        ServerPlayer me = caller(r);
        ServerPlayer other = find(r.Field("friendId"));
        if (me == null || other == null || !me.Friends.Contains(other.Id))
        {
            return fail();
        }
        me.Friends.Remove(other.Id);
        other.Friends.Remove(me.Id);
        me.GiftsFrom.Remove(other.Id);
        other.GiftsFrom.Remove(me.Id);
        return ok(null);
    }

    /// <summary>gift.send: useridFrom, useridTo, giftid. The friend finds it at its next login ("gf", "gi").</summary>
    private JsonObject giftSend(Request r)
    {
        ServerPlayer me = caller(r, "useridFrom");
        ServerPlayer other = find(r.Field("useridTo"));
        string giftId = r.Field("giftid");
        int n;
        if (me == null || other == null || !me.Friends.Contains(other.Id) || !tryId(giftId, out n))
        {
            return fail();
        }
        refreshGifts(me);
        int left;
        if (!me.GiftStock.TryGetValue(n, out left) || left <= 0)
        {
            return fail();
        }
        me.GiftStock[n] = left - 1;
        other.GiftsFrom[me.Id] = giftId;
        return ok(null);
    }

    /// <summary>gift.confirm: giftId = {"userid_from","userid_to"}: the receiver takes the gift a friend sent.</summary>
    private JsonObject giftConfirm(Request r)
    {
        JsonObject o = parseObject(r.Field("giftId"));
        ServerPlayer from = o == null ? null : find(text(o, "userid_from"));
        ServerPlayer to = o == null ? null : find(text(o, "userid_to"));
        if (from == null || to == null || to.DeviceId != r.DeviceId || !to.GiftsFrom.Remove(from.Id))
        {
            return fail();
        }
        return ok(null);
    }

    // ---------------------------------------------------------------- answers

    /// <summary>A player as the client's DKSocialPlayer.Parase reads it.</summary>
    private JsonObject playerJson(ServerPlayer p)
    {
        JsonObject o = new JsonObject();
        o["id"] = p.Id;
        o["a"] = p.Name;
        o["e"] = p.AccountType;
        o["rt"] = p.RegistDate;
        o["ws"] = p.WeekScore;
        o["hs"] = p.HistoryScore;
        o["n"] = p.Group;
        o["hr"] = GroupCount - p.Group; // index of the best group reached, counted from the top
        o["ui"] = iconOf(p);
        if (p.Clothes != null)
        {
            o["q"] = p.Clothes;
        }
        if (p.Level > 0)
        {
            o["j"] = p.Level;
        }
        return o;
    }

    /// <summary>The logged-in player with its rank lists ("pn"), friends ("w") and friend requests ("rf").</summary>
    private JsonObject selfJson(ServerPlayer p)
    {
        JsonObject o = playerJson(p);
        o["dd"] = GameServer.Now.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture);
        if (popUp != null)
        {
            o["popUp"] = popUp;
        }
        if (activities.Count > 0)
        {
            JsonArray uu = new JsonArray();
            foreach (JsonObject activity in activities)
            {
                uu.Add(activity.DeepClone());
            }
            o["uu"] = uu;
        }

        JsonObject pn = new JsonObject();
        pn["s"] = p.WeekScore;
        pn["f"] = p.RankRewardWeek == thisWeek() ? 1 : 0;
        // the client reads "rl" back to front: gems first here, so that its first entry is the stars
        int[] award = awardOf(p);
        JsonArray rl = new JsonArray();
        rl.Add(rewardJson(GemsId, award[1]));
        rl.Add(rewardJson(StarsId, award[0]));
        pn["rl"] = rl;
        pn["gl"] = rankArray(players.Values.Where(x => x.Group == p.Group), p);
        pn["gff"] = rankArray(players.Values.Where(x => x.Group == GroupCount), null);
        pn["rankList"] = new JsonArray();
        o["pn"] = pn;

        JsonArray w = new JsonArray();
        foreach (int friendId in p.Friends.OrderBy(x => x))
        {
            ServerPlayer f;
            if (!players.TryGetValue(friendId, out f))
            {
                continue;
            }
            JsonObject fo = playerJson(f);
            string giftId;
            if (p.GiftsFrom.TryGetValue(f.Id, out giftId))
            {
                fo["gf"] = 1;
                fo["gi"] = giftId;
            }
            else
            {
                fo["gf"] = 0;
            }
            w.Add(fo);
        }
        o["w"] = w;

        JsonArray rf = new JsonArray();
        foreach (FriendApply a in applies.Where(x => x.To == p.Id))
        {
            ServerPlayer from;
            if (!players.TryGetValue(a.From, out from))
            {
                continue;
            }
            JsonObject ao = playerJson(from);
            ao["id"] = a.TableId;
            ao["userId"] = from.Id;
            ao["applyUserGroup"] = from.Group.ToString(CultureInfo.InvariantCulture);
            rf.Add(ao);
        }
        o["rf"] = rf;

        refreshGifts(p);
        JsonArray fgl = new JsonArray();
        foreach (KeyValuePair<int, int> gift in p.GiftStock.OrderBy(x => x.Key))
        {
            JsonObject g = new JsonObject();
            g["giftId"] = gift.Key;
            g["giftNum"] = gift.Value;
            fgl.Add(g);
        }
        o["fgl"] = fgl;
        return o;
    }

    /// <summary>The players with the best week scores (at most RankListSize), always holding mustHold if given.</summary>
    private JsonArray rankArray(IEnumerable<ServerPlayer> candidates, ServerPlayer mustHold)
    {
        List<ServerPlayer> ranked = candidates.OrderByDescending(x => x.WeekScore).ThenBy(x => x.Id).Take(RankListSize).ToList();
        if (mustHold != null && !ranked.Contains(mustHold))
        {
            if (ranked.Count == RankListSize)
            {
                ranked.RemoveAt(ranked.Count - 1);
            }
            ranked.Add(mustHold);
        }
        JsonArray a = new JsonArray();
        foreach (ServerPlayer x in ranked)
        {
            a.Add(playerJson(x));
        }
        return a;
    }

    /// <summary>Head image of a player: what it uploaded, else the client's default head (10 = HeadImage_XYY).</summary>
    private static string iconOf(ServerPlayer p)
    {
        return p.Icon ?? "10";
    }

    private static JsonObject rewardJson(string itemId, int count)
    {
        JsonObject o = new JsonObject();
        o["a"] = itemId;
        o["b"] = count;
        return o;
    }

    private static string thisWeek()
    {
        DateTime now = GameServer.Now;
        return ISOWeek.GetYear(now).ToString(CultureInfo.InvariantCulture) + "-W" + ISOWeek.GetWeekOfYear(now).ToString("00", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The week's award {stars, gems} of the player's place in its group: the table the client shows for the group
    /// (ScrollRankView.getAwardConfigByGroup): places 1-10 and 11-30 of groups 1-12, places 1-50 of the top group.
    /// A player with no score this week has no place.
    /// </summary>
    private int[] awardOf(ServerPlayer p)
    {
        if (p.WeekScore <= 0)
        {
            return new int[2];
        }
        int place = players.Values.Where(x => x.Group == p.Group).OrderByDescending(x => x.WeekScore).ThenBy(x => x.Id).ToList().IndexOf(p) + 1;
        if (p.Group == GroupCount)
        {
            if (place <= 10) return new[] { 5000, 25 };
            if (place <= 20) return new[] { 4500, 20 };
            if (place <= 30) return new[] { 4000, 20 };
            if (place <= 50) return new[] { 3500, 20 };
            return new int[2];
        }
        if (p.Group < 1 || p.Group > GroupAwards.Length || place > 30)
        {
            return new int[2];
        }
        int[] row = GroupAwards[p.Group - 1];
        return place <= 10 ? new[] { row[0], row[1] } : new[] { row[2], row[3] };
    }

    /// <summary>
    /// Friend gifts ("fgl"): each day the server hands every player one of each gift it may send to friends
    /// (the five run items 3000003-3000007).
    /// </summary>
    private static void refreshGifts(ServerPlayer p)
    {
        string today = GameServer.Now.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture);
        if (p.GiftDay == today)
        {
            return;
        }
        p.GiftDay = today;
        for (int id = 3000003; id <= 3000007; id++)
        {
            p.GiftStock[id] = 1;
        }
    }
}
