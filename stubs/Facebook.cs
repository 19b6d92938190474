// Stand-in for two types of the Facebook SDK that its interfaces in src/Facebook name; nothing
// calls them.
namespace Facebook.Unity
{
	public class AccessToken { }

	public interface IFacebookCallbackHandler { }
}
