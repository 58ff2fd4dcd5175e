// Stand-in of the game's HTTP server: a small HTTP/1.1 server on 127.0.0.1 that answers the
// form POSTs of WwwRequest (also as proxy requests with an absolute URI, which is how the client
// reaches it through http_proxy). Each service/action answers ret 0 and the fields that the
// client's response handler reads, taken from the request's params and a PlayerRecord.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Serves the game's form POSTs over HTTP on the loopback address and answers each with JSON built
/// from one shared PlayerRecord. Start binds the listener and reads back the bound port into Port
/// (so port 0 gets a free one); AcceptLoop then runs Serve for each connection on the thread pool.
/// Serve parses the request line, the headers and a Content-Length body, and merges query-string
/// fields over the body's form fields. Answer then picks a handler by "service/action" and runs it
/// under a lock on Player, so handlers on different connections never change the record at once.
/// Each handler reads its arguments through Params, from the "params" JSON object keyed "0", "1",
/// …, and fills the reply on top of ret 0; a handler may overwrite ret, as ReceiveEmailPrize does.
/// InitService/loginGame is answered with ret 102 and runs no handler when the form's Sid differs
/// from Player.SessionKey, which SnsService/login sets. Stop closes the listener, which ends
/// AcceptLoop, and then closes every open connection.
/// </summary>
public class GameServer
{
    private delegate void Handler(Params p, Dictionary<string, object> reply);

    private static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    // Coin packs as BuyCoinRespone applies them: pack index -> coins, diamonds.
    private static readonly int[][] CoinPacks = { new[] { 1000, 10 }, new[] { 6000, 50 }, new[] { 12000, 100 }, new[] { 18000, 150 } };
    // Daily login coins, as PlayerSetting.m_rewardCoins.
    private static readonly int[] LoginPrizes = { 500, 800, 1200, 1800, 2500, 3500, 5000 };
    private static readonly int[] EggPets = { 3001001, 3001002, 3001003, 3001004, 3001005 };
    private const int CreamPerPack = 100;
    // Diamond packs sold for money: goods ID -> diamonds (the GoodsNum of the client's shop rows).
    private static readonly Dictionary<int, int> DiamondPacks = new Dictionary<int, int> { { 5001201, 60 } };
    private const int CreamForOwnedPet = 20;

    private readonly int m_port;
    private TcpListener m_listener;
    private readonly List<TcpClient> m_clients = new List<TcpClient>();
    private readonly Dictionary<string, Handler> m_handlers;

    public PlayerRecord Player = new PlayerRecord();

    /// <summary>The client version that checkVersion accepts.</summary>
    public string CurrentVersion = "1.0";

    /// <summary>The notice text that the login and getNoticeInfo send.</summary>
    public string Notice = "欢迎来到游戏";

    public int Port { get; private set; }

    public GameServer(int port)
    {
        m_port = port;
        m_handlers = new Dictionary<string, Handler>
        {
            { "InitService/checkVersion", (p, r) => { if (p.Str(0) != CurrentVersion) { r["ret"] = 115; } } },
            { "InitService/loginGame", LoginGame },
            { "InitService/getNoticeInfo", (p, r) => r["notice_info"] = Notice },
            { "InitService/serverTime", (p, r) => { } },

            { "SnsService/login", SnsLogin },
            { "SnsService/getFriendList", GetFriendList },
            { "SnsService/getWorldRank", (p, r) => { } },
            { "SnsService/submitScore", (p, r) => Player.BestScore = Math.Max(Player.BestScore, p.Int(0)) },

            { "UserService/keepLive", (p, r) => { } },
            { "UserService/getMap", GetMap },
            { "UserService/playGame", PlayGame },
            { "UserService/gameOver", GameOver },
            { "UserService/usePet", (p, r) => Player.PetInUse = p.Int(0) },
            { "UserService/newGuideEnd", (p, r) => Player.GuideDone = true },
            { "UserService/upgradeProperty", (p, r) => Player.Skills[p.Int(0)] = p.Int(1) },
            { "UserService/buyAndUseItem", BuyAndUseItem },
            { "UserService/buyAvatar", (p, r) => AddAvatar(p.Int(0)) },
            { "UserService/buyCoin", BuyCoin },
            { "UserService/buyDiamond", BuyDiamond },
            { "UserService/buyItem", BuyItem },
            { "UserService/exchangeAvatar", (p, r) => AddAvatar(p.Int(0)) },
            { "UserService/chargeStar", (p, r) => Player.Energy = Player.MaxEnergy },
            { "UserService/checkOrder", (p, r) => { } },
            { "UserService/useAvatar", (p, r) => Player.AvatarInUse = p.Int(0) },
            { "UserService/buyAndUpgradeProperty", (p, r) => Player.Skills[p.Int(0)] = Level(Player.Skills, p.Int(0)) + 1 },
            { "UserService/getEmails", GetEmails },
            { "UserService/getLoginPrize", (p, r) => { Player.Coins += LoginPrizes[Math.Min(Math.Max(Player.JoinTimes, 1), 7) - 1]; Player.LoginPrizeTaken = true; } },
            { "UserService/getYJTask", (p, r) => ChallengeFields(r) },
            { "UserService/getYJTaskPrize", GetChallengePrize },
            { "UserService/updatePet", (p, r) => Player.Pets[p.Int(0)] = Level(Player.Pets, p.Int(0)) + 1 },
            { "UserService/buyCream", BuyCream },
            { "UserService/regain", (p, r) => Player.RescueLeftTimes = Math.Max(0, Player.RescueLeftTimes - 1) },
            { "UserService/finishAchieve", (p, r) => Player.Achievements[p.Int(0)] = 1 },
            { "UserService/finishTask", (p, r) => Player.Tasks[p.Int(0)] = 1 },
            { "UserService/getAchievePrize", (p, r) => Player.Achievements[p.Int(0)] = 2 },
            { "UserService/delUnfinishedTask", (p, r) => Player.Tasks.Remove(p.Int(0)) },
            { "UserService/clearMsg", (p, r) => Player.Messages.Clear() },
            { "UserService/sendMsg", SendMsg },
            { "UserService/loadMsg", LoadMsg },
            { "UserService/sendLife", (p, r) => SendLife(p.Str(0)) },
            { "UserService/loadSender", (p, r) => { } },
            { "UserService/loadReciver", (p, r) => r["list"] = Player.Friends.Where(f => f.SentLifeToMe).Select(f => f.Id).ToList() },
            { "UserService/sendLife2", (p, r) => SendLife(p.Str(0)) },
            { "UserService/receiveEmailPrize", ReceiveEmailPrize },
        };
    }

    public static void Main(string[] args)
    {
        GameServer server = new GameServer(args.Length > 0 ? int.Parse(args[0]) : 8080);
        server.Start();
        Console.WriteLine("game server listening on 127.0.0.1:" + server.Port);
        Thread.Sleep(Timeout.Infinite);
    }

    public void Start()
    {
        m_listener = new TcpListener(IPAddress.Loopback, m_port);
        m_listener.Start();
        Port = ((IPEndPoint)m_listener.LocalEndpoint).Port;
        Task.Run(AcceptLoop);
    }

    public void Stop()
    {
        m_listener.Stop();
        lock (m_clients)
        {
            foreach (TcpClient client in m_clients)
            {
                client.Close();
            }
            m_clients.Clear();
        }
    }

    #region HTTP

    private async Task AcceptLoop()
    {
        while (true)
        {
            TcpClient client;
            try
            {
                client = await m_listener.AcceptTcpClientAsync();
            }
            catch (Exception)
            {
                return;
            }
            lock (m_clients)
            {
                m_clients.Add(client);
            }
            _ = Task.Run(() => Serve(client));
        }
    }

    /// <summary>
    /// Answers the requests of one connection (kept alive) until the client closes it.
    /// </summary>
    private void Serve(TcpClient client)
    {
        try
        {
            using (client)
            {
                Stream stream = client.GetStream();
                while (true)
                {
                    string requestLine = ReadLine(stream);
                    if (string.IsNullOrEmpty(requestLine))
                    {
                        return;
                    }
                    Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    string line;
                    while (!string.IsNullOrEmpty(line = ReadLine(stream)))
                    {
                        int colon = line.IndexOf(':');
                        if (colon > 0)
                        {
                            headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                        }
                    }
                    string length;
                    // In this server a request body is read only by its Content-Length header, and
                    // none is read when that header is absent; a body sent with Transfer-Encoding:
                    // chunked is not decoded, unlike HTTP/1.1 servers, which must accept chunked
                    // request bodies.
                    byte[] body = new byte[headers.TryGetValue("Content-Length", out length) ? int.Parse(length) : 0];
                    stream.ReadExactly(body, 0, body.Length);

                    // "POST http://api.game.example/index.php HTTP/1.1" or "POST /index.php HTTP/1.1".
                    string[] parts = requestLine.Split(' ');
                    string target = parts.Length > 1 ? parts[1] : "/";
                    int query = target.IndexOf('?');
                    Dictionary<string, string> form = ParseForm(Encoding.UTF8.GetString(body));
                    if (query >= 0)
                    {
                        foreach (KeyValuePair<string, string> pair in ParseForm(target.Substring(query + 1)))
                        {
                            form[pair.Key] = pair.Value;
                        }
                    }

                    int status = 200;
                    string answer;
                    if (form.ContainsKey("service"))
                    {
                        answer = Answer(form);
                    }
                    else
                    {
                        status = 404;
                        answer = "not found";
                        Console.WriteLine("[server] " + parts[0] + " " + target + " -> 404");
                    }
                    byte[] payload = Encoding.UTF8.GetBytes(answer);
                    // In this server only two statuses are ever sent: 404 when the form has no
                    // service field, and 200 otherwise, even for an unknown service/action, which
                    // is reported as ret 1 inside the JSON. A general HTTP/1.1 server answers
                    // other methods, malformed requests and failures with their own status codes.
                    string head = "HTTP/1.1 " + status + (status == 200 ? " OK" : " Not Found") + "\r\n"
                        + "Content-Type: " + (status == 200 ? "application/json" : "text/plain") + "; charset=utf-8\r\n"
                        + "Content-Length: " + payload.Length + "\r\n\r\n";
                    byte[] headBytes = Encoding.ASCII.GetBytes(head);
                    stream.Write(headBytes, 0, headBytes.Length);
                    stream.Write(payload, 0, payload.Length);
                    stream.Flush();

                    string connection;
                    // In this server a connection stays open after each answer unless the request
                    // sent Connection: close, whatever HTTP version the request line gives;
                    // HTTP/1.0 instead closes after each answer unless the client asks for
                    // keep-alive.
                    if (headers.TryGetValue("Connection", out connection) && connection.Equals("close", StringComparison.OrdinalIgnoreCase))
                    {
                        return;
                    }
                }
            }
        }
        catch (IOException)
        {
        }
        catch (ObjectDisposedException)
        {
        }
        finally
        {
            lock (m_clients)
            {
                m_clients.Remove(client);
            }
        }
    }

    private static string ReadLine(Stream stream)
    {
        List<byte> bytes = new List<byte>();
        int b;
        while ((b = stream.ReadByte()) != -1 && b != '\n')
        {
            if (b != '\r')
            {
                bytes.Add((byte)b);
            }
        }
        if (b == -1 && bytes.Count == 0)
        {
            return null;
        }
        return Encoding.ASCII.GetString(bytes.ToArray());
    }

    private static Dictionary<string, string> ParseForm(string text)
    {
        Dictionary<string, string> form = new Dictionary<string, string>();
        foreach (string pair in text.Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            int eq = pair.IndexOf('=');
            string key = eq < 0 ? pair : pair.Substring(0, eq);
            string value = eq < 0 ? string.Empty : pair.Substring(eq + 1);
            form[Unescape(key)] = Unescape(value);
        }
        return form;
    }

    private static string Unescape(string text)
    {
        return Uri.UnescapeDataString(text.Replace('+', ' '));
    }

    #endregion

    /// <summary>
    /// Runs the handler of the form's service/action and returns the JSON reply.
    /// </summary>
    private string Answer(Dictionary<string, string> form)
    {
        string service = form["service"];
        string action;
        string paramsJson;
        form.TryGetValue("action", out action);
        form.TryGetValue("params", out paramsJson);
        string name = service + "/" + action;

        Dictionary<string, object> reply = new Dictionary<string, object>();
        Handler handler;
        string sid;
        form.TryGetValue("Sid", out sid);
        if (name == "InitService/loginGame" && sid != Player.SessionKey)
        {
            reply["ret"] = 102;
            reply["msg"] = "session expired";
        }
        else if (m_handlers.TryGetValue(name, out handler))
        {
            reply["ret"] = 0;
            lock (Player)
            {
                handler(new Params(paramsJson), reply);
            }
        }
        else
        {
            reply["ret"] = 1;
            reply["msg"] = "unknown service/action " + name;
        }

        string json = JsonSerializer.Serialize(reply, JsonOptions);
        string shortJson = json.Length > 160 ? json.Substring(0, 160) + "…" : json;
        Console.WriteLine("[server] " + name + " params=" + paramsJson + " -> ret " + reply["ret"] + " " + shortJson);
        return json;
    }

    #region Handlers

    /// <summary>
    /// Read by InitService.LoginRespone, UpdateAchiCommand, UpdatePkgCommand, UpdateTaskCommand and
    /// PackageModel.InitData.
    /// </summary>
    private void LoginGame(Params p, Dictionary<string, object> r)
    {
        int now = Now();
        r["user"] = new Dictionary<string, object>
        {
            { "id", Player.Id },
            { "coin", Player.Coins },
            { "diamond", Player.Diamonds },
            { "cream", Player.Cream },
            { "exp", Player.Exp },
            { "score", Player.BestScore },
            { "max_level", Player.MaxLevel },
            { "getCoins", Player.CollectedCoins },
            { "feverTimes", Player.FeverTimes },
            { "clear", Player.ClearTimes },
        };
        r["achieve"] = Player.Achievements.ToDictionary(e => e.Key.ToString(), e => e.Value);
        r["task"] = Player.Tasks.ToDictionary(e => e.Key.ToString(), e => e.Value);
        r["pets"] = Player.Pets.ToDictionary(e => e.Key.ToString(), e => new Dictionary<string, object>
        {
            { "lvAndUse", new[] { e.Value.ToString(), e.Key == Player.PetInUse ? "1" : "0" } },
        });
        r["boost"] = Player.Boosts.ToDictionary(e => e.Key.ToString(), e => e.Value);
        r["avatar"] = Player.Avatars.ToDictionary(id => id.ToString(), id => id == Player.AvatarInUse ? 1 : 0);
        r["player"] = new Dictionary<string, object>
        {
            { "rescueleftTimes", Player.RescueLeftTimes },
            { "getLuckyToday", Player.LuckyCoinsToday },
        };
        r["jointimes"] = Player.JoinTimes;
        r["newGuide"] = Player.GuideDone ? 0 : 1;
        r["loginPrize"] = Player.LoginPrizeTaken ? 0 : 1;
        r["letter"] = Player.Mails.Count;
        r["letterSocial"] = Player.Messages.Count;
        r["lucky"] = Player.LuckyCoinsToday;
        r["luckyTimes"] = 0;
        r["server_time"] = now;
        r["score_flush"] = NextMonday(now);
        r["email_num"] = Player.Mails.Count;
        r["notice_info"] = Notice;
    }

    /// <summary>SNSService.LoginGateServerRespone: user.sns_uid and sns_session_key.</summary>
    private void SnsLogin(Params p, Dictionary<string, object> r)
    {
        Player.SnsUid = p.Str(0) == string.Empty ? Player.Id.ToString() : p.Str(0);
        Player.SessionKey = Guid.NewGuid().ToString("N");
        r["user"] = new Dictionary<string, object> { { "sns_uid", Player.SnsUid } };
        r["sns_session_key"] = Player.SessionKey;
    }

    /// <summary>
    /// UpdateFrdListCommand: friends, with the values FriendData holds (no picture URL: no other host).
    /// </summary>
    private void GetFriendList(Params p, Dictionary<string, object> r)
    {
        // The rank list holds the player too, as the rank screen marks the player's own row.
        Friend self = new Friend
        {
            Id = Player.Id.ToString(), SnsId = Player.SnsUid, Name = Player.Nickname, AvatarId = Player.AvatarInUse,
            Score = Player.BestScore, MaxLevel = Player.MaxLevel, PetId = Player.PetInUse,
            PetLevel = Player.Pets.ContainsKey(Player.PetInUse) ? Player.Pets[Player.PetInUse] : 0, Exp = Player.Exp,
        };
        r["friends"] = Player.Friends.Concat(new[] { self }).Select(f => new Dictionary<string, object>
        {
            { "id", f.Id },
            { "sns_id", f.SnsId },
            { "nickname", f.Name },
            { "avatar", f.AvatarId },
            { "score", f.Score },
            { "max_level", f.MaxLevel },
            { "pet", f.PetId },
            { "pet_level", f.PetLevel },
            { "exp", f.Exp },
            { "picture", f.Picture },
            { "send_life", f.SentLifeToMe ? 1 : 0 },
            { "get_life", f.LifeSentByMe ? 1 : 0 },
        }).ToList();
    }

    /// <summary>GetMapRespone: info, level IDs as strings (longer than 2 characters).</summary>
    private void GetMap(Params p, Dictionary<string, object> r)
    {
        // Ten levels of the map group asked for (params: group, from 1): group 1 gives 10005-10014,
        // groups 2 and 3 start 5 levels higher each; the game ships levels up to 10024, so every
        // later group gives the third's.
        r["info"] = Enumerable.Range(10000 + 5 * Math.Min(p.Int(0), 3), 10).Select(id => id.ToString()).ToList();
    }

    /// <summary>
    /// GamePrepareRespone: diamond, the diamonds the start cost. Owned boosts are used up; the
    /// prices of the others are in the client's tables, so nothing is charged.
    /// </summary>
    private void PlayGame(Params p, Dictionary<string, object> r)
    {
        foreach (int id in p.IntList(0))
        {
            if (Level(Player.Boosts, id) > 0)
            {
                Player.Boosts[id]--;
            }
        }
        Player.Energy = Math.Max(0, Player.Energy - 1);
        r["diamond"] = 0;
    }

    /// <summary>
    /// Params: score, coin, level, fever count, friend IDs JSON, clear count. GameOverRespone reads
    /// exp and coin (multipliers × 100, 0 = no doubling) and taskPrize.
    /// </summary>
    private void GameOver(Params p, Dictionary<string, object> r)
    {
        int coin = p.Int(1);
        Player.BestScore = Math.Max(Player.BestScore, p.Int(0));
        Player.Coins += coin;
        Player.CollectedCoins += coin;
        Player.MaxLevel = Math.Max(Player.MaxLevel, p.Int(2));
        Player.FeverTimes += p.Int(3);
        Player.ClearTimes += p.Int(5);
        Player.ChallengeValue += coin;
        r["exp"] = 0;
        r["coin"] = 0;
        r["taskPrize"] = 0;
    }

    /// <summary>
    /// Pet egg (params: egg ID, isRMB). BuyAndUseItemRespone → BuyPetCommand reads petId, type
    /// ("0" = a new pet) and num (cream given when no new pet), and checks for _isrmb.
    /// </summary>
    private void BuyAndUseItem(Params p, Dictionary<string, object> r)
    {
        Player.EggsOpened++;
        int petId = EggPets.FirstOrDefault(id => !Player.Pets.ContainsKey(id));
        if (petId != 0)
        {
            Player.Pets[petId] = 1;
            r["petId"] = petId;
            r["type"] = 0;
            r["num"] = 0;
        }
        else
        {
            Player.Cream += CreamForOwnedPet;
            r["petId"] = EggPets[Player.EggsOpened % EggPets.Length];
            r["type"] = 1;
            r["num"] = CreamForOwnedPet;
        }
        IsRmb(p, r);
    }

    /// <summary>Params: pack index (0-3), isRMB. BuyCoinRespone checks for _isrmb.</summary>
    private void BuyCoin(Params p, Dictionary<string, object> r)
    {
        int pack = p.Int(0);
        if (pack >= 0 && pack < CoinPacks.Length)
        {
            Player.Coins += CoinPacks[pack][0];
            if (p.Str(1) != "1")
            {
                Player.Diamonds -= CoinPacks[pack][1];
            }
        }
        IsRmb(p, r);
    }

    /// <summary>
    /// Params: goods ID, isRMB ("1" once the SMS payment went through). BuyDiamondRespone adds the
    /// pack's diamonds from the client's table.
    /// </summary>
    private void BuyDiamond(Params p, Dictionary<string, object> r)
    {
        int diamonds;
        if (p.Str(1) == "1" && DiamondPacks.TryGetValue(p.Int(0), out diamonds))
        {
            Player.Diamonds += diamonds;
        }
    }

    /// <summary>Params: item ID, isRMB. BuyItemRespone checks for _isrmb; IDs 4… are avatars.</summary>
    private void BuyItem(Params p, Dictionary<string, object> r)
    {
        if (p.Str(0).StartsWith("4"))
        {
            AddAvatar(p.Int(0));
        }
        IsRmb(p, r);
    }

    /// <summary>Params: goods ID, isRMB. BuyCreamResponse reads cream and checks for _isrmb.</summary>
    private void BuyCream(Params p, Dictionary<string, object> r)
    {
        Player.Cream += CreamPerPack;
        r["cream"] = CreamPerPack;
        IsRmb(p, r);
    }

    /// <summary>
    /// MessageDataCommand: info, one array per mail of type, send time, sender name, icon, sender
    /// ID and count (elements 1-4 are cast to string).
    /// </summary>
    private void GetEmails(Params p, Dictionary<string, object> r)
    {
        r["info"] = Player.Mails.Select(m => new[] { m.Type.ToString(), m.SendTime, m.SenderName, m.Icon, m.SenderId, m.Count.ToString() }).ToList();
    }

    /// <summary>
    /// Params: receive type ("1" take, "2" decline), sender ID, send time. ReceiveMailCommand reads
    /// type, num and, for eggs, petid. A declined mail answers type 0, which gives nothing.
    /// </summary>
    private void ReceiveEmailPrize(Params p, Dictionary<string, object> r)
    {
        Mail mail = Player.Mails.FirstOrDefault(m => m.SenderId == p.Str(1) && m.SendTime == p.Str(2));
        if (mail == null)
        {
            r["ret"] = 1;
            r["msg"] = "no such mail";
            return;
        }
        Player.Mails.Remove(mail);
        bool take = p.Str(0) == "1";
        if (take)
        {
            switch (mail.Type)
            {
                case Mail.CoinBySystem:
                    Player.Coins += mail.Count;
                    break;
                case Mail.DiamondBySystem:
                    Player.Diamonds += mail.Count;
                    break;
                case Mail.CreamBySystem:
                    Player.Cream += mail.Count;
                    break;
                case Mail.EggBySystem:
                    Player.Pets[mail.PetId] = Math.Max(1, Level(Player.Pets, mail.PetId));
                    break;
            }
        }
        r["type"] = take ? mail.Type : 0;
        r["num"] = take ? mail.Count : 0;
        r["petid"] = mail.PetId;
    }

    /// <summary>Params: text, URL-encoded text. The handler reads nothing.</summary>
    private void SendMsg(Params p, Dictionary<string, object> r)
    {
        Player.Messages.Add(new Message { Content = p.Str(0), FromId = Player.Id.ToString(), Created = Now(), IsRead = 0 });
    }

    /// <summary>RecieveMsgRespone: msgs, objects with content, from_id, created, is_read.</summary>
    private void LoadMsg(Params p, Dictionary<string, object> r)
    {
        r["msgs"] = Player.Messages.Select(m => new Dictionary<string, object>
        {
            { "content", m.Content },
            { "from_id", m.FromId },
            { "created", m.Created },
            { "is_read", m.IsRead },
        }).ToList();
    }

    /// <summary>GetChallengeTaskPrizeResponse: the client adds the prize itself, then reads the next stage.</summary>
    private void GetChallengePrize(Params p, Dictionary<string, object> r)
    {
        if (Player.ChallengeStage < Player.ChallengeNeed.Length)
        {
            Player.Diamonds += Player.ChallengePrize[Player.ChallengeStage];
            Player.ChallengeStage++;
        }
        ChallengeFields(r);
    }

    /// <summary>
    /// UpdateChallengeTaskCommand: the ChallengeTaskData fields (Boost.cs:131-143).
    /// </summary>
    private void ChallengeFields(Dictionary<string, object> r)
    {
        int prize = Player.ChallengePrize[Math.Min(Player.ChallengeStage, Player.ChallengePrize.Length - 1)];
        r["totalStage"] = Player.ChallengeNeed.Length;
        r["stage"] = Player.ChallengeStage;
        r["msg"] = Player.ChallengeMsg;
        r["value"] = Player.ChallengeValue;
        r["needValue"] = Player.ChallengeNeed;
        r["prize"] = prize;
        r["kprize"] = prize;
    }

    private void SendLife(string friendId)
    {
        Friend friend = Player.Friends.FirstOrDefault(f => f.Id == friendId);
        if (friend != null)
        {
            friend.LifeSentByMe = true;
        }
    }

    private void AddAvatar(int id)
    {
        if (!Player.Avatars.Contains(id))
        {
            Player.Avatars.Add(id);
        }
    }

    /// <summary>A real-money purchase (param 1 = "1") is echoed as _isrmb.</summary>
    private static void IsRmb(Params p, Dictionary<string, object> r)
    {
        if (p.Str(1) == "1")
        {
            r["_isrmb"] = 1;
        }
    }

    private static int Level(Dictionary<int, int> levels, int id)
    {
        int level;
        return levels.TryGetValue(id, out level) ? level : 0;
    }

    private static int Now()
    {
        return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }

    /// <summary>The weekly rank reset: next Monday 00:00 UTC, in Unix seconds.</summary>
    private static int NextMonday(int now)
    {
        DateTime day = DateTimeOffset.FromUnixTimeSeconds(now).UtcDateTime.Date;
        int days = ((int)DayOfWeek.Monday - (int)day.DayOfWeek + 7) % 7;
        return (int)new DateTimeOffset(day.AddDays(days == 0 ? 7 : days), TimeSpan.Zero).ToUnixTimeSeconds();
    }

    #endregion

    /// <summary>
    /// The request's params: a JSON object with keys "0", "1", … (strings, numbers or arrays).
    /// </summary>
    private class Params
    {
        private readonly JsonElement m_root;

        public Params(string json)
        {
            try
            {
                m_root = JsonDocument.Parse(string.IsNullOrEmpty(json) ? "{}" : json).RootElement;
            }
            catch (JsonException)
            {
                m_root = JsonDocument.Parse("{}").RootElement;
            }
        }

        public string Str(int index)
        {
            JsonElement value;
            if (m_root.ValueKind != JsonValueKind.Object || !m_root.TryGetProperty(index.ToString(), out value))
            {
                return string.Empty;
            }
            return value.ValueKind == JsonValueKind.String ? value.GetString() : value.GetRawText();
        }

        public int Int(int index)
        {
            int value;
            return int.TryParse(Str(index), out value) ? value : 0;
        }

        /// <summary>An int array, sent as a JSON array or as its JSON text.</summary>
        public List<int> IntList(int index)
        {
            try
            {
                return JsonSerializer.Deserialize<List<int>>(Str(index)) ?? new List<int>();
            }
            catch (JsonException)
            {
                return new List<int>();
            }
        }
    }
}
