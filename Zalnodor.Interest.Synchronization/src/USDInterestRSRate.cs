/*
 * Holds one dated rate record: an integer Id, the date the rate applies from, and a decimal Rate,
 * stored as given with no validation.
 */
using System;

namespace Zalnodor.Interest.Synchronization
{
    public class USDInterestRSRate
    {
        private int fieldId;
        public int Id
        {
            get { return fieldId; }
            set { fieldId = value; }
        }

        private System.DateTime fieldFromDate;
        /// <summary>
        /// Until assigned, this holds DateTime.MinValue.
        /// </summary>
        public System.DateTime FromDate
        {
            get { return fieldFromDate; }
            set { fieldFromDate = value; }
        }

        /// <summary>
        /// Decimal keeps base-ten rate values exact, without binary rounding.
        /// </summary>
        private decimal fieldRate;
        public decimal Rate
        {
            get { return fieldRate; }
            set { fieldRate = value; }
        }
    }

}
