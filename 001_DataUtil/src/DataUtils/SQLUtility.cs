/*
 * Runs SQL text against a DbConnection through ADO.NET and returns affected-row counts, scalars,
 * DataTables, or rows copied into OrderedTable objects or mapped to caller types. It also builds
 * parameterised INSERT, UPDATE and DELETE text and matching DbParameter arrays. A static default
 * IDbProvider, found on first use through subscribed locator delegates, supplies connections for
 * the connection-string overload and data adapters for the DataTable methods. The connection-based
 * executors build a command on the given connection, attach any parameters and transaction, and
 * open the connection only if it is closed. In finally they close it only when CloseConn is true,
 * so callers can chain several calls on one open connection and close it on the last. The query
 * builders and GetDbParameters take the same prefix, so placeholders such as @Name match the
 * parameter names.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using DataUtil.DataLayer;
using System.Collections;
using System.Data.Common;
using DataUtil.DbProviders;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core;
using System.Text;

namespace DataUtil.DataUtils
{
    /// <summary>
    /// All members are static and NewInstance only creates an empty object, so every instance and
    /// every caller in the same AppDomain shares one default provider and one locator list.
    /// </summary>
    public class SQLUtility : MarshalByRefObject
    {

        /// <summary>
        /// Cached default provider, filled lazily by DefaultProvider's getter from the locator
        /// event or assigned directly through its setter.
        /// </summary>
        private static DataUtil.DbProviders.IDbProvider _provider;
        /// <summary>
        /// Mirrors the delegates subscribed to _NullProviderLocator; the ProviderLocator add and
        /// remove accessors keep the two in step.
        /// </summary>
        private static IList<NullProviderLocatorDel> _lstProviderHandlers = new List<NullProviderLocatorDel>();

        /// <summary>
        /// The Null Provider Locator Delegate.
        /// Invoked to obtain the default provider when none has been assigned.
        /// </summary>
        private static event NullProviderLocatorDel _NullProviderLocator;

        /// <summary>
        /// Signature of a locator: it takes nothing and returns the provider to use as the default.
        /// </summary>
        public delegate DataUtil.DbProviders.IDbProvider NullProviderLocatorDel();

        /// <summary>
        /// Lets callers check that a locator is subscribed before reading DefaultProvider, whose
        /// getter invokes the event whenever no provider is cached.
        /// </summary>
        public static bool HasProviderLocatorDelegate
        {
            get { return _NullProviderLocator != null; }
        }

        /// <summary>
        /// Returns the live list itself; adding to or removing from it changes only the list, not
        /// the event that DefaultProvider invokes.
        /// </summary>
        public static IList<NullProviderLocatorDel> ProviderLocatorList
        {
            get { return _lstProviderHandlers; }
        }

        /// <summary>
        /// Public face of the private event: every subscription goes both to the event and to the
        /// list, and every removal is applied to both.
        /// </summary>
        public static event NullProviderLocatorDel ProviderLocator
        {
            add
            {

                _NullProviderLocator += value;
                _lstProviderHandlers.Add(value);
            }
            remove
            {
                _NullProviderLocator -= value;
                _lstProviderHandlers.Remove(value);
            }
        }

        /// <summary>
        /// Builds a fresh object on every read; it carries no per-instance state.
        /// </summary>
        public static SQLUtility NewInstance
        {
            get
            {
                return new SQLUtility();
            }
        }

        /// <summary>
        /// With no provider cached, a read invokes the locator event and caches the result. With
        /// several handlers, the value from the last one invoked is kept. A null result leaves the
        /// cache empty, so the next read asks again. With no locator subscribed and nothing
        /// assigned, invoking the event throws NullReferenceException. Assigning null clears the
        /// cache and forces a new lookup on the next read.
        /// </summary>
        public static DataUtil.DbProviders.IDbProvider DefaultProvider
        {
            get
            {
                if (_provider == null)
                {
                    _provider = _NullProviderLocator();
                    return _provider;
                }
                return _provider;
            }
            set
            {
                _provider = value;
            }
        }

        /// <summary>
        /// Executes the command without passing in a DbConnection object. This method simply 
        /// creates an anonymous connection and executes the sql query. 
        /// </summary>
        public static int ExecuteCommand(string ConnectionStr, string CommandText)
        {
            // The connection comes from DefaultProvider, so this may run the locator. The string
            // is assigned again because CreateNewConn is an interface call that need not set it.
            // The connection belongs to this call alone, so it is opened unconditionally and
            // always closed and disposed, even when the command throws. The result is
            // ExecuteNonQuery's affected-row count.
            DbConnection conn = DefaultProvider.CreateNewConn(ConnectionStr);
            conn.ConnectionString = ConnectionStr;

            try
            {
                DbCommand cmd = conn.CreateCommand();
                cmd.CommandText = CommandText;
                cmd.Connection = conn;

                conn.Open();

                return cmd.ExecuteNonQuery();
            }
            catch
            {
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        #region ExecuteCommand()

        /// <summary>
        /// Runs CommandText on the caller's connection and returns the affected-row count. An
        /// already open connection, such as one left open by an earlier call with CloseConn false,
        /// is reused as is. With CloseConn true the connection is closed even on failure. With
        /// false it stays open, including when this call opened it, so closing it is up to the
        /// caller.
        /// </summary>
        public static int ExecuteCommand(DbConnection conn, string CommandText, bool CloseConn)
        {
            DbCommand cmd;

            try
            {
                cmd = conn.CreateCommand();
                cmd.CommandText = CommandText;
                cmd.Connection = conn;

                if (conn.State == ConnectionState.Closed)
                    conn.Open();

                return cmd.ExecuteNonQuery();
            }
            catch
            {
                throw;
            }
            finally
            {
                if (CloseConn) conn.Close();
            }
        }

        /// <summary>
        /// Same as the overload above, but the command is enlisted in trans, which must belong to
        /// conn. Nothing here commits or rolls back; that stays with the caller even when CloseConn
        /// closes the connection.
        /// </summary>
        public static int ExecuteCommand(DbConnection conn, DbTransaction trans, string CommandText, bool CloseConn)
        {
            DbCommand cmd;

            try
            {
                cmd = conn.CreateCommand();

                cmd.CommandText = CommandText;
                cmd.Connection = conn;
                cmd.Transaction = trans;

                if (conn.State == ConnectionState.Closed)
                    conn.Open();

                return cmd.ExecuteNonQuery();
            }
            catch
            {
                throw;
            }
            finally
            {
                if (CloseConn) conn.Close();
            }
        }

        /// <summary>
        /// Adds each supplied parameter before executing. parameters is enumerated without a null
        /// check, so it must not be null; an empty array runs the text with no parameters.
        /// Parameter names must match the placeholders in CommandText, such as those produced by
        /// the Create builders with the same prefix.
        /// </summary>
        public static int ExecuteCommand(DbConnection conn, string CommandText, DbParameter[] parameters, bool CloseConn)
        {
            DbCommand cmd;
            int returnVal;
            try
            {

                cmd = conn.CreateCommand();
                cmd.CommandText = CommandText;
                cmd.Connection = conn;

                foreach (DbParameter dbp in parameters)
                {
                    cmd.Parameters.Add(dbp);
                }

                if (conn.State == ConnectionState.Closed)
                    conn.Open();

                returnVal = cmd.ExecuteNonQuery();

                return returnVal;
            }
            catch
            {
                throw;
            }
            finally
            {
                if (CloseConn) conn.Close();
            }
        }

        /// <summary>
        /// Combines the transaction and parameter forms: it enlists the command in trans, attaches
        /// parameters (which must not be null) and leaves commit or rollback to the caller.
        /// </summary>
        public static int ExecuteCommand(DbConnection conn, DbTransaction trans, string CommandText, DbParameter[] parameters, bool CloseConn)
        {
            DbCommand cmd;
            int returnVal;
            try
            {

                cmd = conn.CreateCommand();
                cmd.CommandText = CommandText;
                cmd.Connection = conn;
                cmd.Transaction = trans;

                foreach (DbParameter dbp in parameters)
                {
                    cmd.Parameters.Add(dbp);
                }

                if (conn.State == ConnectionState.Closed)
                    conn.Open();

                returnVal = cmd.ExecuteNonQuery();

                return returnVal;
            }
            catch
            {
                throw;
            }
            finally
            {
                if (CloseConn) conn.Close();
            }
        }

        #endregion


        #region ExecuteCommandScaler()

        public static object ExecuteCommandScaler(DbConnection conn, string CommandText, bool CloseConn)
        {
            DbCommand cmd;

            try
            {
                cmd = conn.CreateCommand();
                cmd.CommandText = CommandText;
                cmd.Connection = conn;

                if (conn.State == ConnectionState.Closed)
                    conn.Open();

                return cmd.ExecuteScalar();
            }
            catch
            {
                throw;
            }
            finally
            {
                if (CloseConn) conn.Close();
            }
        }

        /// <summary>
        /// Parameterised form of the scalar call; parameters must not be null.
        /// </summary>
        public static object ExecuteCommandScaler(DbConnection conn, string CommandText, DbParameter[] parameters, bool CloseConn)
        {
            DbCommand cmd;
            try
            {
                cmd = conn.CreateCommand();
                cmd.CommandText = CommandText;
                cmd.Connection = conn;

                foreach (DbParameter dbp in parameters)
                {
                    cmd.Parameters.Add(dbp);
                }

                if (conn.State == ConnectionState.Closed)
                    conn.Open();

                return cmd.ExecuteScalar();
            }
            catch
            {
                throw;
            }
            finally
            {
                if (CloseConn) conn.Close();
            }
        }

        /// <summary>
        /// Unlike the ExecuteCommand transaction overloads, CloseConn here also decides whether
        /// this call commits trans, so one flag ties closing the connection to ending the
        /// transaction.
        /// </summary>
        public static object ExecuteCommandScaler(DbConnection conn, DbTransaction trans, string CommandText, bool CloseConn)
        {
            DbCommand cmd;

            try
            {
                cmd = conn.CreateCommand();

                cmd.Transaction = trans;
                cmd.CommandText = CommandText;
                cmd.Connection = conn;

                if (conn.State == ConnectionState.Closed)
                    conn.Open();

                // With CloseConn true a successful query also commits trans; a failed one leaves it
                // uncommitted, and closing the connection rolls it back.
                object val = cmd.ExecuteScalar();
                if (CloseConn) trans.Commit();
                return val;
            }
            catch
            {
                throw;
            }
            finally
            {
                if (CloseConn)
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Parameterised version of the transactional scalar call, with the same CloseConn commit
        /// rule; parameters must not be null.
        /// </summary>
        public static object ExecuteCommandScaler(DbConnection conn, DbTransaction trans, string CommandText, DbParameter[] parameters, bool CloseConn)
        {
            DbCommand cmd;
            try
            {
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandText = CommandText;
                cmd.Connection = conn;

                foreach (DbParameter dbp in parameters)
                {
                    cmd.Parameters.Add(dbp);
                }

                if (conn.State == ConnectionState.Closed)
                    conn.Open();

                // With CloseConn true a successful query also commits trans; a failed one is not
                // committed. Pass false when the caller decides commit or rollback.
                object val = cmd.ExecuteScalar();
                if (CloseConn) trans.Commit();
                return val;
            }
            catch
            {
                throw;
            }
            finally
            {
                if (CloseConn)
                {
                    conn.Close();
                }
            }
        } 
        #endregion

        #region ExecuteCommandDA()

        /// <summary>
        /// Fills a new DataTable with every row of the result. The adapter comes from
        /// DefaultProvider's factory rather than from conn, so DefaultProvider must resolve,
        /// running the locator on first use. Because the connection is already open when Fill runs,
        /// the adapter leaves it open, and only CloseConn decides whether it is closed.
        /// </summary>
        public static DataTable ExecuteCommandDA(DbConnection conn, string CommandText, bool CloseConn)
        {
            DataTable tbl = new DataTable();

            try
            {
                DbCommand cmd = conn.CreateCommand();
                cmd.CommandText = CommandText;
                cmd.Connection = conn;

                if (conn.State == ConnectionState.Closed)
                    conn.Open();

                DbDataAdapter da = DefaultProvider.DBProviderFactory.CreateDataAdapter();
                da.SelectCommand = cmd;

                da.Fill(tbl);

                return tbl;
            }
            catch
            {
                throw;
            }
            finally
            {
                if (CloseConn) conn.Close();
            }
        }

        /// <summary>
        /// Parameterised form of the DataTable fill; parameters must not be null.
        /// </summary>
        public static DataTable ExecuteCommandDA(DbConnection conn, string CommandText, DbParameter[] parameters, bool CloseConn)
        {
            DataTable tbl = new DataTable();
            try
            {
                DbCommand cmd = conn.CreateCommand();
                cmd.CommandText = CommandText;
                cmd.Connection = conn;

                foreach (DbParameter dbp in parameters)
                {
                    cmd.Parameters.Add(dbp);
                }

                if (conn.State == ConnectionState.Closed)
                    conn.Open();

                DbDataAdapter da = DefaultProvider.DBProviderFactory.CreateDataAdapter();
                da.SelectCommand = cmd;

                da.Fill(tbl);

                return tbl;
            }
            catch
            {
                throw;
            }
            finally
            {
                if (CloseConn) conn.Close();
            }
        } 
        #endregion

        #region ExecuteReaderReturn<ClassType>

        /// <summary>
        /// Reads at most one row into an OrderedTable keyed by column name and returns null when
        /// the result has no rows. A reader whose Depth exceeds 1 throws InvalidOperationException;
        /// otherwise rows after the first are never read. Example: columns Id and Name with rows
        /// (1,'a') and (2,'b') give a table with Id=1 and Name='a'. In finally the reader is closed
        /// before the connection.
        /// </summary>
        public static OrderedTable ExecuteReaderReturn(DbConnection conn, string CommandText, bool CloseConn)
        {
            OrderedTable OTable = null;
            DbDataReader dr = null;

            try
            {
                DbCommand cmd = conn.CreateCommand();
                cmd.CommandText = CommandText;
                cmd.Connection = conn;

                if (conn.State == ConnectionState.Closed)
                    conn.Open();

                dr = cmd.ExecuteReader();

                if (dr.Depth > 1)
                {
                    throw new InvalidOperationException("OrderedTable does not support multiple rows");
                }

                if (dr.HasRows)
                {
                    OTable = new OrderedTable();
                    // HasRows being true means this first Read lands on a row, so the field loop
                    // reads real values.
                    dr.Read();
                    for (int i = 0; i < dr.FieldCount; i++)
                    {
                        OTable[dr.GetName(i)] = dr.GetValue(i);
                    }
                }
                return OTable;
            }
            catch
            {
                if (dr != null) dr.Close();

                throw;
            }
            finally
            {
                if (dr != null) dr.Close();
                if (CloseConn) conn.Close();
            }
        }

        /// <summary>
        /// Parameterised single-row read; parameters must not be null, and the result is null when
        /// there are no rows.
        /// </summary>
        public static OrderedTable ExecuteReaderReturn(DbConnection conn, string CommandText, DbParameter[] parameters, bool CloseConn)
        {
            OrderedTable OTable = null;
            DbDataReader dr = null;

            try
            {
                DbCommand cmd = conn.CreateCommand();
                cmd.CommandText = CommandText;
                cmd.Connection = conn;

                foreach (DbParameter dbp in parameters)
                {
                    cmd.Parameters.Add(dbp);
                }

                if (conn.State == ConnectionState.Closed)
                    conn.Open();

                dr = cmd.ExecuteReader();
                
                if (dr.Depth > 1)
                {
                    throw new InvalidOperationException("OrderedTable does not support multiple rows");
                }

                if (dr.HasRows)
                {
                    OTable = new OrderedTable();
                    dr.Read();
                    for (int i = 0; i < dr.FieldCount; i++)
                    {
                        OTable[dr.GetName(i)] = dr.GetValue(i); 
                    }
                }
                dr.Close();                
                return OTable;
            }
            catch
            {
                if (dr != null) dr.Close();

                throw;
            }
            finally
            {
                if (dr != null) dr.Close();
                if (CloseConn) conn.Close();
            }
        }

        /// <summary>
        /// Single-row read mapped to ClassType with no parameters; -1 leaves the command timeout at
        /// the provider default.
        /// </summary>
        public static ClassType ExecuteReaderReturn<ClassType>(DbConnection conn, string CommandText, bool CloseConn)
        {
            return ExecuteReaderReturn<ClassType>(conn, CommandText, null, -1, CloseConn);
        }

        /// <summary>
        /// Same as above with an explicit timeout in seconds; passing -1 keeps the default.
        /// </summary>
        public static ClassType ExecuteReaderReturn<ClassType>(DbConnection conn, string CommandText, int CommandTimeoutSec, bool CloseConn)
        {
            return ExecuteReaderReturn<ClassType>(conn, CommandText, null, CommandTimeoutSec, CloseConn);
        }

        /// <summary>
        /// Reads the first row as the OrderedTable overload does, then hands it to
        /// DataUtility.CopyValuesFrom to build a ClassType. Here parameters may be null. With no
        /// rows the result is default(ClassType): null for classes and zero-filled for structs.
        /// </summary>
        public static ClassType ExecuteReaderReturn<ClassType>(DbConnection conn, string CommandText, DbParameter[] parameters, int CommandTimeoutSec, bool CloseConn)
        {
            OrderedTable OTable = null;
            DbDataReader dr = null;

            try
            {
                DbCommand cmd = conn.CreateCommand();
                cmd.CommandText = CommandText;
                cmd.Connection = conn;
                // Any value other than -1, including 0, is assigned; in ADO.NET a CommandTimeout
                // of 0 means no limit.
                if (CommandTimeoutSec != -1) //if you need to set the command timeout.
                {
                    cmd.CommandTimeout = CommandTimeoutSec;
                }

                if (parameters != null)
                {
                    foreach (DbParameter dbp in parameters)
                    {
                        cmd.Parameters.Add(dbp);
                    }
                }

                if (conn.State == ConnectionState.Closed)
                    conn.Open();

                dr = cmd.ExecuteReader();

                if (dr.Depth > 1)
                {
                    throw new InvalidOperationException("OrderedTable does not support multiple rows");
                }
                if (dr.HasRows)
                {
                    OTable = new OrderedTable();
                    dr.Read();
                    for (int i = 0; i < dr.FieldCount; i++)
                    {
                        OTable[dr.GetName(i)] = dr.GetValue(i);
                    }
                }

                // OTable is non-null only when a row was read, so the mapper never receives an
                // unfilled table.
                if (OTable != null) return DataUtility.CopyValuesFrom<ClassType>(OTable);

                return default(ClassType);
            }
            catch
            {
                if (dr != null) dr.Close();

                throw;
            }
            finally
            {
                if (dr != null) dr.Close();
                if (CloseConn) conn.Close();
            }
        }

        #endregion


        #region ExecuteReaderReturnDetails

        /// <summary>
        /// Reads every row of the first result set into its own new OrderedTable and returns them
        /// in result order. An empty result gives an empty list, never null. Here parameters may be
        /// null.
        /// </summary>
        public static List<OrderedTable> ExecuteReaderReturns(DbConnection conn, string CommandText, DbParameter[] parameters, bool CloseConn)
        {
            List<OrderedTable> returnList = new List<OrderedTable>();
            OrderedTable OTable = null;
            DbDataReader dr = null;

            try
            {
                DbCommand cmd = conn.CreateCommand();
                cmd.CommandText = CommandText;
                cmd.Connection = conn;

                if (parameters != null)
                    foreach (DbParameter dbp in parameters)
                    {
                        cmd.Parameters.Add(dbp);
                    }

                if (conn.State == ConnectionState.Closed)
                    conn.Open();

                dr = cmd.ExecuteReader();

                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        OTable = new OrderedTable();
                        for (int i = 0; i < dr.FieldCount; i++)
                        {
                            OTable[dr.GetName(i)] = dr.GetValue(i);
                        }
                        returnList.Add(OTable);
                    }
                }
                dr.Close();
                return returnList;
            }
            catch
            {
                if (dr != null) dr.Close();

                throw;
            }
            finally
            {
                if (dr != null) dr.Close();
                if (CloseConn) conn.Close();
            }
        }

        /// <summary>
        /// No transaction and no parameters: passes nulls to the transaction overload, which adds
        /// the -1 timeout sentinel.
        /// </summary>
        public static List<ClassType> ExecuteReaderReturns<ClassType>(DbConnection conn, 
            string CommandText,             
            bool CloseConn)
        {
            return ExecuteReaderReturns<ClassType>(conn, 
                null, 
                CommandText,
                null, 
                CloseConn);
        }

        /// <summary>
        /// Passes through with no transaction and the -1 timeout sentinel.
        /// </summary>
        public static List<ClassType> ExecuteReaderReturns<ClassType>(DbConnection conn,
            string CommandText,
            DbParameter[] parameters,
            bool CloseConn)
        {
            return ExecuteReaderReturns<ClassType>(conn, 
                null, 
                CommandText,
                parameters, 
                -1,
                CloseConn);
        }

        /// <summary>
        /// Passes through with the -1 timeout sentinel, so the command keeps the provider's default
        /// timeout.
        /// </summary>
        public static List<ClassType> ExecuteReaderReturns<ClassType>(DbConnection conn, 
            DbTransaction trans, 
            string CommandText,
            DbParameter[] parameters, 
            bool CloseConn)
        {
            return ExecuteReaderReturns<ClassType>(conn, 
                trans, 
                CommandText, 
                parameters, 
                -1,
                CloseConn);
        }

        /// <summary>
        /// Full form reached by every generic list overload. It sets the timeout unless it is -1,
        /// enlists the command in trans only when trans is non-null, and adds parameters only when
        /// non-null. Each row is then mapped through DataUtility.CopyValuesFrom into ClassType, in
        /// result order. No rows gives an empty list, and the transaction is never committed or
        /// rolled back here.
        /// </summary>
        public static List<ClassType> ExecuteReaderReturns<ClassType>(DbConnection conn, 
            DbTransaction trans, 
            string CommandText, 
            DbParameter[] parameters, 
            int CommandTimeoutSec, 
            bool CloseConn)
        {
            List<ClassType> returnList = new List<ClassType>();
            OrderedTable OTable = null;
            DbDataReader dr = null;

            try
            {
                DbCommand cmd = conn.CreateCommand();
                cmd.CommandText = CommandText;
                cmd.Connection = conn;
                if (CommandTimeoutSec != -1) //if you need to set the command timeout.
                {
                    cmd.CommandTimeout = CommandTimeoutSec;
                }

                if(trans!=null)
                {
                    cmd.Transaction = trans;
                }

                if (parameters != null)
                {
                    foreach (DbParameter dbp in parameters)
                    {
                        cmd.Parameters.Add(dbp);
                    }
                }

                if (conn.State == ConnectionState.Closed)
                    conn.Open();

                dr = cmd.ExecuteReader();

                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        OTable = new OrderedTable();
                        for (int i = 0; i < dr.FieldCount; i++)
                        {
                            OTable[dr.GetName(i)] = dr.GetValue(i);
                        }
                        returnList.Add(DataUtility.CopyValuesFrom<ClassType>(OTable));
                    }
                }
                dr.Close();
                return returnList;
            }
            catch
            {
                if (dr != null) dr.Close();

                throw;
            }
            finally
            {
                if (dr != null) dr.Close();
                if (CloseConn) conn.Close();
            }
        }

        #endregion


        #region CreateXXXQuery

        public static string CreateInsertNamedValues(Hashtable table, string ParameterPrefix)
        {
            StringBuilder strbuildQry = new StringBuilder();

            strbuildQry.Append(" (");
            foreach (string key in table.Keys)
            {
                strbuildQry.Append(key);
                strbuildQry.Append(",");
            }
            // Drops the comma after the last key, which assumes the table holds at least one key.
            strbuildQry.Remove(strbuildQry.Length - 1, 1);
            strbuildQry.Append(") VALUES(");
            foreach (string key in table.Keys)
            {
                strbuildQry.Append(ParameterPrefix);
                strbuildQry.Append(key);
                strbuildQry.Append(",");
            }
            strbuildQry.Remove(strbuildQry.Length - 1, 1);
            strbuildQry.Append(");");

            string strQry = strbuildQry.ToString();

            return strQry;
        }

        /// <summary>
        /// BE CAREFUL OF USING THIS METHOD WITH NAMED DBPARAMETERS - CHANGING TO VALUES IN THIS PLACE IN THIS WAY
        /// WILL BE EXTREMELY UNSAFE - MAKE SURE YOU KNOW WHAT YOU ARE DOING!!!!
        /// </summary>
        public static string CreateInsertQuery(string DBTableName, Hashtable table, string ParameterPrefix)
        {
            // Example: Person with keys Name and Age and prefix "@" gives "INSERT INTO Person
            // (Name,Age) VALUES(@Name,@Age);SELECT @@IDENTITY;", with column order following the
            // Hashtable. The table name and keys go into the text as given; only the values travel
            // as parameters. The trailing select returns the last identity value created in the
            // session, which ExecuteCommandScaler hands back.
            StringBuilder strbuildQry = new StringBuilder();

            strbuildQry.Append("INSERT INTO "); strbuildQry.Append(DBTableName);
            strbuildQry.Append(" (");
            foreach (string key in table.Keys)
            {
                strbuildQry.Append(key);
                strbuildQry.Append(",");
            }
            strbuildQry.Remove(strbuildQry.Length - 1, 1);
            strbuildQry.Append(") VALUES(");
            foreach (string key in table.Keys)
            {
                strbuildQry.Append(ParameterPrefix);
                strbuildQry.Append(key);
                strbuildQry.Append(",");
            }
            strbuildQry.Remove(strbuildQry.Length - 1, 1);
            strbuildQry.Append(");SELECT @@IDENTITY;");

            string strQry = strbuildQry.ToString();

            return strQry;
        }

        /// <summary>
        /// BE CAREFUL OF USING THIS METHOD WITH NAMED DBPARAMETERS - CHANGING TO VALUES IN THIS PLACE IN THIS WAY
        /// WILL BE EXTREMELY UNSAFE - MAKE SURE YOU KNOW WHAT YOU ARE DOING!!!!
        /// </summary>
        public static string CreateInsertQuery(string DBTableName, Hashtable table, string ParameterPrefix, bool ExcludeIdentity)
        {
            // Builds the same text as the three-argument overload, except that ExcludeIdentity
            // true ends at ");" without the identity select, so the batch returns no result set.
            StringBuilder strbuildQry = new StringBuilder();

            strbuildQry.Append("INSERT INTO "); strbuildQry.Append(DBTableName);
            strbuildQry.Append(" (");
            foreach (string key in table.Keys)
            {
                strbuildQry.Append(key);
                strbuildQry.Append(",");
            }
            strbuildQry.Remove(strbuildQry.Length - 1, 1);
            strbuildQry.Append(") VALUES(");
            foreach (string key in table.Keys)
            {
                strbuildQry.Append(ParameterPrefix);
                strbuildQry.Append(key);
                strbuildQry.Append(",");
            }
            strbuildQry.Remove(strbuildQry.Length - 1, 1);

            if (!ExcludeIdentity)
                strbuildQry.Append(");SELECT @@IDENTITY;");
            else
                strbuildQry.Append(");");

            string strQry = strbuildQry.ToString();

            return strQry;
        }

        /// <summary>
        /// BE CAREFUL OF USING THIS METHOD WITH NAMED DBPARAMETERS - CHANGING TO VALUES IN THIS PLACE IN THIS WAY
        /// WILL BE EXTREMELY UNSAFE - MAKE SURE YOU KNOW WHAT YOU ARE DOING!!!!
        /// </summary>
        public static string CreateUpdateQuery(string DBTableName, Hashtable table, string ParameterPrefix)
        {
            // Builds an UPDATE with no WHERE clause, so executing it changes every row of the
            // table. Example: Person with keys Name and Age and prefix "@" gives "UPDATE Person
            // SET Name = @Name,Age = @Age;".
            StringBuilder strbuildQry = new StringBuilder();

            strbuildQry.Append("UPDATE "); strbuildQry.Append(DBTableName);
            strbuildQry.Append(" SET ");
            foreach (string key in table.Keys)
            {
                strbuildQry.Append(key); strbuildQry.Append(" = " + ParameterPrefix); strbuildQry.Append(key); strbuildQry.Append(",");
            }
            strbuildQry.Remove(strbuildQry.Length - 1, 1);
            strbuildQry.Append(";");

            string strQry = strbuildQry.ToString();

            return strQry;
        }

        /// <summary>
        /// BE CAREFUL OF USING THIS METHOD WITH NAMED DBPARAMETERS - CHANGING TO VALUES IN THIS PLACE IN THIS WAY
        /// WILL BE EXTREMELY UNSAFE - MAKE SURE YOU KNOW WHAT YOU ARE DOING!!!!
        /// </summary>
        public static string CreateUpdateQuery(string DBTableName, Hashtable table, string ParameterPrefix, string WherePrimaryKeyID)
        {
            // The key named WherePrimaryKeyID is left out of SET and used in WHERE instead.
            // Example: keys Id and Name, WherePrimaryKeyID Id and prefix "@" give "UPDATE Person
            // SET Name = @Name WHERE Id = @Id;", so one GetDbParameters call covers every key, Id
            // included. With WherePrimaryKeyID null, no key is skipped and no WHERE is added. The
            // comma removal needs at least one non-key column.
            StringBuilder strbuildQry = new StringBuilder();

            strbuildQry.Append("UPDATE "); strbuildQry.Append(DBTableName);
            strbuildQry.Append(" SET ");

            foreach (string key in table.Keys)
            {
                if (key != WherePrimaryKeyID)
                {
                    strbuildQry.Append(key); strbuildQry.Append(" = " + ParameterPrefix); strbuildQry.Append(key); strbuildQry.Append(",");
                }
            }

            strbuildQry.Remove(strbuildQry.Length - 1, 1);

            if (WherePrimaryKeyID != null)
            {
                strbuildQry.Append(" WHERE "); strbuildQry.Append(WherePrimaryKeyID); strbuildQry.Append(String.Format(" = {0}", ParameterPrefix)); strbuildQry.Append(WherePrimaryKeyID);
            }
            strbuildQry.Append(";");

            string strQry = strbuildQry.ToString();

            return strQry;
        }

        public static string CreateDeleteQuery(string DBTableName, string ParameterPrefix, string WherePrimaryKeyID)
        {
            StringBuilder strbuildQry = new StringBuilder();

            strbuildQry.Append("DELETE FROM "); strbuildQry.Append(DBTableName);
            strbuildQry.Append(" WHERE "); strbuildQry.Append(WherePrimaryKeyID); strbuildQry.Append(String.Format(" = {0}", ParameterPrefix)); strbuildQry.Append(WherePrimaryKeyID); strbuildQry.Append(";");
            string strQry = strbuildQry.ToString();

            return strQry;
        }
        #endregion


        public static DbParameterType[] GetDbParameters<DbParameterType>(OrderedTable tbl, DbProviderFactory factory, string ParamPrefix)
        {
            DbParameter dbp = null;
            DbParameterType[] param = new DbParameterType[tbl.Count];
            int count = 0;
            foreach (string col in tbl.HashTable.Keys)
            {
                dbp = factory.CreateParameter();
                dbp.ParameterName = ParamPrefix + col;
                dbp.Value = (tbl[col] == null) ? DBNull.Value : tbl[col];
                param[count] = (DbParameterType)((object)dbp);
                count++;
            }
            return param;
        }

        /// <summary>
        /// This is useful when converting different sql types, ex: NTEXT to NVARCHAR(MAX).
        /// The method will itterate through the DbParameters and Change the type to the one specified.
        /// NTEXT is no longer supported by SQL SERVER from here:
        /// http://www.vistadb.net/kb/386/error-using-transactsql.aspx
        /// </summary>
        /// <returns>DbParameters</returns>
        public static SqlParameter[] ChangeSqlParametersType(SqlParameter[] pars, SqlDbType fromDBType, SqlDbType toDBType)
        {
            // Changes the given parameters in place and returns the same array, so the caller's
            // array sees the change. Example: with NText as fromDBType and NVarChar as toDBType,
            // every NText parameter becomes NVarChar and all others are left as they are.
            foreach (SqlParameter par in pars)
            {
                if (par.SqlDbType == fromDBType) //changing is required
                {
                    par.SqlDbType = toDBType;
                }
            }
            return pars;
        }

        /// <summary>
        /// Returns Count new blank parameters from factory for the caller to name and fill. Count 0
        /// gives an empty array; a negative Count throws OverflowException when the array is
        /// created.
        /// </summary>
        public static DbParameter[] CreateDbParameters(int Count, DbProviderFactory factory)
        {
            DbParameter[] arr = new DbParameter[Count];

            for (int i = 0; i < arr.Length; i++)
            {
                arr[i] = factory.CreateParameter();
            }

            return arr;
        }
    }
}
