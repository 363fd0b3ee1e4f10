// The game-server stand-in: the only server a SmartFox client here reaches (Host:Port, 127.0.0.1:9933 by default).
// It keeps every ExtensionRequest it gets (Requests) and hands each to RequestReceived (the start prints it) and answers only what its operator
// (the start's `reply`) gives it; a LoginRequest goes to LoginHandler (the sign-in stand-in's check). No game rules,
// no canned answers.
using System;
using System.Collections.Generic;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;

namespace Sfs2X
{
	public static class GameServer
	{
		public class Request
		{
			public string Cmd;
			public ISFSObject Params;
			public override string ToString() { return Cmd + " " + Params.ToJson(); }
		}

		public class LoginResult
		{
			public string ErrorMessage;   // null when signed in
			public ISFSObject Data;
			public static LoginResult Ok(ISFSObject data) { return new LoginResult { Data = data ?? new SFSObject() }; }
			public static LoginResult Error(string message) { return new LoginResult { ErrorMessage = message }; }
		}

		public static string Host = "127.0.0.1";
		public static int Port = 9933;

		// (user, password, zone, params) -> signed in with data, or an error message
		public static Func<string, string, string, ISFSObject, LoginResult> LoginHandler;

		// every ExtensionRequest it got, in order; and each as it comes
		public static readonly List<Request> Requests = new List<Request>();
		public static event Action<Request> RequestReceived;

		static readonly List<SmartFox> clients = new List<SmartFox>();

		public static bool IsClientConnected { get { return clients.Count > 0; } }

		// Answers `cmd` with params built from JSON (SFSObject.NewFromJsonData), as an EXTENSION_RESPONSE to the connected client.
		public static void Reply(string cmd, string json)
		{
			ISFSObject parameters = SFSObject.NewFromJsonData(json);
			foreach (SmartFox c in clients.ToArray()) c.Enqueue(SFSEvent.EXTENSION_RESPONSE, "cmd", cmd, "params", parameters);
		}

		// The server drops the connection: CONNECTION_LOST to the connected client.
		public static void LoseConnection(string reason)
		{
			foreach (SmartFox c in clients.ToArray()) c.Drop(reason ?? "unknown");
		}

		internal static bool Accept(SmartFox client, string host, int port)
		{
			if (host != Host || port != Port) return false;
			clients.Add(client);
			return true;
		}

		internal static void Leave(SmartFox client) { clients.Remove(client); }

		internal static void Receive(SmartFox client, IRequest request)
		{
			ExtensionRequest ext = request as ExtensionRequest;
			if (ext != null)
			{
				Request got = new Request { Cmd = ext.Command, Params = ext.Params };
				Requests.Add(got);
				if (RequestReceived != null) RequestReceived(got);
				return;
			}
			LoginRequest login = request as LoginRequest;
			if (login == null) return;
			LoginResult result = LoginHandler == null ? LoginResult.Error("no sign-in service")
				: LoginHandler(login.UserName, login.Password, login.ZoneName, login.Params ?? new SFSObject());
			if (result.ErrorMessage == null) client.Enqueue(SFSEvent.LOGIN, "data", result.Data);
			else client.Enqueue(SFSEvent.LOGIN_ERROR, "errorMessage", result.ErrorMessage);
		}
	}
}
