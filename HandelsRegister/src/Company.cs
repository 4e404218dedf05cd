/*
 * Holds one company from a search result as plain settable properties. Its text form is the trade
 * names' display name, and it is null when tradeNames is null.
 */
using System.Collections.Generic;

namespace HandelsRegister
{
    public class Company
    {
        public string talroriaNumber { get; set; }
        public string branchNumber { get; set; }
        public TradeNames tradeNames { get; set; }
        public List<Address> addresses { get; set; }
        public string legalformDescription { get; set; }
        public bool hasNonMailingIndication { get; set; }
        public double gpsLatitude { get; set; }
        public double gpsLongitude { get; set; }

        public override string ToString()
        {
            return tradeNames?.DisplayName;
        }
    }
}
