/*
 * Postal address with GPS coordinates, held as plain settable properties.
 */
namespace HandelsRegister
{
    public class Address
    {
        public string type { get; set; }
        public string street { get; set; }
        public string houseNumber { get; set; }
        public string houseNumberAddition { get; set; }
        public string postalCode { get; set; }
        public string city { get; set; }
        public string country { get; set; }
        public double gpsLatitude { get; set; }
        public double gpsLongitude { get; set; }

        /// <summary>
        /// Shows only the postal code and city, separated by a space; a null part concatenates as
        /// empty, so if both are null the result is a single space.
        /// </summary>
        public override string ToString()
        {
            return postalCode + " " + city;
        }
    }
}
