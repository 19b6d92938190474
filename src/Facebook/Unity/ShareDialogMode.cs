namespace Facebook.Unity
{
    /// <summary>
    /// Modes for a share dialog
    /// </summary>
    public enum ShareDialogMode
    {
        /// <summary>
        /// No mode is set, defaults to automatic
        /// </summary>
        AUTOMATIC,

        /// <summary>
        /// Native based.
        /// </summary>
        NATIVE,

        /// <summary>
        /// Web.
        /// </summary>
        WEB,

        /// <summary>
        /// Feed.
        /// </summary>
        FEED,
    }
}
