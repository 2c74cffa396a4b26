/*
 * Pairs a table name with an optional integer priority under an Id; neither value is checked.
 */
using System;

namespace Zalnodor.Interest.Synchronization
{
    public class UpdateTablePriority
    {
        private int fieldId;
        public int Id
        {
            get { return fieldId; }
            set { fieldId = value; }
        }

        /// <summary>
        /// Nullable, so an absent priority stays null instead of becoming 0; reading Value while it
        /// is null throws InvalidOperationException.
        /// </summary>
        private Nullable<int> fieldPriority;
        public Nullable<int> Priority
        {
            get { return fieldPriority; }
            set { fieldPriority = value; }
        }

        /// <summary>
        /// Null until assigned.
        /// </summary>
        private string fieldTableName;
        public string TableName
        {
            get { return fieldTableName; }
            set { fieldTableName = value; }
        }
    }
}
