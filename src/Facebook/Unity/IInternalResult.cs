namespace Facebook.Unity
{
    /// <summary>
    /// Result that carries the id of the callback it answers
    /// </summary>
    internal interface IInternalResult : IResult
    {
        /// <summary>
        /// Gets the callback id
        /// </summary>
        string CallbackId { get; }
    }
}
