// Stand-in for SmartFox 2X's client: connects only to the game-server stand-in, queues its answers as events
// and hands them to the listeners in ProcessEvents (called every frame by the game).
using System.Collections.Generic;
using Sfs2X.Core;
using Sfs2X.Requests;

namespace Sfs2X
{
	public class SmartFox
	{
		readonly Dictionary<string, List<EventListenerDelegate>> listeners = new Dictionary<string, List<EventListenerDelegate>>();
		readonly Queue<BaseEvent> queue = new Queue<BaseEvent>();
		bool connected;

		public bool IsConnected { get { return connected; } }

		public void Connect(string host, int port)
		{
			if (connected) return;
			connected = GameServer.Accept(this, host, port);
			Enqueue(SFSEvent.CONNECTION, "success", connected);
		}

		public void Send(IRequest request)
		{
			if (connected) GameServer.Receive(this, request);
		}

		public void KillConnection() { Drop("unknown"); }

		// the connection ends (from this side or from the server's)
		internal void Drop(string reason)
		{
			if (!connected) return;
			connected = false;
			GameServer.Leave(this);
			Enqueue(SFSEvent.CONNECTION_LOST, "reason", reason);
		}

		internal void Enqueue(string type, params object[] keysAndValues)
		{
			Dictionary<string, object> args = new Dictionary<string, object>();
			for (int i = 0; i + 1 < keysAndValues.Length; i += 2) args[(string)keysAndValues[i]] = keysAndValues[i + 1];
			lock (queue) queue.Enqueue(new SFSEvent(type, args));
		}

		public void AddEventListener(string eventType, EventListenerDelegate listener)
		{
			List<EventListenerDelegate> list;
			if (!listeners.TryGetValue(eventType, out list)) listeners[eventType] = list = new List<EventListenerDelegate>();
			list.Add(listener);
		}

		public void RemoveAllEventListeners() { listeners.Clear(); }

		// hands the events queued so far to their listeners, in order
		public void ProcessEvents()
		{
			BaseEvent[] events;
			lock (queue) { events = queue.ToArray(); queue.Clear(); }
			foreach (BaseEvent evt in events)
			{
				List<EventListenerDelegate> list;
				if (!listeners.TryGetValue(evt.Type, out list)) continue;
				foreach (EventListenerDelegate l in list.ToArray()) l(evt);
			}
		}
	}
}
