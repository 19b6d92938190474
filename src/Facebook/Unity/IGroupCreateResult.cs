namespace Facebook.Unity
{
    /// <summary>
    /// Result of group create
    /// </summary>
    public interface IGroupCreateResult : IResult
    {
        /// <summary>
        /// Gets the group id
        /// </summary>
        string GroupId { get; }
    }
}
