// Stand-in for VistaDB's ADO.NET provider factory (the VistaDB engine is not to be had here).
// It hands every object on to Mono's SQLite provider, so "Data Source=<file>" opens an SQLite file.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace VistaDB.Provider
{
    public class VistaDBProviderFactory : DbProviderFactory
    {
        public static readonly VistaDBProviderFactory Instance = new VistaDBProviderFactory();

        public override DbConnection CreateConnection() { return new SqliteConnection(); }
        public override DbCommand CreateCommand() { return new SqliteCommand(); }
        public override DbParameter CreateParameter() { return new SqliteParameter(); }
        public override DbDataAdapter CreateDataAdapter() { return new SqliteDataAdapter(); }
        public override DbConnectionStringBuilder CreateConnectionStringBuilder() { return new SqliteConnectionStringBuilder(); }
        public override DbCommandBuilder CreateCommandBuilder() { return new SqliteCommandBuilder(); }
    }
}
