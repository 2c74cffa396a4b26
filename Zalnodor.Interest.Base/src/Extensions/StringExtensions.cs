/*
 * Adds string extension methods: hex color parsing into a Color, email and web URL validation, and
 * substring search with a caller-chosen comparison. Each method stands alone and shares no state.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Net.Mail;

namespace Zalnodor.Interest.Base.Extensions
{
    public static class StringExtensions
    {
        public static Color ToColor(this string val)
        {
            // Every '#' is removed. Eight remaining digits are read as AARRGGBB; otherwise the
            // first six are read as RRGGBB with alpha 255. For example, '80FF0000' gives A=128,
            // R=255, G=0, B=0.
            val = val.Replace("#", "");
            byte a = 255;
            byte r = 255, g = 255, b = 255;
            int start = 0;
            if (val.Length == 8)
            {
                a = byte.Parse(val.Substring(0, 2), NumberStyles.HexNumber);
                start = 2;
            }
            r = byte.Parse(val.Substring(start, 2), NumberStyles.HexNumber);
            g = byte.Parse(val.Substring(start+2, 2), NumberStyles.HexNumber);
            b = byte.Parse(val.Substring(start+4, 2), NumberStyles.HexNumber);
            return Color.FromArgb(a, r, g, b);
        }

        public static bool IsValidEmail(this string email)
        {
            try
            {
                var addr = new MailAddress(email);
                // Input with a display name parses, but its Address differs from the input, so it
                // yields false.
                return addr.Address == email;
            }
            catch
            {
                return false;
            }
        }

        public static bool IsValidUrl(this string url)
        {
            Uri uriResult;
            var result = Uri.TryCreate(url, UriKind.Absolute, out uriResult) && (uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps);
            return result;
        }

        public static bool Contains(this string source, string toCheck, StringComparison comp)
        {
            return source.IndexOf(toCheck, comp) >= 0;
        }
    }
}
