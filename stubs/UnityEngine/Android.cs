// Stand-in for the Android bridge (AndroidJNI, AndroidJavaClass/Object): a device that does nothing;
// calls return defaults, and an object asked for is another such stand-in. The channel SDK's "pay"/"paySms" go to the
// channel's billing, which answers unpaid: no purchase is made and nothing comes back (it prints the call).
using System;

namespace UnityEngine
{
	public static class AndroidJNI
	{
		public static int AttachCurrentThread() => 0;
	}

	public class AndroidJavaObject
	{
		public void Call(string methodName, params object[] args)
		{
			if (methodName == "pay" || methodName == "paySms") Console.WriteLine("billing: " + methodName + " " + string.Join(", ", args) + ": unpaid");
		}
		public T GetStatic<T>(string fieldName) => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject() : default(T);
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }
	}
}
