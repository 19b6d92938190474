using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    /// <summary>
    /// Result for httprequest
    /// </summary>
    public interface IGraphResult : IResult
    {
        /// <summary>
        /// Gets the list of results if any
        /// </summary>
        IList<object> ResultList { get; }

        /// <summary>
        /// Gets the texture if any
        /// </summary>
        Texture2D Texture { get; }
    }
}
