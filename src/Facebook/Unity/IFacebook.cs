namespace Facebook.Unity
{
    /// <summary>
    /// T must be an IResult, so every answer carries Error and Cancelled.
    /// </summary>
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public delegate void InitDelegate();

    public enum OGActionType
    {
        /// <summary>
        /// Sends an <see cref="IShareResult">IShareResult</see>
        /// </summary>
        SEND,

        /// <summary>
        /// Sends an <see cref="IAppRequestResult">IAppRequestResult</see>
        /// </summary>
        ASKFOR,
        
        /// <summary>
        /// Sends an <see cref="IResult">IResult</see>
        /// </summary>
        TURN
    }
}
