using System.Collections.Generic;

namespace Facebook.Unity
{
    /// <summary>
    /// Result
    /// </summary>
    public interface IResult
    {
        /// <summary>
        /// Gets any errors
        /// </summary>
        string Error { get; }

        /// <summary>
        /// Gets all parsed results of the operation
        /// </summary>
        IDictionary<string, object> ResultDictionary { get; }

        /// <summary>
        /// Gets the raw jsonResult of the operation
        /// </summary>
        string RawResult { get; }

        /// <summary>
        /// Gets whether the operation was cancelled (by closing the window etc)
        /// </summary>
        bool Cancelled { get; }
    }
}
