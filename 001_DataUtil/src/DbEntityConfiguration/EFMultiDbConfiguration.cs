/*
 * Registers Entity Framework provider factory and services for VistaDB under the invariant name
 * System.Data.VistaDB6, and SQL Server provider services for SqlClient, so contexts can target
 * either database.
 */
using System.Data.Entity;
using System.Data.Entity.SqlServer;
using System.Data.Common;
using VistaDB.Provider;
using VistaDB.Entity;



namespace DataUtil.DbEntityConfiguration
{
    public class EFMultiDbConfiguration : DbConfiguration
    {
        public EFMultiDbConfiguration()
        {
            this.SetProviderFactory("System.Data.VistaDB6", VistaDBProviderFactory.Instance);
            this.SetProviderServices("System.Data.VistaDB6", VistaDBProviderServices.Instance);

            // SqlClientFactory's namespace is System.Data.SqlClient, the invariant name Entity
            // Framework uses for SQL Server.
            this.SetProviderServices(System.Data.SqlClient.SqlClientFactory.Instance.GetType().Namespace, SqlProviderServices.Instance);
        }
    }
}
