/*
 * Pairs a text with an integer image resource id, both given at construction and settable
 * afterwards.
 */
namespace HandelsRegister.Droid.Fragments.Information
{
    public class InformationItem
    {
        public string Text { get; set; }
        public int ImageResource { get; set; }

        public InformationItem(string text, int imageResource)
        {
            Text = text;
            ImageResource = imageResource;
        }
    }
}
