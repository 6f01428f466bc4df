// Stand-in for VistaDB's Entity Framework 6 provider services (the VistaDB engine is not to be had
// here). It lets EF6 configurations register it; building commands from EF trees is the engine's
// work and is not done by this stand-in.
using System;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;

namespace VistaDB.Entity
{
    public class VistaDBProviderServices : DbProviderServices
    {
        public static readonly VistaDBProviderServices Instance = new VistaDBProviderServices();

        protected override string GetDbProviderManifestToken(DbConnection connection) { return "VistaDB6"; }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            throw new NotSupportedException("The VistaDB stand-in has no EF provider manifest.");
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            throw new NotSupportedException("The VistaDB stand-in builds no EF commands.");
        }
    }
}
