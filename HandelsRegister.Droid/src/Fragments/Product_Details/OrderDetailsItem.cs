using System.Collections.Generic;

namespace HandelsRegister.Droid.Fragments.Product_Details
{
    /// <summary>
    /// One row of the product screen: a panel's title, a block with its values, or a separator.
    /// </summary>
    public class OrderDetailsItem
    {
        public const int SECTION = 0;
        public const int BLOCK = 1;
        public const int SEPERATOR = 2;

        public int Type { get; private set; }
        public string Title { get; private set; }
        public string Value { get; private set; }

        public static OrderDetailsItem CreateSection(string title)
        {
            return new OrderDetailsItem { Type = SECTION, Title = title };
        }

        public static OrderDetailsItem CreateBlock(string name, List<string> values)
        {
            return new OrderDetailsItem { Type = BLOCK, Title = name, Value = string.Join("\n", values) };
        }

        public static OrderDetailsItem CreateSeperator()
        {
            return new OrderDetailsItem { Type = SEPERATOR };
        }
    }
}
