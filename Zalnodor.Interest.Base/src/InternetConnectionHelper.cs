/*
 * Reports internet access by opening a read stream to a public web page: true if it opens, false
 * on any exception such as a network error.
 */
using System.Net;

namespace Zalnodor.Interest.Base
{
    public class InternetConnectionHelper
    {
        public static bool HasInternetConnection()
        {
            try
            {
                using (var client = new WebClient())
                using (var stream = client.OpenRead("http://www.google.com"))
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
