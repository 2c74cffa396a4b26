/*
 * Holds another dated rate record with the same three values: an Id, a starting date and a decimal
 * rate, each returned exactly as stored.
 */
using System;

namespace Zalnodor.Interest.Synchronization
{
    public class USDRate
    {
        /// <summary>
        /// Defaults to 0 until assigned.
        /// </summary>
        private int fieldId;
        public int Id
        {
            get { return fieldId; }
            set { fieldId = value; }
        }

        private System.DateTime fieldFromDate;
        public System.DateTime FromDate
        {
            get { return fieldFromDate; }
            set { fieldFromDate = value; }
        }

        private decimal fieldRate;
        /// <summary>
        /// Negative or zero values are accepted as given.
        /// </summary>
        public decimal Rate
        {
            get { return fieldRate; }
            set { fieldRate = value; }
        }
    }

}
