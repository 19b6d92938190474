namespace Facebook.Unity
{
    /// <summary>
    /// Result for login
    /// </summary>
    public interface ILoginResult : IResult
    {
        /// <summary>
        /// Gets the access token
        /// </summary>
        AccessToken AccessToken { get; }
    }
}
