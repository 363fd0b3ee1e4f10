// Stand-in for the sign-in web service SdkInit and NoticeManager call (selsaren_login_new: GetGameVersion, clientLogin, GetGameNews), on 127.0.0.1; it also checks the game server's logins.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Web;

namespace SignIn
{
	public static class SignInServer
	{
		// the path under the base address, as SdkInit's addresses name it
		public const string ServicePath = "selsaren_login_new/";

		// the one server's state in the list: 0 maintenance (ChooseServer shows ServerDescription), 1 smooth, 2 busy, 3 full
		public static int ServerCondition = 1;
		public static string ServerDescription = string.Empty;
		public static string Zone = "Selsaren";
		// the game server's address in the list; false: the list is empty (no server open to this client)
		public static string ServerIp = "127.0.0.1";
		public static bool ServerListed = true;
		// null: every client version is current; otherwise another version is told to update (errorCode 2)
		public static string CurrentVersion = null;

		class Account
		{
			public string password;
			public string loginKey;
			public int lastLogin = -1;	// index in the server list, -1 none yet
		}

		static readonly object gate = new object();
		static Dictionary<string, Account> accounts = new Dictionary<string, Account>();
		static Random random;
		static int guests;
		static HttpListener listener;
		static string baseAddress, newsFolder, updateFolder;
		static int gamePort;

		// Starts listening on 127.0.0.1 (a free port when port is 0) with no accounts; returns the base address ("http://127.0.0.1:n/").
		// gamePort is the game server's port in the server list; updateFolder holds the update package (its update.txt gives the version md5).
		public static string Start(string newsFolder, int gamePort = 9933, int port = 0, string updateFolder = null)
		{
			Stop();
			lock (gate)
			{
				accounts = new Dictionary<string, Account>();
				random = new Random(1);	// the same accounts and keys every run
				guests = 0;
			}
			SignInServer.newsFolder = newsFolder;
			SignInServer.updateFolder = updateFolder;
			SignInServer.gamePort = gamePort;
			// a free port when none is given: another program may take the probed port before the listener binds it, so try again
			for (int tries = 0; listener == null; tries++)
			{
				int p = port;
				if (p == 0)
				{
					TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
					probe.Start();
					p = ((IPEndPoint)probe.LocalEndpoint).Port;
					probe.Stop();
				}
				baseAddress = "http://127.0.0.1:" + p + "/";
				HttpListener l = new HttpListener();
				l.Prefixes.Add(baseAddress);
				try { l.Start(); listener = l; }
				catch (HttpListenerException) { if (port != 0 || tries > 20) throw; }
			}
			Thread t = new Thread(Serve);
			t.IsBackground = true;
			t.Start(listener);
			return baseAddress;
		}

		public static void Stop()
		{
			if (listener != null)
			{
				listener.Close();
				listener = null;
			}
		}

		// An account made outside the client (the service's own sign-up).
		public static void Register(string user, string password)
		{
			lock (gate)
			{
				Account a = new Account();
				a.password = password;
				accounts[user] = a;
			}
		}

		// The game server's check of a LoginRequest: the password, or the login key last issued to that account.
		public static bool CheckLogin(string user, string password, out string error)
		{
			lock (gate)
			{
				Account a;
				error = Refusal(user, password, out a);
				if (error == null && password != a.password && password != a.loginKey)
					error = "密码错误";
				if (error != null)
					return false;
				a.lastLogin = 0;
				return true;
			}
		}

		// A guest account for a quick game (also the game server's LoginRequest with isQuickGame and no name).
		public static string NewQuickAccount(out string password)
		{
			lock (gate)
			{
				string user;
				do
				{
					guests++;
					user = "guest" + (10000 + guests);
				} while (accounts.ContainsKey(user));
				Account a = new Account();
				a.password = random.Next(100000, 1000000).ToString();
				accounts[user] = a;
				password = a.password;
				return user;
			}
		}

		static string Refusal(string user, string password, out Account a)
		{
			a = null;
			if (string.IsNullOrEmpty(user) || string.IsNullOrEmpty(password))
				return "账号或密码不能为空";
			if (!accounts.TryGetValue(user, out a))
				return "账号不存在";
			return null;
		}

		static void Serve(object state)
		{
			HttpListener l = (HttpListener)state;
			while (true)
			{
				HttpListenerContext ctx;
				try { ctx = l.GetContext(); }
				catch (Exception) { return; }	// stopped
				try
				{
					string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
					NameValueCollection form = HttpUtility.ParseQueryString(body);
					form.Add(ctx.Request.QueryString);
					string path = ctx.Request.Url.AbsolutePath.TrimStart('/');
					JsonNode reply = null;
					if (path == ServicePath + "GetGameVersion")
						reply = VersionCheck(form["version"]);
					else if (path == ServicePath + "clientLogin")
						reply = ClientLogin(form["loginChannel"], form["loginParams"]);
					else if (path == ServicePath + "GetGameNews")
						reply = News();
					if (reply == null)
						ctx.Response.StatusCode = 404;
					else
					{
						byte[] bytes = Encoding.UTF8.GetBytes(reply.ToJsonString());
						ctx.Response.ContentType = "application/json; charset=utf-8";
						ctx.Response.ContentLength64 = bytes.Length;
						ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
					}
				}
				catch (Exception e)
				{
					Console.WriteLine("sign-in: " + e.Message);
					ctx.Response.StatusCode = 500;
				}
				ctx.Response.Close();
			}
		}

		// SdkInit.ParseVerifyRespon: errorCode 1 goes on, 2 shows the update tip; md5 is the update package's update.txt.
		static JsonNode VersionCheck(string version)
		{
			JsonObject r = new JsonObject();
			bool current = CurrentVersion == null || CurrentVersion == version;
			r["errorCode"] = current ? 1 : 2;
			r["errorDesc"] = current ? string.Empty : "发现新版本，请下载更新";
			r["downLoadLink"] = baseAddress;
			r["md5"] = UpdateMd5();
			return r;
		}

		static string UpdateMd5()
		{
			string file = updateFolder == null ? null : Path.Combine(updateFolder, "update.txt");
			if (file == null || !File.Exists(file))
				return string.Empty;
			return Convert.ToHexString(MD5.HashData(File.ReadAllBytes(file))).ToLowerInvariant();
		}

		// SdkInit.WaitForServerListAndLoadLevel: loginParams is SdkJsonParam.SelsarenLoginParam (password = md5(password + time)).
		static JsonNode ClientLogin(string channel, string loginParams)
		{
			if (channel != "0")
				return Failure(4, "暂不支持该渠道登录");
			JsonNode p;
			try { p = JsonNode.Parse(loginParams ?? string.Empty); }
			catch (JsonException) { p = null; }
			if (p == null)
				return Failure(5, "登录参数错误");
			string loginKey;
			string user = Text(p["userName"]);
			if (Text(p["isQuickGame"]) == "1")
			{
				string password;
				user = NewQuickAccount(out password);
				lock (gate)
				{
					accounts[user].loginKey = NewKey();
					loginKey = accounts[user].loginKey + ",pid=" + Pid(password);
				}
			}
			else
			{
				lock (gate)
				{
					Account a;
					string error = Refusal(user, Text(p["password"]), out a);
					if (error == null && !string.Equals(Md5(a.password + Text(p["time"])), Text(p["password"]), StringComparison.OrdinalIgnoreCase))
						error = "密码错误";
					if (error != null)
						return Failure(error == "账号不存在" ? 2 : error == "密码错误" ? 3 : 1, error);
					a.loginKey = NewKey();
					loginKey = a.loginKey;
				}
			}
			JsonObject r = new JsonObject();
			r["success"] = 1;
			r["loginData"] = new JsonObject { ["userAccount"] = user, ["loginKey"] = loginKey };
			lock (gate)
				r["lastLogin"] = accounts[user].lastLogin;
			JsonObject server = new JsonObject();
			server["serverId"] = 1;
			server["serverName"] = "本机服务器";
			server["serverIp"] = ServerIp;
			server["serverPort"] = gamePort;
			server["condition"] = ServerCondition;
			server["isNew"] = 1;
			server["description"] = ServerDescription;
			server["zoneName"] = Zone;
			r["serverList"] = ServerListed ? new JsonArray(server) : new JsonArray();
			return r;
		}

		static JsonNode Failure(int code, string message)
		{
			JsonObject r = new JsonObject();
			r["success"] = 0;
			r["errorData"] = new JsonObject { ["errorCode"] = code, ["errorMessage"] = message };
			return r;
		}

		// NoticeManager: an array of NewsLog; each *.json file of the folder is one, in NewsOrder, IsShow 0 left out.
		static JsonNode News()
		{
			List<JsonNode> list = new List<JsonNode>();
			if (newsFolder != null && Directory.Exists(newsFolder))
			{
				string[] files = Directory.GetFiles(newsFolder, "*.json");
				Array.Sort(files, StringComparer.Ordinal);
				foreach (string f in files)
				{
					JsonNode n = JsonNode.Parse(File.ReadAllText(f));
					if (Text(n["IsShow"]) == "0")
						continue;
					int i = list.Count;	// after every notice of the same or a lower order (ties keep the file order)
					while (i > 0 && Order(list[i - 1]) > Order(n))
						i--;
					list.Insert(i, n);
				}
			}
			JsonArray r = new JsonArray();
			foreach (JsonNode n in list)
				r.Add(n);
			return r;
		}

		static int Order(JsonNode n)
		{
			int o;
			return int.TryParse(Text(n["NewsOrder"]), out o) ? o : 0;
		}

		static string Text(JsonNode n)
		{
			if (n == null)
				return null;
			string s;
			if (n is JsonValue && n.AsValue().TryGetValue<string>(out s))
				return s;
			return n.ToJsonString();
		}

		static string NewKey()
		{
			byte[] b = new byte[16];
			random.NextBytes(b);
			return Convert.ToHexString(b);
		}

		// SdkInit.md5: upper-case hex of the MD5 of the text
		static string Md5(string s)
		{
			return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(s)));
		}

		// the inverse of SdkInit.decodeByBase64: first and last byte inverted, then base64
		static string Pid(string password)
		{
			byte[] b = Encoding.UTF8.GetBytes(password);
			b[0] = (byte)~b[0];
			b[b.Length - 1] = (byte)~b[b.Length - 1];
			return Convert.ToBase64String(b);
		}
	}
}
