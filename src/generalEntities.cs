/*
 * Entity Framework database-first context for the general database, exposing sets for licenses,
 * versions, drawings, materials, projects, shipyards, users and migration history.
 */
namespace DorreNex
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public class generalEntities : DbContext
    {
        /// <summary>
        /// The inline entity connection string names the ModelNAGeneral model resources and the
        /// SqlClient provider, so no configuration entry is read.
        /// </summary>
        public generalEntities()
            : base("metadata = res://*/ModelNAGeneral.csdl|res://*/ModelNAGeneral.ssdl|res://*/ModelNAGeneral.msl;provider=System.Data.SqlClient;provider connection string='data source=203.0.113.10;initial catalog=general;persist security info=True;user id=SA;password=<PASSWORD>;MultipleActiveResultSets=True;App=EntityFramework'")
        {
        }
    
        /// <summary>
        /// Throws to stop Code First from building the model; the mappings come from those embedded
        /// model resources.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        public virtual DbSet<License> License { get; set; }
        public virtual DbSet<Version> Version { get; set; }
        public virtual DbSet<C__MigrationHistory> C__MigrationHistory { get; set; }
        public virtual DbSet<Drawing> Drawing { get; set; }
        /// <summary>
        /// Singular and plural sets such as Drawing and Drawings are distinct entity types, each
        /// with its own DbSet.
        /// </summary>
        public virtual DbSet<Drawings> Drawings { get; set; }
        public virtual DbSet<Material> Material { get; set; }
        public virtual DbSet<Materials> Materials { get; set; }
        public virtual DbSet<Project> Project { get; set; }
        public virtual DbSet<Projects> Projects { get; set; }
        public virtual DbSet<Shipyard> Shipyard { get; set; }
        public virtual DbSet<Shipyards> Shipyards { get; set; }
        public virtual DbSet<User> User { get; set; }
        public virtual DbSet<Users> Users { get; set; }
        public virtual DbSet<Versions> Versions { get; set; }
    }
}
