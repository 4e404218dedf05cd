/*
 * Reply shapes for order calls: a single order id, lists of current and deleted order ids, and a
 * list of stored orders, each paired with its id and a deleted flag.
 */
using System.Collections.Generic;

namespace HandelsRegister
{
    public class OrderIdResult
    {
        public int OrderId { get; set; }
        public bool ResponseSuccess { get; set; }
        public string ResponseText { get; set; }
    }

    public class OrderIdsResult
    {
        public bool ResponseSuccess { get; set; }
        public string ResponseText { get; set; }
        public List<long> OrderIdsList { get; set; }
        public List<long> DeletedOrderIdsList { get; set; }
    }

    public class ProductOrdersResult
    {
        public bool ResponseSuccess { get; set; }
        public string ResponseText { get; set; }
        public List<ProductOrderResult> ProductOrderList { get; set; }
    }

    public class ProductOrderResult
    {
        public long Id { get; set; }
        /// <summary>
        /// Nullable, so a reply that carries no value keeps null rather than false.
        /// </summary>
        public bool? InfoProductIsDeleted { get; set; }
        public ProductOrder InfoProduct { get; set; }
    }
}
