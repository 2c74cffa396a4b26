using Zalnodor.Interest.Model.Calculations.Configurations;
using Zalnodor.Interest.Model.DomainModels;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;

namespace Zalnodor.Interest.Data
{
    /// <summary>
    /// The previous version's local database, which Synchronizer imports from once. The connection
    /// string named InterestDbContext points at its file; on a new install there is none, so
    /// Database.Exists() is false and the imports do nothing.
    /// </summary>
    public class InterestDbContext : DbContext
    {
        public InterestDbContext()
            : base("InterestDbContext")
        {
        }

        /// <summary>
        /// Lets the importer detach an entity it read before adding it to the new context.
        /// </summary>
        public ObjectContext ObjectContext
        {
            get { return ((IObjectContextAdapter)this).ObjectContext; }
        }

        public DbSet<Registration> Registrations { get; set; }

        public DbSet<MyRate> MyRates { get; set; }

        public DbSet<Letter> Letters { get; set; }

        public DbSet<Heading> Headings { get; set; }

        public DbSet<AgreedRateFixedCalculationConfiguration> AgreedRateFixedCalculationConfigurations { get; set; }

        public DbSet<AgreedRateVariableCalculationConfiguration> AgreedRateVariableCalculationConfigurations { get; set; }

        public DbSet<BankingAnnuitiesCalculationConfiguration> BankingAnnuitiesCalculationConfigurations { get; set; }

        public DbSet<DefaultInterestCalculationConfiguration> DefaultInterestCalculationConfigurations { get; set; }

        public DbSet<DiscountRateCalculationConfiguration> DiscountRateCalculationConfigurations { get; set; }

        public DbSet<ForeignCurrencyCalculationConfiguration> ForeignCurrencyCalculationConfigurations { get; set; }

        public DbSet<PublicRevenuesCalculationConfiguration> PublicRevenuesCalculationConfigurations { get; set; }

        public DbSet<RevaluationCalculationConfiguration> RevaluationCalculationConfigurations { get; set; }

        /// <summary>
        /// The same relationship as in RatesDbContext: the importer adds the configurations it read here to that
        /// context, which takes them only if both models give their classes the same proxy types.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Model.Calculations.CalculationConfiguration>()
                        .HasMany(x => x.Changes)
                        .WithRequired(x => x.Configuration)
                        .WillCascadeOnDelete(true);
        }
    }
}
