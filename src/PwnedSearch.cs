using System;
using System.IO;
using System.Net;
using System.Text;
using System.Security.Cryptography;
namespace PwnedPasswordsSearch
{
    /// <summary>
    ///  Search functions for Pwned Password Project.
    /// </summary>
    public static class PwnedSearch
    {
        /// <summary>
        ///  Determine if plaintext password is in Pwned Password collection.
        /// </summary>
        /// <param name="plaintext">The password to search for in the Pwned Password collection.</param>
        /// <returns>True if plaintext password was found in the Pwned Password collection.</returns>
        public static bool IsPwnedPassword(string plaintext)
        {
            try {
                byte[] hashBytes;
                using (var sha1 = new SHA1CryptoServiceProvider())
                    hashBytes = sha1.ComputeHash(Encoding.UTF8.GetBytes(plaintext));

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < hashBytes.Length; i++)
                {
                    sb.Append(hashBytes[i].ToString("x2"));
                }
                // Upper case is needed because the suffixes returned by the service are compared
                // with ordinal string equality.
                string hashString = sb.ToString().ToUpper();

                // Only the first 5 hex characters of the 40-character hash leave the process; the
                // service returns every suffix sharing that prefix.
                var httpRequest = WebRequest.Create("https://api.pwnedpasswords.com/range/" + hashString.Substring(0, 5));
                using (var responseStream = httpRequest.GetResponse().GetResponseStream())
                {
                    using (var reader = new StreamReader(responseStream))
                    {
                        string searchFor = hashString.Substring(5);
                        string currentLine = null;
                        do
                        {
                            currentLine = reader.ReadLine();
                            // Each line is "SUFFIX:COUNT"; only the 35-character suffix before the
                            // colon is compared.
                            if (currentLine != null && currentLine.Split(':')[0] == searchFor)
                                    return true;
                        }
                        while (currentLine != null);
                        return false;
                    }
                }
            } catch (Exception)
            {
                // Any failure, including a null password, a network error or an unreadable
                // response, is reported as found, so callers never accept a password that could
                // not be checked.
                return true;
            }
        }
    }
}
