/*
 * Creates a fresh database file, either the first argument or a file in the temp folder, and
 * builds a Person table. It inserts two rows through parameters made from an OrderedTable, then
 * reads the rows back as Person objects and prints them in Id order.
 */
using System;
using System.Data.Common;
using System.IO;
using DataUtil.DataLayer;
using DataUtil.DataUtils;
using DataUtil.DbProviders;
using VistaDB.Provider;

namespace DataUtilExample
{
    public class Person
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }

    class Program
    {
        static void Main(string[] args)
        {
            string file = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "DataUtilExample.vdb6");
            // Any old file at that path is removed so each run starts empty. File.Delete does
            // nothing when the file is absent.
            File.Delete(file);
            SQLUtility.DefaultProvider = new SQLProvider { DBProviderFactory = VistaDBProviderFactory.Instance, ConnectionString = "Data Source=" + file };

            DbConnection conn = SQLUtility.DefaultProvider.CreateNewConn();
            SQLUtility.ExecuteCommand(conn, "CREATE TABLE Person (Id INTEGER PRIMARY KEY, Name TEXT)", false);
            foreach (string name in new[] { "Ann", "Bob" })
            {
                OrderedTable row = new OrderedTable();
                row["Name"] = name;
                // Parameters are built from the row's keys with the same "@" prefix that
                // CreateInsertQuery is given below.
                DbParameter[] pars = SQLUtility.GetDbParameters<DbParameter>(row, VistaDBProviderFactory.Instance, "@");
                SQLUtility.ExecuteCommand(conn, SQLUtility.CreateInsertQuery("Person", row.HashTable, "@", true), pars, false);
            }
            // Person's Id and Name properties match the selected column names, which is what the
            // mapping into Person objects goes by.
            foreach (Person p in SQLUtility.ExecuteReaderReturns<Person>(conn, "SELECT Id, Name FROM Person ORDER BY Id", true))
                Console.WriteLine(p.Id + " " + p.Name);
        }
    }
}
