namespace Facebook.Unity
{
    /// <summary>
    /// Interface to a result of share
    /// </summary>
    public interface IShareResult : IResult
    {
        /// <summary>
        /// Gets the post id
        /// </summary>
        string PostId { get; }
    }
}
