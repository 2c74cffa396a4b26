using System;
using System.Linq;
using Zalnodor.Interest.Data;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.DomainModels;

namespace Zalnodor.Interest.Tests
{
    /// <summary>
    /// A new local database for one test class.
    /// </summary>
    public class NewRatesDatabase
    {
        public NewRatesDatabase()
        {
            RatesDbContextTests.NewDatabase().Dispose();
        }
    }

    /// <summary>
    /// Rates put into the local database, and configurations as the calculation view controllers build them.
    /// </summary>
    public static class CalculationTestData
    {
        public static DateTime Day(int year, int month, int day) => new DateTime(year, month, day);

        public static void Seed(params object[] rows)
        {
            using (var db = new RatesDbContext())
            {
                foreach (var row in rows)
                    db.Set(row.GetType()).Add(row);
                db.SaveChanges();
            }
        }

        public static T Rate<T>(DateTime from, decimal value) where T : Rate, new() => new T { FromDate = from, Value = value };

        public static CalculationChange Debit(DateTime date, decimal amount) => new CalculationChange { Type = CalculationChangeType.Debit, Date = date, Amount = amount };

        public static CalculationChange Payment(DateTime date, decimal amount) => new CalculationChange { Type = CalculationChangeType.Payment, Date = date, Amount = amount };

        /// <summary>
        /// From the first change up to and with the last day.
        /// </summary>
        public static T Configure<T>(T configuration, DateTime to, params CalculationChange[] changes) where T : CalculationConfiguration
        {
            configuration.Changes.AddRange(changes);
            configuration.From = changes.Min(x => x.Date);
            configuration.To = to;
            configuration.IsInterestCalculatedOnLastDay = true;
            return configuration;
        }
    }
}
