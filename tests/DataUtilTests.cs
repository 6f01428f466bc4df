/*
 * Tests DataUtil's SQLUtility, SQLProvider, OrderedTable and DataUtility against a temporary
 * SQLite file opened through VistaDBProviderFactory. It also uses SqlClient's factory and types
 * for parameter building and EF6's DbConfiguration for provider registration. Item, Shade,
 * EnumItem, Source and Target are small types that the mapping methods match by property name.
 * SQLUtility.DefaultProvider and the SQLProvider settings are static: SQLUtilityTests sets
 * DefaultProvider in its constructor and ProviderTests replaces it. Both classes are in the
 * Registry collection, so xUnit runs them one at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Infrastructure.DependencyResolution;
using System.Data.Entity.SqlServer;
using System.Data.SqlClient;
using System.IO;
using DataUtil.DataLayer;
using DataUtil.DataUtils;
using DataUtil.DbEntityConfiguration;
using DataUtil.DbProviders;
using VistaDB.Entity;
using VistaDB.Provider;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Properties match the Item table's columns by name. Id is long, matching the 64-bit integers
    /// SQLite returns, as seen in the 2L counts.
    /// </summary>
    public class Item
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public double Price { get; set; }
    }

    /// <summary>
    /// GetEnumValuesAndNames turns Red__Blue_Green into Red/Blue Green, so a double underscore
    /// becomes a slash and a single one a space.
    /// </summary>
    public enum Shade { Red__Blue_Green = 1, Plain = 2 }

    /// <summary>
    /// The shape GetEnumValuesAndNames fills: Value gets each member's number and Name its
    /// converted text.
    /// </summary>
    public class EnumItem
    {
        public int Value { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Source has int and int? properties where Target has long?, so copying between them needs
    /// conversion. Secret is the name the tests pass to be ignored.
    /// </summary>
    public class Source
    {
        public int Count { get; set; }
        public int? Maybe { get; set; }
        public string Secret { get; set; }
    }

    public class Target
    {
        public long? Count { get; set; }
        public long? Maybe { get; set; }
        public string Secret { get; set; }
    }

    /// <summary>
    /// Each test gets a new file with an empty Item table. SQLUtility.DefaultProvider points at
    /// that file, and Dispose deletes it.
    /// </summary>
    [Collection("Registry")]
    public class SQLUtilityTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own file name.
        /// </summary>
        readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".vdb6");

        public SQLUtilityTests()
        {
            SQLUtility.DefaultProvider = new SQLProvider { DBProviderFactory = VistaDBProviderFactory.Instance, ConnectionString = "Data Source=" + file };
            // Id INTEGER PRIMARY KEY lets SQLite assign ids 1, 2 and so on. ORDER BY Id therefore
            // follows insert order: pen first, ink second.
            SQLUtility.ExecuteCommand("Data Source=" + file, "CREATE TABLE Item (Id INTEGER PRIMARY KEY, Name TEXT, Price DOUBLE)");
        }

        public void Dispose() { File.Delete(file); }

        DbConnection Conn() { return SQLUtility.DefaultProvider.CreateNewConn(); }

        DbParameter[] Pars(string name, double price)
        {
            OrderedTable row = new OrderedTable();
            row["Name"] = name;
            row["Price"] = price;
            return SQLUtility.GetDbParameters<DbParameter>(row, VistaDBProviderFactory.Instance, "@");
        }

        /// <summary>
        /// The last argument, true, closes the connection after the call, while false leaves it
        /// open. Scalar and reader calls return long counts, the first row or null, typed objects
        /// or lists.
        /// </summary>
        [Fact]
        public void CommandsReadersAndAdapterRunOnAnSQLiteFile()
        {
            DbConnection conn = Conn();
            Assert.Equal(1, SQLUtility.ExecuteCommand(conn, "INSERT INTO Item (Name, Price) VALUES (@Name, @Price)", Pars("pen", 2.5), false));
            Assert.Equal(ConnectionState.Open, conn.State);
            SQLUtility.ExecuteCommand(conn, "INSERT INTO Item (Name, Price) VALUES ('ink', 1)", true);
            Assert.Equal(ConnectionState.Closed, conn.State);

            // COUNT(*) comes back as a long, hence 2L rather than 2.
            Assert.Equal(2L, SQLUtility.ExecuteCommandScaler(conn, "SELECT COUNT(*) FROM Item", true));
            Assert.Equal(1L, SQLUtility.ExecuteCommandScaler(conn, "SELECT COUNT(*) FROM Item WHERE Name = @Name AND Price = @Price", Pars("pen", 2.5), true));
            DataTable tbl = SQLUtility.ExecuteCommandDA(conn, "SELECT * FROM Item ORDER BY Id", true);
            Assert.Equal("ink", tbl.Rows[1]["Name"]);

            // Only the first row is returned, here pen from Id 1. A query with no row gives null.
            OrderedTable first = SQLUtility.ExecuteReaderReturn(conn, "SELECT Name, Price FROM Item ORDER BY Id", true);
            Assert.Equal("pen", first["Name"]);
            Assert.Null(SQLUtility.ExecuteReaderReturn(conn, "SELECT * FROM Item WHERE Id = 99", true));
            Item typed = SQLUtility.ExecuteReaderReturn<Item>(conn, "SELECT * FROM Item WHERE Name = @Name AND Price = @Price", Pars("pen", 2.5), 30, true);
            Assert.Equal(2.5, typed.Price);
            Assert.Null(SQLUtility.ExecuteReaderReturn<Item>(conn, "SELECT * FROM Item WHERE Id = 99", true));
            List<Item> items = SQLUtility.ExecuteReaderReturns<Item>(conn, "SELECT * FROM Item ORDER BY Id", true);
            Assert.Equal(new[] { "pen", "ink" }, items.ConvertAll(i => i.Name));
            Assert.Equal(2, SQLUtility.ExecuteReaderReturns(conn, "SELECT * FROM Item", null, true).Count);
            // No rows gives an empty list, not null.
            Assert.Empty(SQLUtility.ExecuteReaderReturns<Item>(conn, "SELECT * FROM Item WHERE Id = 99", true));
        }

        [Fact]
        public void TransactionsCommitOrRollBack()
        {
            DbConnection conn = Conn();
            conn.Open();
            DbTransaction trans = conn.BeginTransaction();
            SQLUtility.ExecuteCommand(conn, trans, "INSERT INTO Item (Name, Price) VALUES (@Name, @Price)", Pars("gone", 1), false);
            trans.Rollback();
            trans = conn.BeginTransaction();
            SQLUtility.ExecuteCommand(conn, trans, "INSERT INTO Item (Name, Price) VALUES ('kept', 3)", false);
            // CloseConn true commits the transaction it was given.
            Assert.Equal(1L, SQLUtility.ExecuteCommandScaler(conn, trans, "SELECT COUNT(*) FROM Item", true));
            Assert.Equal(ConnectionState.Closed, conn.State);
            // A failed query with CloseConn true commits nothing.
            conn.Open();
            trans = conn.BeginTransaction();
            SQLUtility.ExecuteCommand(conn, trans, "INSERT INTO Item (Name, Price) VALUES ('lost', 4)", false);
            Assert.ThrowsAny<DbException>(() => SQLUtility.ExecuteCommandScaler(conn, trans, "SELECT COUNT(*) FROM Missing", true));
            // This Open succeeds only because the failed call closed the connection; Open on an
            // open connection would throw.
            conn.Open();
            trans = conn.BeginTransaction();
            SQLUtility.ExecuteCommand(conn, trans, "INSERT INTO Item (Name, Price) VALUES ('lost', 4)", false);
            Assert.ThrowsAny<DbException>(() => SQLUtility.ExecuteCommandScaler(conn, trans, "SELECT COUNT(*) FROM Missing WHERE Name = @Name AND Price = @Price", Pars("x", 1), true));
            // The transaction and the parameters may be null. A single row named kept proves gone
            // was rolled back and neither lost insert was committed.
            List<Item> left = SQLUtility.ExecuteReaderReturns<Item>(conn, null, "SELECT * FROM Item", null, true);
            Assert.Equal("kept", Assert.Single(left).Name);
        }

        [Fact]
        public void AFailingCommandThrowsAndStillClosesItsConnection()
        {
            // The overload that takes a connection string also throws a DbException when the table
            // is missing.
            Assert.ThrowsAny<DbException>(() => SQLUtility.ExecuteCommand("Data Source=" + file, "INSERT INTO Missing VALUES (1)"));
            DbConnection conn = Conn();
            Assert.ThrowsAny<DbException>(() => SQLUtility.ExecuteReaderReturn(conn, "SELECT * FROM Missing", true));
            Assert.Equal(ConnectionState.Closed, conn.State);
        }
    }

    [Collection("Registry")]
    public class ProviderTests
    {
        /// <summary>
        /// While DefaultProvider is null, reading it asks the added locator, which returns found.
        /// ProviderLocatorList follows each += and -=. After the locator is removed,
        /// DefaultProvider still returns found, so the value from the first lookup is kept.
        /// </summary>
        [Fact]
        public void DefaultProviderFallsBackToTheLocatorsAndKeepsTheListInStep()
        {
            IDbProvider found = new SQLProvider();
            SQLUtility.NullProviderLocatorDel locator = () => found;
            SQLUtility.DefaultProvider = null;
            SQLUtility.ProviderLocator += locator;
            try
            {
                Assert.Contains(locator, SQLUtility.ProviderLocatorList);
                Assert.True(SQLUtility.HasProviderLocatorDelegate);
                Assert.Same(found, SQLUtility.DefaultProvider);
            }
            finally
            {
                SQLUtility.ProviderLocator -= locator;
            }
            Assert.DoesNotContain(locator, SQLUtility.ProviderLocatorList);
            Assert.Same(found, SQLUtility.DefaultProvider);
        }

        /// <summary>
        /// Settings set through one SQLProvider are seen through the other, so they are shared
        /// across instances. A null factory reads back as SqlClientFactory.Instance. A null
        /// connection string makes CreateNewConn throw.
        /// </summary>
        [Fact]
        public void SQLProviderSharesItsSettingsAndDefaultsToSqlClient()
        {
            SQLProvider a = new SQLProvider(), b = new SQLProvider();
            a.DBProviderFactory = null;
            Assert.Same(SqlClientFactory.Instance, b.DBProviderFactory);
            a.ConnectionString = null;
            // Assert.Throws needs the exact type Exception, not a subclass of it.
            Assert.Throws<Exception>(() => b.CreateNewConn());
            a.DBProviderFactory = VistaDBProviderFactory.Instance;
            b.ConnectionString = "Data Source=x.vdb6";
            Assert.Equal("Data Source=x.vdb6", a.CreateNewConn().ConnectionString);
        }

        /// <summary>
        /// After EFMultiDbConfiguration is set, EF6's resolver returns the VistaDB factory and
        /// services for System.Data.VistaDB6. It returns SqlProviderServices for
        /// System.Data.SqlClient.
        /// </summary>
        [Fact]
        public void EFMultiDbConfigurationRegistersBothProviders()
        {
            DbConfiguration.SetConfiguration(new EFMultiDbConfiguration());
            IDbDependencyResolver resolver = DbConfiguration.DependencyResolver;
            Assert.Same(VistaDBProviderFactory.Instance, resolver.GetService<DbProviderFactory>("System.Data.VistaDB6"));
            Assert.Same(VistaDBProviderServices.Instance, resolver.GetService<DbProviderServices>("System.Data.VistaDB6"));
            Assert.Same(SqlProviderServices.Instance, resolver.GetService<DbProviderServices>("System.Data.SqlClient"));
        }
    }

    public class QueryTextTests
    {
        /// <summary>
        /// A one-entry Hashtable, so the generated text has a single, fixed column order.
        /// </summary>
        static Hashtable One(string key) { return new Hashtable { { key, 1 } }; }

        [Fact]
        public void EachQueryBuilderGivesItsText()
        {
            // The named values part starts with a space and ends in a semicolon. CreateInsertQuery
            // adds SELECT @@IDENTITY; unless its last argument is true.
            Assert.Equal(" (A) VALUES(@A);", SQLUtility.CreateInsertNamedValues(One("A"), "@"));
            Assert.Equal("INSERT INTO T (A) VALUES(@A);SELECT @@IDENTITY;", SQLUtility.CreateInsertQuery("T", One("A"), "@"));
            Assert.Equal("INSERT INTO T (A) VALUES(@A);", SQLUtility.CreateInsertQuery("T", One("A"), "@", true));
            Assert.Equal("INSERT INTO T (A) VALUES(@A);SELECT @@IDENTITY;", SQLUtility.CreateInsertQuery("T", One("A"), "@", false));
            Assert.Equal("UPDATE T SET A = @A;", SQLUtility.CreateUpdateQuery("T", One("A"), "@"));
            // Hashtable order is not fixed, but Id is the key field and goes to WHERE. SET is left
            // holding only Name, so the text is always the same.
            Hashtable two = new Hashtable { { "Id", 1 }, { "Name", "x" } };
            Assert.Equal("UPDATE T SET Name = @Name WHERE Id = @Id;", SQLUtility.CreateUpdateQuery("T", two, "@", "Id"));
            // A null key field gives an UPDATE with no WHERE clause.
            Assert.Equal("UPDATE T SET A = @A;", SQLUtility.CreateUpdateQuery("T", One("A"), "@", null));
            Assert.Equal("DELETE FROM T WHERE Id = @Id;", SQLUtility.CreateDeleteQuery("T", "@", "Id"));
        }

        /// <summary>
        /// A null value becomes DBNull.Value in a parameter named with the prefix.
        /// CreateDbParameters gives separate objects. ChangeSqlParametersType changes only the
        /// parameters whose type matches the first given type.
        /// </summary>
        [Fact]
        public void ParametersAreNamedWithNullAsDBNullAndRetyped()
        {
            OrderedTable row = new OrderedTable();
            row["A"] = null;
            SqlParameter p = Assert.Single(SQLUtility.GetDbParameters<SqlParameter>(row, SqlClientFactory.Instance, "@"));
            Assert.Equal("@A", p.ParameterName);
            Assert.Equal(DBNull.Value, p.Value);
            // VistaDBProviderFactory creates SqliteParameter objects, which cannot be cast to
            // SqlParameter.
            Assert.Throws<InvalidCastException>(() => SQLUtility.GetDbParameters<SqlParameter>(row, VistaDBProviderFactory.Instance, "@"));

            DbParameter[] blank = SQLUtility.CreateDbParameters(2, VistaDBProviderFactory.Instance);
            Assert.Equal(2, blank.Length);
            Assert.NotSame(blank[0], blank[1]);

            SqlParameter[] pars = { new SqlParameter("a", SqlDbType.NText), new SqlParameter("b", SqlDbType.Int) };
            SQLUtility.ChangeSqlParametersType(pars, SqlDbType.NText, SqlDbType.NVarChar);
            Assert.Equal(SqlDbType.NVarChar, pars[0].SqlDbType);
            Assert.Equal(SqlDbType.Int, pars[1].SqlDbType);
        }
    }

    public class OrderedTableTests
    {
        /// <summary>
        /// Setting an existing key replaces its value in place, so the order stays b, a.
        /// </summary>
        [Fact]
        public void KeepsOrderReplacesInPlaceAndTakesTheFirstDuplicate()
        {
            OrderedTable t = new OrderedTable();
            t["b"] = 1;
            t["a"] = 2;
            t["b"] = 3;
            Assert.Equal(new[] { "b", "a" }, new[] { ((NameValuePair)t.List[0]).Name, ((NameValuePair)t.List[1]).Name });
            Assert.Equal(3, t["b"]);
            // Add appends a second a. Count becomes 3, while the indexer and HashTable still give
            // the first value, 2, and HashTable holds two keys.
            t.Add("a", 9);
            Assert.Equal(3, t.Count);
            Assert.Equal(2, t["a"]);
            Assert.Equal(2, t.HashTable["a"]);
            Assert.Equal(2, t.HashTable.Count);
            Assert.Null(t["missing"]);
            Assert.False(t.Exists("missing"));
            // Removing a missing key is ignored. Removing b leaves both a entries, so Count is 2.
            t.Remove("b");
            t.Remove("missing");
            Assert.Equal(2, t.Count);
            // Keys need not be strings: a Hashtable with an int key gives one entry.
            Assert.Single(new OrderedTable(new Hashtable { { 1, "x" } }).List);
        }
    }

    public class DataUtilityTests
    {
        [Fact]
        public void MapsObjectsTablesAndRows()
        {
            // Properties holding null are not copied, so Name, never set, is absent from the
            // table.
            OrderedTable t = DataUtility.CopyValuesFrom(new Item { Id = 4, Price = 1.5 });
            Assert.False(t.Exists("Name"));
            // DBNull.Value maps back to a null property.
            t["Name"] = DBNull.Value;
            Item back = DataUtility.CopyValuesFrom<Item>(t);
            Assert.Equal(4, back.Id);
            Assert.Null(back.Name);
            // The same object is returned with Name filled in; the key Other, which matches no
            // property, is skipped.
            Assert.Same(back, DataUtility.CopyValuesIntoClass(back, new OrderedTable { ["Name"] = "n", ["Other"] = 1 }));
            Assert.Equal("n", back.Name);

            DataTable dt = new DataTable();
            dt.Columns.Add("Id", typeof(long));
            dt.Columns.Add("Name", typeof(string));
            dt.Columns.Add("Price", typeof(double));
            dt.Rows.Add(7L, DBNull.Value, 2.0);
            // The typed copy turns DBNull into null, while the table copy keeps DBNull.Value as
            // stored.
            Assert.Null(DataUtility.CopyValuesFrom<Item>(dt)[0].Name);
            Assert.Equal(DBNull.Value, DataUtility.CopyValuesFrom(dt)[0]["Name"]);
        }

        [Fact]
        public void CopyObjectConvertsNullableAndStringTargetsAndIgnoresNames()
        {
            // Count 3 becomes 3L in a long?, the null Maybe stays null and Secret is ignored. A
            // null source gives null.
            Target t = DataUtility.CopyObject<Target>(new Source { Count = 3, Maybe = null, Secret = "s" }, new[] { "Secret" });
            Assert.Equal(3L, t.Count);
            Assert.Null(t.Maybe);
            Assert.Null(t.Secret);
            Assert.Null(DataUtility.CopyObject<Target>(null));

            Target into = new Target { Secret = "keep" };
            // CopyObjectProperties fills an existing object. Maybe 6 becomes 6L, and the ignored
            // Secret keeps "keep".
            DataUtility.CopyObjectProperties(new Source { Count = 5, Maybe = 6 }, into, new[] { "Secret" });
            Assert.Equal(6L, into.Maybe);
            Assert.Equal("keep", into.Secret);
            // Name = 5 is copied into a string property as "5". A null int? gives a null string,
            // and a null value overwrites Secret once it is not ignored.
            Assert.Equal("5", DataUtility.CopyObject<Item>(new { Name = 5 }).Name);
            Assert.Null(DataUtility.CopyObject<Item>(new { Name = (int?)null }).Name);
            DataUtility.CopyObjectProperties(new { Secret = (int?)null }, into);
            Assert.Null(into.Secret);
        }

        [Fact]
        public void EnumNamesAndFirstSubClass()
        {
            // Passing only Plain still lists every member in order: Red/Blue Green with 1 first,
            // then Plain with 2.
            List<EnumItem> list = DataUtility.GetEnumValuesAndNames<EnumItem>(Shade.Plain);
            Assert.Equal("Red/Blue Green", list[0].Name);
            Assert.Equal(2, list[1].Value);

            // Asking for SQLProvider returns an SQLProvider instance, and so does asking for the
            // IDbProvider interface. Uri, with no match in that assembly, gives null.
            Assert.IsType<SQLProvider>(DataUtility.GetFirstSubClass<SQLProvider>(typeof(SQLProvider).Assembly, false));
            Assert.IsType<SQLProvider>(DataUtility.GetFirstSubClass<IDbProvider>(typeof(IDbProvider).Assembly, true));
            Assert.Null(DataUtility.GetFirstSubClass<Uri>(typeof(SQLProvider).Assembly, true));
        }
    }
}
