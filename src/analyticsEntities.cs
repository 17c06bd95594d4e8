/*
 * Entity Framework database-first context for the analytics database, exposing one DbSet per table
 * for load cases, monitoring reports, yachts, compartments and related data.
 */
namespace DorreNex
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public class analyticsEntities : DbContext
    {
        /// <summary>
        /// The "name=" form makes Entity Framework read the connection string called
        /// analyticsEntities from the application configuration, and it throws if no such entry
        /// exists.
        /// </summary>
        public analyticsEntities()
            : base("name=analyticsEntities")
        {
        }
    
        /// <summary>
        /// Throws so the model is never built from these classes by convention; the mapping must
        /// come from the model metadata named in that connection string.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        /// <summary>
        /// Virtual sets can be overridden by proxies or test doubles.
        /// </summary>
        public virtual DbSet<Category> Category { get; set; }
        public virtual DbSet<Company> Company { get; set; }
        public virtual DbSet<Compartment> Compartment { get; set; }
        public virtual DbSet<Item> Item { get; set; }
        public virtual DbSet<LoadCase> LoadCase { get; set; }
        public virtual DbSet<LoadCaseItem> LoadCaseItem { get; set; }
        public virtual DbSet<LoadCaseLink> LoadCaseLink { get; set; }
        public virtual DbSet<LoadCaseRevision> LoadCaseRevision { get; set; }
        public virtual DbSet<LoadCondition> LoadCondition { get; set; }
        public virtual DbSet<Location> Location { get; set; }
        public virtual DbSet<MonitoringReport> MonitoringReport { get; set; }
        public virtual DbSet<MonitoringReportItem> MonitoringReportItem { get; set; }
        public virtual DbSet<naMaterial> naMaterial { get; set; }
        public virtual DbSet<Revision> Revision { get; set; }
        public virtual DbSet<Serialized> Serialized { get; set; }
        public virtual DbSet<SuperYachtData> SuperYachtData { get; set; }
        public virtual DbSet<TankInfoRelation> TankInfoRelation { get; set; }
        public virtual DbSet<WeightInfo> WeightInfo { get; set; }
        public virtual DbSet<Yacht> Yacht { get; set; }
    }
}
