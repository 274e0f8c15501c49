using System.Data.OleDb;
using LWDataArchive.DataContract;
using LWDataArchive.Interface;

namespace LWDataArchive
{
    /// <summary>
    /// Contract for pulling sample rows from the archive with a caller-supplied query; results come
    /// back only through the callback, not as a return value.
    /// </summary>
    internal interface ISampleSelector
    {
        /// <summary>
        /// Gets the ConnManager.
        /// </summary>
        /// <value>The conn manager.</value>
        IConnectionManager ConnManager { get; }

        /// <summary>
        /// Gets the query.
        /// </summary>
        /// <value>The query.</value>
        string Query { get; }

        /// <summary>
        /// Gets the samples.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <param name="callback">The callback.</param>
        void GetSamples(string query, ISampleArchiveCallBack callback);
    }
}
