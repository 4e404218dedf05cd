/*
 * Unit tests on library types that need no device or server: the order's HTML mail text, order
 * equality and hashing, the trade-name fallback, the mock order JSON and the analytics string
 * helper. Order builds one fixed order, and only its registration number and paid date can be
 * varied, the two fields the equality test changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using HandelsRegister;

namespace HandelsRegister.Tests
{
    // The shared library's calls that the app itself does not make.
    public class LibraryTests
    {
        /// <summary>
        /// The defaults give a complete order with one panel, one block and two values.
        /// </summary>
        static ProductOrder Order(string registration = "30182392", DateTime? paid = null) => new ProductOrder
        {
            RegistrationNumber = registration,
            LocationNumber = "000016393953",
            DatePaid = paid ?? new DateTime(2020, 3, 5, 14, 7, 9),
            Name = "Voorbeeld B.V.",
            Product = new Product { Id = 7, Name = "Inschrijving", StoreTag = "tag" },
            Panels = new List<ProductOrderPanel>
            {
                new ProductOrderPanel { Title = "Algemeen", Blocks = new List<ProductOrderBlock>
                {
                    new ProductOrderBlock { Name = "KvK nummer", Values = new List<string> { "30182392", "extra" } }
                } }
            }
        };

        [Fact]
        public void ToEmailStringWritesNameProductPanelsBlocksAndValues()
        {
            var mail = Order().ToEmailString();
            Assert.StartsWith("<html><body><h1>Voorbeeld B.V.</h1><h2>Inschrijving</h2>", mail);
            // Every value is followed by a <br />, including the last one, before the paragraph
            // closes.
            Assert.Contains("<h3>Algemeen</h3><p style='padding:0 0 6px 0'><strong>KvK nummer</strong><br />30182392<br />extra<br /></p>", mail);
            Assert.EndsWith("</body></html>", mail);
        }

        [Fact]
        public void OrdersAreEqualOnTheirKeyFieldsOnly()
        {
            var a = Order();
            var b = Order();
            b.Name = "Andere naam";
            b.OrderId = "12";
            b.Panels = null;
            // Name, OrderId and Panels differ, yet the orders are equal and share a hash. A
            // different registration number or paid date alone breaks equality.
            Assert.True(a.Equals(b));
            Assert.Equal(a.GetHashCode(), b.GetHashCode());
            Assert.False(a.Equals(Order(registration: "1")));
            Assert.False(a.Equals(Order(paid: DateTime.Now)));
            Assert.False(a.Equals("not an order"));
            // List.Contains goes through Equals, so b counts as a.
            Assert.Contains(a, new List<ProductOrder> { b });
        }

        [Fact]
        public void DisplayNameFallsBackToTheShortName()
        {
            Assert.Equal("Lang B.V.", new TradeNames { businessName = "Lang B.V.", shortBusinessName = "Kort" }.DisplayName);
            // A business name that is only whitespace falls back to the short name. With neither
            // name set, the result is null.
            Assert.Equal("Kort", new TradeNames { businessName = " ", shortBusinessName = "Kort" }.DisplayName);
            Assert.Null(new TradeNames().DisplayName);
        }

        [Fact]
        public void EveryMockRecordParsesAsAProcessedOrder()
        {
            var seen = new HashSet<int>();
            var mock = new MockPurchasedProductJson();
            // Draws until three distinct order ids are seen, capped at 200 draws so the test fails
            // rather than loops if fewer exist.
            for (int i = 0; i < 200 && seen.Count < 3; i++)
            {
                var response = JsonConvert.DeserializeObject<ProductOrderResponse>(mock.ToString());
                Assert.True(response.ResponseSuccess);
                Assert.Equal("PROCESSED", response.ResponseText);
                Assert.NotEmpty(response.Result.Panels);
                Assert.Equal("1.99", response.Result.Product.Price);
                seen.Add(response.OrderId);
            }
            Assert.Equal(3, seen.Count);
        }

        [Fact]
        public void CreateSafeStringLowersAndJoinsWithUnderscores()
        {
            Assert.Equal("order_paid_now", GoogleAnalyticsService.CreateSafeString("Order Paid Now"));
            // Null input throws NullReferenceException, not an argument exception.
            Assert.Throws<NullReferenceException>(() => GoogleAnalyticsService.CreateSafeString(null));
        }
    }
}
