/*
 * Exception type the data layer throws when a statement in a batch fails, carrying a message and
 * optionally the underlying exception.
 */
using System;

namespace TorvoVo.Database
{
    /// <summary>
    /// A class to report exceptions while doing database operation.
    /// </summary>
    public class SqlException : Exception
    {
        public SqlException()
            : base()
        {
        }

        public SqlException(string info)
            : base(info)
        {

        }

        public SqlException(string info,Exception innerException)
            : base(info,innerException)
        {

        }
    }
}
