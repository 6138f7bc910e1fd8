// Stands in for the game's servers: online parameters, server time, red-packet config and API, and the CDN, on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

namespace Servers
{
    public class GameServers : IDisposable
    {
        // The keys the game's code signs and encrypts with (TeldanexOLParameter, TeldanexServiceTime,
        // TeldanexRedPacketManager, MelbeTroService).
        const string ParamKey = "YOUR_PARAMETER_SIGN_KEY", TimeKey = "YOUR_SIGN_KEY", RedKey = "YOUR_RED_SAFE_KEY";
        const string AesKey = "AES_KEY_16_CHARS", AesIv = "AES_IV_16_CHARS_";
        // Hosts of the game's URLs; the player's host map leads them back here.
        const string RedHost = "https://red.rewards.example/";
        const string HeadUrl = "https://cdn.example/idiom_redpacket/head.png";
        static readonly JsonSerializerOptions Json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping, IncludeFields = true };

        class Account
        {
            public string id, imei = "", platform = "0", openid = "", unionid = "", username = "", headimgurl = "";
            public long uid, amount;
            public int dktodaynum, dkdays;
            public string dkupdtime = "", day = "";
            public bool opennewred;
            public Dictionary<string, int> usedToday = new Dictionary<string, int>();
            public List<JsonObject> records = new List<JsonObject>();
        }

        // What the servers keep between starts: the accounts and the counters that number accounts and records.
        class Saved
        {
            public Dictionary<string, Account> accounts = new Dictionary<string, Account>();
            public int nextAccount = 100000, nextPacket, nextTx;
        }

        readonly JsonObject _params, _redAmount;
        readonly JsonArray _withdraw, _clockIn;
        readonly string _cdn, _savePath;
        readonly long _started = Now();
        readonly Saved _saved;
        readonly object _lock = new object();
        TcpListener _listener;

        /// <param name="savePath">The file the accounts are kept in (the player's data folder).</param>
        public GameServers(string settingsPath, string savePath)
        {
            var options = new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true };
            var s = JsonNode.Parse(File.ReadAllText(settingsPath), null, options).AsObject();
            string dir = Path.GetDirectoryName(Path.GetFullPath(settingsPath));
            _params = s["params"] as JsonObject ?? new JsonObject();
            _redAmount = s["redAmount"] as JsonObject ?? new JsonObject();
            _withdraw = s["withdraw"] as JsonArray ?? new JsonArray();
            _clockIn = s["clockIn"] as JsonArray ?? new JsonArray();
            _cdn = Path.GetFullPath(Path.Combine(dir, s["cdn"]?.ToString() ?? "cdn"));
            _savePath = savePath;
            _saved = File.Exists(savePath) ? JsonSerializer.Deserialize<Saved>(File.ReadAllText(savePath), Json) : new Saved();
        }

        public int Start(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            new Thread(Accept) { IsBackground = true, Name = "GameServers" }.Start();
            return ((IPEndPoint)_listener.LocalEndpoint).Port;
        }

        public void Dispose()
        {
            _listener?.Stop();
        }

        void Accept()
        {
            while (true)
            {
                TcpClient client;
                try { client = _listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Serve(client));
            }
        }

        // One request per connection: read the head, answer, close.
        void Serve(TcpClient client)
        {
            try
            {
                using (client)
                {
                    var stream = client.GetStream();
                    string head = ReadHead(new BufferedStream(stream));
                    if (head == null) return;
                    string[] line = head.Substring(0, head.IndexOf('\r')).Split(' ');
                    int status; string type; byte[] body;
                    if (line.Length < 2 || line[0] != "GET") { status = 405; type = "text/plain"; body = Encoding.UTF8.GetBytes("only GET"); }
                    else
                    {
                        try { lock (_lock) Handle(line[1], out status, out type, out body); }
                        catch (Exception e) { status = 500; type = "text/plain"; body = Encoding.UTF8.GetBytes(e.Message); }
                    }
                    stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 " + status + (status == 200 ? " OK" : " Error") +
                        "\r\nContent-Type: " + type + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n"));
                    stream.Write(body);
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
        }

        static string ReadHead(Stream s)
        {
            var buf = new List<byte>();
            int b;
            while ((b = s.ReadByte()) >= 0)
            {
                buf.Add((byte)b);
                int n = buf.Count;
                if (n >= 4 && buf[n - 4] == '\r' && buf[n - 3] == '\n' && buf[n - 2] == '\r' && buf[n - 1] == '\n')
                    return Encoding.ASCII.GetString(buf.ToArray());
            }
            return null;
        }

        void Handle(string target, out int status, out string type, out byte[] body)
        {
            if (target.StartsWith("http"))
            {
                int slash = target.IndexOf('/', target.IndexOf("//") + 2);
                target = slash < 0 ? "/" : target.Substring(slash);
            }
            int q = target.IndexOf('?');
            string path = q < 0 ? target : target.Substring(0, q);
            // The game does not URL-encode the values (BXHttpUtils.UrlGet): '+' stays '+'.
            var query = new Dictionary<string, string>();
            if (q >= 0)
                foreach (string pair in target.Substring(q + 1).Split('&'))
                {
                    int eq = pair.IndexOf('=');
                    if (eq > 0) query[pair.Substring(0, eq)] = Uri.UnescapeDataString(pair.Substring(eq + 1));
                }
            query.TryGetValue("content", out string content);
            query.TryGetValue("sign", out string sign);
            content ??= "";
            status = 200;
            type = "text/plain; charset=utf-8";
            string text;
            switch (path)
            {
                case "/version_manager/getServerParameter": text = Parameters(content, sign); type = "application/json; charset=utf-8"; break;
                case "/user/servertime":
                    if (sign == Md5(content + TimeKey, true)) text = Now().ToString();
                    else { status = 403; text = "sign error"; }
                    break;
                case "/config/get": text = Config(content, sign); break;
                case "/red": text = Red(content, sign); break;
                default: StaticFile(path, out status, out type, out body); return;
            }
            body = Encoding.UTF8.GetBytes(text);
        }

        // The CDN: /idiom_redpacket/<path> from the cdn folder (the game asks with a double slash).
        void StaticFile(string path, out int status, out string type, out byte[] body)
        {
            string[] parts = path.Split('/', StringSplitOptions.RemoveEmptyEntries).Select(Uri.UnescapeDataString).ToArray();
            string file = parts.Length < 2 || parts[0] != "idiom_redpacket" || parts.Any(p => p == ".." || p == ".")
                ? null : Path.Combine(_cdn, Path.Combine(parts.Skip(1).ToArray()));
            if (file == null || !File.Exists(file))
            {
                status = 404; type = "text/plain"; body = Encoding.UTF8.GetBytes("not found");
                return;
            }
            status = 200;
            type = file.EndsWith(".png") ? "image/png" : file.EndsWith(".txt") ? "text/plain; charset=utf-8" : "application/octet-stream";
            body = File.ReadAllBytes(file);
        }

        // TeldanexOLParameter: sign = MD5 upper of content + key; answer {"result":"1","content":base64([params])}.
        string Parameters(string content, string sign)
        {
            var answer = new JsonObject { ["result"] = "0" };
            if (sign != Md5(content + ParamKey, true)) answer["content"] = "sign error";
            else if (!(ParseBase64(content) is JsonObject request)) answer["content"] = "bad content";
            else
            {
                answer["result"] = "1";
                answer["content"] = Base64(new JsonArray(_params.DeepClone()).ToJsonString(Json));
            }
            return answer.ToJsonString(Json);
        }

        // TeldanexRedPacketManager.GetProtocol: sign = md5 lower of content + RED_SAFE_KEY; answer base64 JSON.
        string Config(string content, string sign)
        {
            JsonNode answer;
            if (sign != Md5(content + RedKey, false)) answer = Refuse(201, "签名错误");
            else if (!(ParseBase64(content) is JsonObject request)) answer = Refuse(201, "请求错误");
            else answer = Ok(new JsonObject
            {
                ["isupdate"] = false,
                ["config"] = new JsonObject
                {
                    ["id"] = 1, ["channel"] = Str(request, "channel"), ["vercode"] = "1", ["downurl"] = "",
                    ["stage"] = 0, ["videonum"] = 0, ["httpreq"] = RedHost, ["httpreqtest"] = RedHost, ["createtime"] = _started,
                },
            });
            return Base64(answer.ToJsonString(Json));
        }

        // MelbeTroService.GetServiceAES: content = AES({"method","params"}), sign = AES(md5 lower of content + key).
        string Red(string content, string sign)
        {
            JsonNode answer;
            try
            {
                if (sign != Aes(Md5(content + RedKey, false), true)) answer = Refuse(201, "签名错误");
                else
                {
                    var request = JsonNode.Parse(Aes(content, false));
                    answer = Method(Str(request, "method"), request["params"] as JsonObject ?? new JsonObject());
                    File.WriteAllText(_savePath, JsonSerializer.Serialize(_saved, Json));
                }
            }
            catch (Exception) { answer = Refuse(201, "请求错误"); }
            return Aes(answer.ToJsonString(Json), true);
        }

        JsonNode Method(string method, JsonObject p)
        {
            if (method == "200") return Login(p);
            if (method == "106") return Ok(_clockIn.DeepClone());
            if (!_saved.accounts.TryGetValue(Str(p, "account"), out Account a)) return Refuse(201, "账号不存在");
            NewDay(a);
            switch (method)
            {
                case "206": return Bind(a, Str(p, "code"));
                case "100": return Ok(new JsonArray(_withdraw.Select(Option).ToArray()));
                case "101": return Open(a, p);
                case "102": return Withdraw(a, Str(p, "id"));
                case "103": return Ok(new JsonArray(a.records.Select(r => r.DeepClone()).ToArray()));
                case "104": return Ok(true);
            }
            return Refuse(201, "未知方法");
        }

        // 200: find the account, or make a new one when it is empty or unknown.
        JsonNode Login(JsonObject p)
        {
            if (!_saved.accounts.TryGetValue(Str(p, "account"), out Account a))
            {
                _saved.nextAccount++;
                a = new Account { id = _saved.nextAccount.ToString(), uid = _saved.nextAccount };
                _saved.accounts[a.id] = a;
            }
            NewDay(a);
            a.imei = Str(p, "imei");
            a.platform = Str(p, "platform");
            return Ok(User(a));
        }

        // 206: code is the uid that the WeChat SDK gave.
        JsonNode Bind(Account a, string code)
        {
            if (code == "") return Refuse(201, "微信授权失败");
            string h = Md5(code, false);
            a.openid = "o" + h.Substring(0, 27);
            a.unionid = "u" + h.Substring(5, 27);
            a.username = "微信用户" + code;
            a.headimgurl = HeadUrl;
            return Ok(User(a));
        }

        // 101: amount is the balance before the packet; the game adds redamount itself.
        JsonNode Open(Account a, JsonObject p)
        {
            if (!(_redAmount[Str(p, "type")] is JsonArray range) || range.Count < 2) return Refuse(201, "红包类型错误");
            if (!long.TryParse(Str(p, "timestamp"), out long time) || Math.Abs(Now() - time) > 600000) return Refuse(201, "时间不同步，请重试");
            long red = Random.Shared.NextInt64(Num(range[0]), Num(range[1]) + 1);
            long before = a.amount;
            if (Str(p, "isget") == "1")
            {
                a.amount += red;
                a.dktodaynum++;
                a.dkupdtime = a.day;
                if (a.dktodaynum == ClockInTarget(a.dkdays)) a.dkdays++;
                if (Str(p, "type") == "4") a.opennewred = true;
            }
            return Ok(new JsonObject
            {
                ["redamount"] = red.ToString(), ["amount"] = before.ToString(), ["after"] = a.amount,
                ["redpacketid"] = ++_saved.nextPacket, ["userinfo"] = User(a),
            });
        }

        // 102: refused when the option is unknown, the balance short, today's count used, or no WeChat (306).
        JsonNode Withdraw(Account a, string id)
        {
            var option = _withdraw.FirstOrDefault(o => Str(o, "id") == id);
            if (option == null) return Refuse(201, "提现档位不存在");
            long money = Num(option["money"]);
            if (a.amount < money) return Refuse(201, "余额不足");
            if (Left(a, option) <= 0) return Refuse(201, "今日提现次数已用完，明日再来");
            if (a.openid == "") return Refuse(306, "请先绑定微信");
            a.amount -= money;
            a.usedToday[id] = a.usedToday.GetValueOrDefault(id) + 1;
            var record = new JsonObject
            {
                ["txid"] = ++_saved.nextTx, ["tagname"] = Str(option, "tagname"), ["amount"] = money.ToString(), ["unionid"] = a.unionid,
                ["order_status"] = "SUCCESS", ["order_no"] = "TX" + Now() + _saved.nextTx, ["memo"] = "", ["createtime"] = Now(),
            };
            a.records.Add(record);
            return Ok(new JsonObject { ["amount"] = a.amount.ToString(), ["txid"] = _saved.nextTx });
        }

        JsonObject User(Account a)
        {
            var txjson = new JsonObject();
            foreach (var option in _withdraw) txjson[Str(option, "id")] = Left(a, option);
            var dk = new JsonObject
            {
                ["dktodaynum"] = a.dktodaynum, ["dkupdtime"] = a.dkupdtime, ["dkdays"] = a.dkdays, ["opennewred"] = a.opennewred,
                ["bank"] = new JsonObject(), ["txjson"] = txjson,
            };
            return new JsonObject
            {
                ["account"] = a.id, ["dkjson"] = dk.ToJsonString(Json), ["amount"] = a.amount.ToString(), ["totalstagenum"] = 0,
                ["imei"] = a.imei, ["uid"] = a.uid, ["headimgurl"] = a.headimgurl, ["openid"] = a.openid, ["unionid"] = a.unionid,
                ["username"] = a.username, ["platform"] = a.platform,
            };
        }

        static JsonNode Option(JsonNode o)
        {
            var copy = o.DeepClone().AsObject();
            copy["money"] = Num(o["money"]).ToString();
            return copy;
        }

        int Left(Account a, JsonNode option) => (int)Num(option["txnum"]) - a.usedToday.GetValueOrDefault(Str(option, "id"));

        // Packets to open today for a clock-in day: the tier whose range holds the day, else the highest (as the game picks it).
        int ClockInTarget(int days)
        {
            JsonNode tier = null;
            foreach (var t in _clockIn.OrderBy(t => Num(t["dkdaysmax"])))
            {
                tier = t;
                if (Num(t["dkdaysmin"]) <= days && days <= Num(t["dkdaysmax"])) break;
            }
            return tier == null ? int.MaxValue : (int)Num(tier["rednum"]);
        }

        static void NewDay(Account a)
        {
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            if (a.day == today) return;
            a.day = today;
            a.dktodaynum = 0;
            a.usedToday.Clear();
        }

        static JsonObject Ok(JsonNode result) => new JsonObject { ["code"] = 101, ["result"] = result };
        static JsonObject Refuse(int code, string text) => new JsonObject { ["code"] = code, ["result"] = text };
        static string Str(JsonNode o, string key) => o?[key]?.ToString() ?? "";
        static long Num(JsonNode n) => long.Parse(n.ToString());
        static long Now() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        static string Base64(string s) => Convert.ToBase64String(Encoding.UTF8.GetBytes(s));

        static JsonNode ParseBase64(string s)
        {
            try { return JsonNode.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(s))); }
            catch (Exception) { return null; }
        }

        static string Md5(string s, bool upper)
        {
            string hex = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(s)));
            return upper ? hex : hex.ToLowerInvariant();
        }

        // AES-128-CBC, PKCS7, base64, key ASCII and IV UTF-8 (MelbeTroService.AesEncrypt/AesDecrypt).
        static string Aes(string s, bool encrypt)
        {
            using var aes = System.Security.Cryptography.Aes.Create();
            aes.Key = Encoding.ASCII.GetBytes(AesKey);
            byte[] iv = Encoding.UTF8.GetBytes(AesIv);
            return encrypt
                ? Convert.ToBase64String(aes.EncryptCbc(Encoding.UTF8.GetBytes(s), iv, PaddingMode.PKCS7))
                : Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(s), iv, PaddingMode.PKCS7));
        }
    }
}
