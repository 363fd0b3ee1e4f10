// Stand-in for SmartFox 2X's BaseEvent/SFSEvent: an event type name and its Params, handed to listeners by SmartFox.ProcessEvents.
using System.Collections.Generic;

namespace Sfs2X.Core
{
	public delegate void EventListenerDelegate(BaseEvent evt);

	public class BaseEvent
	{
		public string Type;
		public Dictionary<string, object> Params;

		public BaseEvent(string type, Dictionary<string, object> args)
		{
			Type = type;
			Params = args ?? new Dictionary<string, object>();
		}
	}

	public class SFSEvent : BaseEvent
	{
		public const string CONNECTION = "connection";              // "success" (bool)
		public const string CONNECTION_LOST = "connectionLost";     // "reason" (string)
		public const string LOGIN = "login";                        // "data" (ISFSObject)
		public const string LOGIN_ERROR = "loginError";             // "errorMessage" (string)
		public const string EXTENSION_RESPONSE = "extensionResponse"; // "cmd" (string), "params" (ISFSObject)

		public SFSEvent(string type, Dictionary<string, object> args) : base(type, args) { }
	}
}
