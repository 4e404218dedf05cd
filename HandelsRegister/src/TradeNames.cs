/*
 * Holds a company's full, short, trade and statutory names.
 */
using System.Collections.Generic;

namespace HandelsRegister
{
    public class TradeNames
    {
        public string businessName { get; set; }
        public string shortBusinessName { get; set; }
        public List<string> currentTradeNames { get; set; }
        public List<string> currentStatutoryNames { get; set; }

        /// <summary>
        /// Falls back to shortBusinessName when businessName is null, empty or whitespace; for
        /// example, "  " returns the short name, which may itself be null.
        /// </summary>
        public string DisplayName
        {
            get
            {
                if (string.IsNullOrWhiteSpace(businessName))
                {
                    return shortBusinessName;
                }
                else
                {
                    return businessName;
                }
            }
        }
    }
}
