using System.Collections.Generic;

namespace Facebook.Unity
{
    /// <summary>
    /// Inteface to a result of app request
    /// </summary>
    public interface IAppRequestResult : IResult
    {
        /// <summary>
        /// Gets the request id
        /// </summary>
        string RequestID { get; }

        /// <summary>
        /// Gets the list of people the request was sent to
        /// </summary>
        IEnumerable<string> To { get; }
    }
}
