namespace Facebook.Unity
{
    /// <summary>
    /// Represents the result of a refresh for the access token
    /// </summary>
    public interface IAccessTokenRefreshResult : IResult
    {
        /// <summary>
        /// Gets the AccessToken
        /// </summary>
        AccessToken AccessToken { get; }
    }
}
