namespace Facebook.Unity
{
    /// <summary>
    /// Enumeration of platform in which the library has been compiled in.
    /// </summary>
    public enum FacebookUnityPlatform
    {
        /// <summary>
        /// Platform has not been determined.
        /// </summary>
        Unknown,

        /// <summary>
        /// Build is for android.
        /// </summary>
        Android,

        /// <summary>
        /// Build is for iOS.
        /// </summary>
        IOS,

        /// <summary>
        /// Build is for WebGL.
        /// </summary>
        WebGL,

        /// <summary>
        /// Build is for WebPlayer.
        /// </summary>
        WebPlayer,
    }

    /// <summary>
    /// The Http methods used in GraphAPI requests.
    /// </summary>
    public enum HttpMethod
    {
        /// <summary>
        /// Used for Get requests.
        /// </summary>
        GET,

        /// <summary>
        /// Used for Post requests.
        /// </summary>
        POST,

        /// <summary>
        /// Used for Delete requests.
        /// </summary>
        DELETE
    }
}
