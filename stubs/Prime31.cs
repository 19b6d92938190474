// Stand-in for the Prime31 Twitter plugin, not its code: Twitter is a sign-in service and is not
// rebuilt. TwitterCombo keeps what it was told and makes up no answers; the answers come through
// TwitterManager's receiving methods, from whoever plays the service (the tests).
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace Prime31
{
	public static class TwitterCombo
	{
		internal static string username;
		public static string lastStatus, lastImagePath, lastMethod, lastPath;
		public static Dictionary<string, string> lastParameters;

		public static void init(string consumerKey, string consumerSecret) { }
		public static bool isLoggedIn() => username != null;
		public static string loggedInUsername() => username;
		public static void showLoginDialog() => Console.WriteLine("Twitter: login dialog shown");
		public static void logout() => username = null;

		public static void postStatusUpdate(string status, string pathToImage = null)
		{
			lastStatus = status;
			lastImagePath = pathToImage;
		}

		public static void performRequest(string methodType, string path, Dictionary<string, string> parameters)
		{
			lastMethod = methodType;
			lastPath = path;
			lastParameters = parameters;
		}
	}

	public static class TwitterManager
	{
		public static event Action<string> loginSucceededEvent, loginFailedEvent, requestDidFailEvent;
		public static event Action<object> requestDidFinishEvent;
		public static event Action<bool> tweetSheetCompletedEvent;

		public static void loginSucceeded(string username)
		{
			TwitterCombo.username = username;
			loginSucceededEvent?.Invoke(username);
		}

		public static void loginFailed(string error) => loginFailedEvent?.Invoke(error);
		public static void requestDidFinish(object result) => requestDidFinishEvent?.Invoke(result);
		public static void requestDidFail(string error) => requestDidFailEvent?.Invoke(error);
		public static void tweetSheetCompleted(bool didSucceed) => tweetSheetCompletedEvent?.Invoke(didSucceed);
	}

	public static class Utils
	{
		public static void logObject(object obj) => Console.WriteLine(Json.jsonEncode(obj));
	}

	public static class Json
	{
		/// <summary>Dictionaries, lists, strings, numbers and booleans to JSON.</summary>
		public static string jsonEncode(object obj) => JsonSerializer.Serialize(obj);
	}
}
