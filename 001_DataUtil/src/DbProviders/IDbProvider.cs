using System.Data.Common;

namespace DataUtil.DbProviders
{
    /// <summary>
    /// Supplies database connections for a DbProviderFactory and connection string; implementations
    /// decide how the string passed to the second overload is used.
    /// </summary>
    public interface IDbProvider
    {
        /// <summary>
        /// Gets or sets the connection string.
        /// </summary>
        /// <value>The connection string.</value>
        string ConnectionString { get; set; }

        /// <summary>
        /// Gets or sets the DB provider factory.
        /// </summary>
        /// <value>The DB provider factory.</value>
        DbProviderFactory DBProviderFactory { get; set; }

        /// <summary>
        /// Creates the new conn.
        /// </summary>
        /// <returns></returns>
        DbConnection CreateNewConn();

        /// <summary>
        /// Creates the new conn.
        /// </summary>
        /// <param name="DefaultConnStr">The default conn STR.</param>
        /// <returns></returns>
        DbConnection CreateNewConn(string DefaultConnStr);
    }
}
