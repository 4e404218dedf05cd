/*
 * One search answer: a success flag, the server's text, the returned companies and a separate
 * total count.
 */
using System.Collections.Generic;

namespace HandelsRegister.Domain.Results
{
    public class SearchResult
    {
        public bool ResponseSuccess { get; set; }
        public string ResponseText { get; set; }
        public List<Company> ResultItems { get; set; }
        public int ResultCount { get; set; }
    }
}
