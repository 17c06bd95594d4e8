/*
 * Makes Entity Framework retry failed SQL Server operations for the System.Data.SqlClient
 * provider.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.SqlServer;

namespace DorreNex
{
    public class analyticsDbConfiguration : DbConfiguration
    {
        public analyticsDbConfiguration()
        {
            // Allows up to 15 retries, with each delay between attempts capped at 30 seconds.
            SetExecutionStrategy("System.Data.SqlClient", () => new SqlAzureExecutionStrategy(15, TimeSpan.FromSeconds(30)));
        }
    }
}
