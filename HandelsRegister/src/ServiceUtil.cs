using System.Security.Cryptography;
using System.Text;

namespace HandelsRegister
{
    public static class ServiceUtil
    {
        /// <summary>
        /// Lower-case hex SHA-256 over device id, UTC time and API key, joined without separator.
        /// </summary>
        public static string GetHashedKey(string deviceId, string utcTime, string apiKey)
        {
            using (var sha = SHA256.Create())
            {
                var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(deviceId + utcTime + apiKey));
                var builder = new StringBuilder();
                foreach (var b in hash)
                {
                    builder.Append(b.ToString("x2"));
                }
                return builder.ToString();
            }
        }
    }
}
