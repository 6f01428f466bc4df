/*
 * Supplies SQL Server connections through the IDbProvider contract. The connection string and
 * factory live in static fields, so every SQLProvider instance shares them, and setting either one
 * on any instance changes it for all. The factory falls back to SqlClientFactory.Instance when
 * none is set.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;

namespace DataUtil.DbProviders
{
    public class SQLProvider : IDbProvider
    {
        private static DbProviderFactory _factory;
        private static string _ConnectionString;

        public string ConnectionString
        {
            get { return SQLProvider._ConnectionString; }
            set { SQLProvider._ConnectionString = value; }
        }

        /// <summary>
        /// Uses the shared connection string and throws when none has been assigned.
        /// </summary>
        public DbConnection CreateNewConn()
        {
            if (ConnectionString == null)
                throw new Exception("Connection string was not initialised");

            return CreateNewConn(ConnectionString);
        }

        /// <summary>
        /// Creates a connection from the shared factory with the given string and returns it
        /// unopened.
        /// </summary>
        public DbConnection CreateNewConn(string DefaultConnStr)
        {
            DbConnection _conn = DBProviderFactory.CreateConnection();
            _conn.ConnectionString = DefaultConnStr;
            return _conn;
        }

#region IDbProvider Members

        /// <summary>
        /// Assigning null makes the next read fall back to SqlClientFactory.Instance.
        /// </summary>
        public DbProviderFactory DBProviderFactory
        {
            get
            {
                if (_factory == null)
                {
                    _factory = SqlClientFactory.Instance;
                    return _factory;
                }
                return _factory;
            }
            set { _factory = value; }
        }

#endregion
    }
}
