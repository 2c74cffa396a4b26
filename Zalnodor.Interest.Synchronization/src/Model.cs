/*
 * Plain entity classes that Entity Framework fills through the DbSet properties of
 * InterestRatesEntities; they hold data and no logic. Most rate classes share one shape, an Id, a
 * FromDate and a decimal Rate, so each row holds one value for one date. The text-bearing classes
 * carry a byte array Text, a byte array Version and a Deleted flag instead, and Jurisprudence
 * links many-to-one to JurisprudenceType.
 */
namespace Zalnodor.Interest.Synchronization
{
    using System;
    using System.Collections.Generic;

    public class AdditionalArticle
    {
        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Text is held as raw bytes, not as a string, so any reader has to decode it.
        /// </summary>
        public byte[] Text { get; set; }
        public byte[] Version { get; set; }
        public bool Deleted { get; set; }
    }

    public class ArticleFourInterestRSRate
    {
        public int Id { get; set; }
        public System.DateTime FromDate { get; set; }
        public decimal Rate { get; set; }
    }

    public class CHFInterestRSRate
    {
        public int Id { get; set; }
        public System.DateTime FromDate { get; set; }
        public decimal Rate { get; set; }
    }

    public class CHFRate
    {
        public int Id { get; set; }
        public System.DateTime FromDate { get; set; }
        public decimal Rate { get; set; }
    }

    public class ConsumerPriceIndexBGRate
    {
        public int Id { get; set; }
        public System.DateTime FromDate { get; set; }
        public decimal Rate { get; set; }
    }

    public class ConsumerPriceIndexRate
    {
        public int Id { get; set; }
        public System.DateTime FromDate { get; set; }
        public decimal Rate { get; set; }
    }

    public class DEMRate
    {
        public int Id { get; set; }
        public System.DateTime FromDate { get; set; }
        public decimal Rate { get; set; }
    }

    public class ECBRate
    {
        public int Id { get; set; }
        public System.DateTime FromDate { get; set; }
        public decimal Rate { get; set; }
    }

    public class EskontRate
    {
        public int Id { get; set; }
        public System.DateTime FromDate { get; set; }
        public decimal Rate { get; set; }
    }

    /// <summary>
    /// Unlike the single-rate classes, one row carries three tenors for the same FromDate: one,
    /// three and six months.
    /// </summary>
    public class EuriborRate
    {
        public int Id { get; set; }
        public System.DateTime FromDate { get; set; }
        public decimal OneMonthRate { get; set; }
        public decimal ThreeMonthsRate { get; set; }
        public decimal SixMonthsRate { get; set; }
    }

    public class EuroInterestRSRate
    {
        public int Id { get; set; }
        public System.DateTime FromDate { get; set; }
        public decimal Rate { get; set; }
    }

    public class InterestRSRate
    {
        public int Id { get; set; }
        public System.DateTime FromDate { get; set; }
        public decimal Rate { get; set; }
    }

    public class Interpretation
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public byte[] Text { get; set; }
        public bool Deleted { get; set; }
        public byte[] Version { get; set; }
    }

    public class JPRate
    {
        public int Id { get; set; }
        public System.DateTime FromDate { get; set; }
        public decimal Rate { get; set; }
    }

    public class Jurisprudence
    {
        public int Id { get; set; }
        /// <summary>
        /// Nullable, so a jurisprudence may have no type, and the JurisprudenceType navigation
        /// below is then null.
        /// </summary>
        public Nullable<int> TypeId { get; set; }
        public string CourtType { get; set; }
        public string Name { get; set; }
        public Nullable<System.DateTime> ReleacedDate { get; set; }
        public byte[] Text { get; set; }
        public bool Deleted { get; set; }
        public byte[] Version { get; set; }
    
        /// <summary>
        /// Virtual so Entity Framework can override it in a proxy and load the related type lazily;
        /// with TypeId it is the other end of JurisprudenceType.Jurisprudences.
        /// </summary>
        public virtual JurisprudenceType JurisprudenceType { get; set; }
    }

    public class JurisprudenceType
    {
        public JurisprudenceType()
        {
            // An empty HashSet lets code add jurisprudences to a newly constructed type without a
            // null check first.
            this.Jurisprudences = new HashSet<Jurisprudence>();
        }
    
        public int Id { get; set; }
        public string Name { get; set; }
        public bool Deleted { get; set; }
        public byte[] Version { get; set; }
    
        public virtual System.Collections.Generic.ICollection<Jurisprudence> Jurisprudences { get; set; }
    }

    /// <summary>
    /// Same three-tenor shape as EuriborRate.
    /// </summary>
    public class LiborCHFRate
    {
        public int Id { get; set; }
        public System.DateTime FromDate { get; set; }
        public decimal OneMonthRate { get; set; }
        public decimal ThreeMonthsRate { get; set; }
        public decimal SixMonthsRate { get; set; }
    }

    public class ReferenceNBSRate
    {
        public int Id { get; set; }
        public System.DateTime FromDate { get; set; }
        /// <summary>
        /// Decimal rather than double keeps rate values exact in base ten when they are stored and
        /// compared.
        /// </summary>
        public decimal Rate { get; set; }
    }
}
