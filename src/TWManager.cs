/*
 * Wraps the Prime31 Twitter plugin: calls go out through TwitterCombo, and answers return through
 * static TwitterManager events subscribed in the constructor. Each request stores a one-shot
 * Action<bool>. The shared finish and fail handlers resolve the first non-null callback in a fixed
 * order: post dialog, post request, follow status, then make-follow. Each kind holds a single
 * pending callback, so a new call of the same kind replaces the earlier one. The static events
 * keep the instance reachable until UnregisterDelegates removes its handlers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Prime31;
using LannoLin.JSON;

public class TWManager
{
	#region Login Stuff

	/// <summary>
	/// The login callback is kept after it fires, so later login events call it again.
	/// </summary>
	private Action<bool> loginCallbackInstance;
	private Action<bool> postDialogHandlerInstance, postRequestHandlerInstance, followUsStatusCallback,makeFollowUsCallback;
	public string TWUserName = string.Empty;

	public TWManager()
	{
		RegisterDelegates ();
		Init ();
	}
	private void RegisterDelegates()
	{
		TwitterManager.loginSucceededEvent += loginSucceeded;
		TwitterManager.loginFailedEvent += loginFailed;
        TwitterManager.requestDidFinishEvent += requestDidFinishEvent;
        TwitterManager.requestDidFailEvent += requestDidFailEvent;
        TwitterManager.tweetSheetCompletedEvent += tweetSheetCompletedEvent;
        
	}
	public void UnregisterDelegates()
	{
		TwitterManager.loginSucceededEvent -= loginSucceeded;
		TwitterManager.loginFailedEvent -= loginFailed;
        TwitterManager.requestDidFinishEvent -= requestDidFinishEvent;
        TwitterManager.requestDidFailEvent -= requestDidFailEvent;
        TwitterManager.tweetSheetCompletedEvent -= tweetSheetCompletedEvent;
    }

    /// <summary>
    /// This is called once from the constructor, after the event handlers are subscribed.
    /// </summary>
    private void Init()
	{
		TwitterCombo.init( "YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET" );
	}

	public void Login(Action<bool> isLoggedIn)
	{

		// A null argument keeps the earlier login callback.
		if(isLoggedIn!=null)
		{	
			loginCallbackInstance = isLoggedIn;
		}
		
		// When already logged in, the callback runs at once; otherwise the result arrives through
		// loginSucceeded or loginFailed.
		if (TwitterCombo.isLoggedIn())
		{
			TWUserName = TwitterCombo.loggedInUsername();
			LogMsg ("Successfully logged in to Twitter: " + TWUserName );
			if(loginCallbackInstance!=null)
				loginCallbackInstance(true);
		}
		else{
			TwitterCombo.showLoginDialog();
		}

		
	}
	public void Logout()
	{
		TwitterCombo.logout();
	}
	public bool isUserLoggin()
	{
		
				return TwitterCombo.isLoggedIn();
		
	}
	
	
	
	public void PostDialog(string Messages = "", Action<bool> completionHandler=null)
	{
		// Even a null handler replaces a pending one; the result comes back through
		// requestDidFinishEvent or requestDidFailEvent.
		postDialogHandlerInstance = completionHandler;
		
		LogMsg ("requestDidFinishEvent ::::  " + Messages);
		
		
		TwitterCombo.postStatusUpdate (Messages);
	}
	public void PostDialog(string Messages, string imgPath, Action<bool> completionHandler)
	{
		postDialogHandlerInstance = completionHandler;

		TwitterCombo.postStatusUpdate (Messages, imgPath);
	} 
	
	public void PostRequest( string MethodType, string Query, Dictionary<string,string> dict, Action<bool> completionHandler)
	{
		postRequestHandlerInstance = completionHandler;
		
		TwitterCombo.performRequest (MethodType, Query, dict);
	}
	
	/// <summary>
	/// Looks up the friendship with a fixed screen name; JsonResult turns the answer into true or
	/// false.
	/// </summary>
	public void FollowUsStatus(Action<bool> completionHandler)
	{
		Dictionary<string, string> param = new Dictionary<string, string>();
		param.Add("screen_name", "LannoLin");

		followUsStatusCallback = completionHandler;
		
		TwitterCombo.performRequest ("GET", "1.1/friendships/lookup.json", param);        
	}

	/// <summary>
	/// Follows the same fixed screen name; success is any non-null result from
	/// requestDidFinishEvent.
	/// </summary>
	public void MakeFollowUs(Action<bool> completionHandler)
	{
        Dictionary<string, string> param = new Dictionary<string, string>();
        param.Add("follow", "true");
        param.Add("screen_name", "LannoLin");

        makeFollowUsCallback = completionHandler;
		TwitterCombo.performRequest("POST", "1.1/friendships/create.json", param);
	}

    #endregion

    #region Twitter event handlers

    private void loginSucceeded( string username )
	{
		if(loginCallbackInstance!=null)
		{
			LogMsg ( "Successfully logged in to Twitter: " + username );
			TWUserName = username;
			loginCallbackInstance(true);
		}
		
		

	}
	
	private void loginFailed( string error )
	{
		if(loginCallbackInstance!=null)
		{
			LogMsg( "Twitter login failed: " + error );
			loginCallbackInstance(false);
		}
	}
	
	void requestDidFailEvent( string error )
	{
		LogMsg( "121212 requestDidFailEvent: " + error );
		
		// Only the first pending callback in this order receives the failure, whichever request
		// actually failed; the others stay pending.
		if(postDialogHandlerInstance!=null)
		{
			postDialogHandlerInstance(false);
			postDialogHandlerInstance = null;
		}
		else if(postRequestHandlerInstance!=null)
		{
			postRequestHandlerInstance(false);
			postRequestHandlerInstance = null;
		}
		else if (followUsStatusCallback != null)
		{
			followUsStatusCallback(false);
			followUsStatusCallback = null;
		}	
            else if (makeFollowUsCallback != null)
            {
                makeFollowUsCallback(false);
                makeFollowUsCallback = null;
            }

    }

    void requestDidFinishEvent( object result )
	{
		LogMsg( "requestDidFinishEvent :::: 152152 " + result );
		// A null result counts as failure and follows the same callback order.
		if (result != null)
		{
			Prime31.Utils.logObject (result);
			
			if(postDialogHandlerInstance!=null)
			{
				postDialogHandlerInstance(true);
				postDialogHandlerInstance = null;
			}
			else if(postRequestHandlerInstance!=null)
			{
				postRequestHandlerInstance(true);
				postRequestHandlerInstance = null;
			}
			else if (followUsStatusCallback != null)
			{
				// The follow-status callback is cleared inside JsonResult, not here.
				LogMsg (result.ToString ());
				JsonResult(result);
			}
			else if (makeFollowUsCallback != null)
				{
					makeFollowUsCallback(true);
					makeFollowUsCallback = null;
				}

		} else	
		{
			if (postDialogHandlerInstance != null) {
				postDialogHandlerInstance (false);
				postDialogHandlerInstance = null;
			} else if (postRequestHandlerInstance != null) {
				postRequestHandlerInstance (false);
				postRequestHandlerInstance = null;
			} else if (followUsStatusCallback != null) {
				followUsStatusCallback(false);
				followUsStatusCallback = null;
			}
			else if (makeFollowUsCallback != null)
				{
					makeFollowUsCallback(false);
					makeFollowUsCallback = null;
				}

		}
	}
	/// <summary>
	/// This handler only logs; it resolves no pending callback.
	/// </summary>
	private void tweetSheetCompletedEvent(bool didSucceed)
    {
        LogMsg("tweetSheetCompletedEvent didSucceed: " + didSucceed);
    }


    private void JsonResult(object result)
	{
		// Re-encodes the plugin result to JSON and reads connections from the first array entry.
		JSONArray arr = JSONArray.Parse (Prime31.Json.jsonEncode (result));
		JSONObject friendship = JSONObject.Parse(arr[0].ToString());

		string status = friendship.GetValue("connections").ToString();
		
		LogMsg (status);

		// Only the first quoted value counts. If connections renders as
		// ["following","followed_by"], the split on double quotes gives [, following, comma,
		// followed_by, ], so index 1 is following and the answer is true; with the order reversed
		// it is false.
		if(status.Split('"')[1] == "following")
		{
				followUsStatusCallback(true);
		}
		else{
			followUsStatusCallback(false);
		}
		followUsStatusCallback = null;
	}
	
	
#endregion
	
	public void LogMsg(string msg)
	{
		// Every message, successes included, is logged at error level.
		Debug.LogError ( "Twitter ::: Manager::: " + msg );
	}
}
