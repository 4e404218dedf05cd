/*
 * Models a purchased product order and the service reply that carries it. ProductOrder holds the
 * order's identity fields and a tree of panels, each panel holding named blocks of text values.
 * Equality compares hash codes built from the registration number, location number, product id,
 * store tag and paid date. ToEmailString renders the tree as an HTML page.
 */
using System;
using System.Collections.Generic;

namespace HandelsRegister
{
    public class ProductOrder
    {
        public DateTime DatePaid { get; set; }
        public string LocationNumber { get; set; }
        public string Name { get; set; }
        public Product Product { get; set; }
        public bool HasNonMailing { get; set; }
        public List<ProductOrderPanel> Panels { get; set; }
        public string RegistrationNumber { get; set; }
        public string OrderId { get; set; }

        public override bool Equals(object obj)
        {
            var item = obj as ProductOrder;

            if (item == null)
            {
                return false;
            }

            // Two orders are equal when their composite hash codes match, so equality follows
            // GetHashCode.
            return GetHashCode().Equals(item.GetHashCode());
        }

        public override int GetHashCode()
        {
            // The five values are joined with dashes, so two orders that share all five compare
            // equal even if their name, panels or OrderId differ; a null Product contributes empty
            // parts.
            return string.Format("{0}-{1}-{2}-{3}-{4}", RegistrationNumber, LocationNumber, Product?.Id, Product?.StoreTag, DatePaid).GetHashCode();
        }

        public string ToEmailString()
        {
            var splitString = "<br /><br />";
            var breakString = "<br />";
            var message = "<html><body>";
            // Product, Panels and every panel's Blocks and Values must be non-null, because each
            // is dereferenced here or in the loops below.
            message += string.Format("<h1>{0}</h1><h2>{1}</h2>", Name, Product.Name);

            foreach (var panel in Panels)
            {
                message += splitString;
                message += string.Format("<h3>{0}</h3>", panel.Title);
                foreach (var block in panel.Blocks)
                {
                    // Each block becomes one paragraph: the bold name, then each value after a
                    // line break, then one trailing break before the paragraph closes.
                    message += string.Format("<p style='padding:0 0 6px 0'><strong>{0}</strong>", block.Name);

                    foreach (var value in block.Values)
                    {
                        message += string.Format("{0}{1}", breakString, value);
                    }

                    message += breakString;
                    message += "</p>";
                }
            }

            message += "</body></html>";
            return message;
        }
    }

    public class ProductOrderBlock
    {
        public string Name { get; set; }
        public List<string> Values { get; set; }
    }

    public class ProductOrderPanel
    {
        public string Title { get; set; }
        public List<ProductOrderBlock> Blocks { get; set; }
    }

    public class ProductOrderResponse
    {
        public int FreeProductsRemaining { get; set; }
        public bool IsPaid { get; set; }
        public ProductOrder Result { get; set; }
        /// <summary>
        /// The order id arrives here as a number and is copied onto ProductOrder.OrderId as text by
        /// ProductOrderService.
        /// </summary>
        public int OrderId { get; set; }
        public bool ResponseSuccess { get; set; }
        public string ResponseText { get; set; }
    }
}
