// Engine stand-in: the bridge to Java classes on an Android device. The only class that the game
// reaches is com.unity3d.player.UnityPlayer, whose currentActivity is the activity stand-in in
// stubs/UnityPlayerActivity.cs. Not the engine itself; see README.md.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public virtual void Call(string methodName, params object[] args) { }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		readonly string className;

		public AndroidJavaClass(string className) { this.className = className; }

		public T GetStatic<T>(string fieldName) where T : class
		{
			if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
				return UnityPlayerActivity.current as T;
			return null;
		}
	}
}
