namespace Zalnodor.Interest.Synchronization
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public class InterestRatesEntities : DbContext
    {
        public InterestRatesEntities()
            : base("name=InterestRatesEntities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<AdditionalArticle> AdditionalArticles { get; set; }
        public DbSet<ArticleFourInterestRSRate> ArticleFourInterestRSRates { get; set; }
        public DbSet<CHFInterestRSRate> CHFInterestRSRates { get; set; }
        public DbSet<CHFRate> CHFRates { get; set; }
        public DbSet<ConsumerPriceIndexBGRate> ConsumerPriceIndexBGRates { get; set; }
        public DbSet<ConsumerPriceIndexRate> ConsumerPriceIndexRates { get; set; }
        public DbSet<DEMRate> DEMRates { get; set; }
        public DbSet<ECBRate> ECBRates { get; set; }
        public DbSet<EskontRate> EskontRates { get; set; }
        public DbSet<EuriborRate> EuriborRates { get; set; }
        public DbSet<EuroInterestRSRate> EuroInterestRSRates { get; set; }
        public DbSet<InterestRSRate> InterestRSRates { get; set; }
        public DbSet<Interpretation> Interpretations { get; set; }
        public DbSet<JPRate> JPRates { get; set; }
        public DbSet<Jurisprudence> Jurisprudences { get; set; }
        public DbSet<JurisprudenceType> JurisprudenceTypes { get; set; }
        public DbSet<LiborCHFRate> LiborCHFRates { get; set; }
        public DbSet<ReferenceNBSRate> ReferenceNBSRates { get; set; }
        public DbSet<Regulation> Regulations { get; set; }
        public DbSet<RegulationValidType> RegulationValidTypes { get; set; }
        public DbSet<UpdateTablePriority> UpdateTablePriorities { get; set; }
        public DbSet<USDInterestRSRate> USDInterestRSRates { get; set; }
        public DbSet<USDRate> USDRates { get; set; }
    }
}
