/*
 * Supplies number and date formatting settings through a single lazily created instance. Decimals
 * use the sr-Latn-RS culture with an N format string, and dates use a day.month.year pattern.
 */
using System.Globalization;

namespace Zalnodor.Interest.Base
{
    public class TextFormatConfiguration
    {
        private static TextFormatConfiguration instance;

        private TextFormatConfiguration()
        {
        }

        public static TextFormatConfiguration Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new TextFormatConfiguration();
                }

                return instance;
            }
        }

        public CultureInfo GetCultureInfoForDecimal()
        {
            return CultureInfo.GetCultureInfo("sr-Latn-RS");
        }

        public string GetFormatForDecimal()
        {
            // With the culture above, N4 formats 1234.5 as 1.234,5000: grouped thousands and four
            // decimals.
            return "N4";
        }

        public string GetFormatForDecimal(int numberOfDecimals)
        {
            // A numberOfDecimals of 2 yields N2, which gives two fixed decimal places.
            return "N" + numberOfDecimals;
        }

        public CultureInfo GetCultureInfoForDateTime()
        {
            return CultureInfo.GetCultureInfo("sr-Latn-RS");
        }

        public string GetDateTimeFormat()
        {
            return "dd.MM.yyyy";
        }
    }
}
