/*
 * Entity Framework context that exposes AppLicence rows through a database-first model found via
 * the KamDataEntities connection string.
 */
namespace Zalnodor.Interest.Registration
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public class KamDataEntities : DbContext
    {
        public KamDataEntities()
            : base("name=KamDataEntities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here blocks Code First model building, so the connection string must supply
            // the model metadata.
            throw new UnintentionalCodeFirstException();
        }
    
        public virtual DbSet<AppLicence> AppLicence { get; set; }
    }
}
