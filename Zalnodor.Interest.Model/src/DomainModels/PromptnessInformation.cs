using System;

namespace Zalnodor.Interest.Model.DomainModels
{
    /// <summary>
    /// When the rates were last brought up to date.
    /// </summary>
    public class PromptnessInformation
    {
        public int Id { get; set; }

        public DateTime RatesDatabaseUpdatedAt { get; set; }

        public PromptnessInformation()
        {
        }

        public PromptnessInformation(DateTime ratesDatabaseUpdatedAt)
        {
            RatesDatabaseUpdatedAt = ratesDatabaseUpdatedAt;
        }
    }
}
