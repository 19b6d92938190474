using System;
using System.Collections.Generic;
using Prime31;
using Xunit;

/// <summary>TWManager with the stand-in playing Twitter (job 18).</summary>
public class TWManagerTests : IDisposable
{
	readonly TWManager manager = new TWManager();
	readonly List<string> answers = new List<string>();

	/// <summary>
	/// Builds a callback that records its name and the result it was given.
	/// </summary>
	Action<bool> Answer(string name) => ok => answers.Add(name + " " + ok);

	public void Dispose()
	{
		manager.UnregisterDelegates();
		TwitterCombo.logout();
	}

	[Fact]
	public void LoginIsAnsweredByTheServiceThenAtOnceWhenSignedIn()
	{
		manager.Login(Answer("first"));
		TwitterManager.loginFailed("denied");
		TwitterManager.loginSucceeded("someone");
		manager.Login(Answer("second"));
		// The first login takes both the failure and the success, in order; once signed in, the
		// second is answered at once.
		Assert.Equal(new[] { "first False", "first True", "second True" }, answers);
		Assert.Equal("someone", manager.TWUserName);
		manager.Logout();
		Assert.False(manager.isUserLoggin());
	}

	[Fact]
	public void LoginWithNoCallbackWhenSignedInAnswersNoOne()
	{
		TwitterManager.loginSucceeded("someone");
		manager.Login(null);
		Assert.Equal("someone", manager.TWUserName);
	}

	[Fact]
	public void RequestAnswersGoToTheFirstWaitingCallbackInOrder()
	{
		manager.MakeFollowUs(Answer("follow"));
		manager.FollowUsStatus(Answer("status"));
		manager.PostRequest("GET", "1.1/statuses/home_timeline.json", new Dictionary<string, string>(), Answer("request"));
		manager.PostDialog("hello", "/tmp/shot.png", Answer("post"));
		Assert.Equal("/tmp/shot.png", TwitterCombo.lastImagePath);
		TwitterManager.requestDidFinish(new Dictionary<string, object>());
		TwitterManager.requestDidFail("timeout");
		TwitterManager.requestDidFinish(null);
		TwitterManager.requestDidFinish("done");
		// Answers reach the callbacks last registered first: the dictionary goes to the post, the
		// failure to the request, null to the status check, which reads it as not following, and
		// "done" to the follow.
		Assert.Equal(new[] { "post True", "request False", "status False", "follow True" }, answers);
	}

	[Theory]
	[InlineData("following", true)]
	[InlineData("none", false)]
	public void FollowStatusIsReadFromTheLookupsConnections(string connection, bool follows)
	{
		manager.FollowUsStatus(Answer("status"));
		// A lookup with one user whose connections include "following" means the account is
		// followed; "none" means it is not.
		TwitterManager.requestDidFinish(new List<object> {
			new Dictionary<string, object> { { "screen_name", "LannoLin" }, { "connections", new List<object> { connection } } } });
		Assert.Equal(new[] { "status " + follows }, answers);
	}

	[Fact]
	public void MakeFollowUsAsksToFollowTheAccount()
	{
		manager.MakeFollowUs(Answer("follow"));
		Assert.Equal("POST", TwitterCombo.lastMethod);
		Assert.Equal("1.1/friendships/create.json", TwitterCombo.lastPath);
		Assert.Equal("LannoLin", TwitterCombo.lastParameters["screen_name"]);
	}
}
