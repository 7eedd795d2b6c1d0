using UnityEngine;
using System;

public static class GTDebug {

	/// <summary>
	/// Logs an error in debug builds only.
	/// </summary>
	public static void logError(string message){
#if DEBUG
		Debug.LogError(message);
#endif
	}

	/// <summary>
	/// Logs an error in every build, with the call stack when withStackTrace is set.
	/// </summary>
	public static void logErrorAlways(string message, bool withStackTrace){
		Debug.LogError(withStackTrace ? message + Environment.NewLine + Environment.StackTrace : message);
	}
}
