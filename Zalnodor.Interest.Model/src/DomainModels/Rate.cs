using System;

namespace Zalnodor.Interest.Model.DomainModels
{
    /// <summary>
    /// One row of a rate table: the value in force from FromDate on. Each predefined table
    /// (InterestRSRateLocal, ...) extends it in a table of its own that shares this Id.
    /// </summary>
    public class Rate
    {
        public int Id { get; set; }

        public DateTime FromDate { get; set; }

        public decimal Value { get; set; }

        public Rate()
        {
        }

        /// <summary>
        /// A value of the user's own rate table, taken as a rate from its date.
        /// </summary>
        public Rate(MyRateValue value)
        {
            FromDate = value.Date;
            Value = value.Value;
        }
    }
}
