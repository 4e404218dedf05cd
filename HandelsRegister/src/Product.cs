/*
 * A purchasable product with an id, a name, a price kept as text, a store tag and a free flag.
 */
namespace HandelsRegister
{
    public class Product
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Price { get; set; }
        public string StoreTag { get; set; }
        public bool IsFree { get; set; }
    }
}
