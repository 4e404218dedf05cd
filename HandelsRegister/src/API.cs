/*
 * Shapes for a paged JSON reply: RootObject holds a version string, an empty Meta and a Data page
 * that carries company items, paging counts and a next link.
 */
using System.Collections.Generic;

namespace HandelsRegister
{
    public class Data
    {
        public int itemsPerPage { get; set; }
        public int startPage { get; set; }
        public int totalItems { get; set; }
        public string nextLink { get; set; }
        public List<Company> items { get; set; }
    }

    public class Meta
    {
    }

    public class RootObject
    {
        public string apiVersion { get; set; }
        public Meta meta { get; set; }
        public Data data { get; set; }
    }
}
