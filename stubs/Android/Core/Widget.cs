// Stand-in for Android.Widget, Android.Text (+ .Method) and Android.Net: the plain widgets the app
// uses, with text, text-change and editor-action events, checked state, images and URIs.
using System;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
    public class TextView : View
    {
        string _text = "";

        public TextView(Context context) : base(context) { }

        public string Text
        {
            get => _text;
            set
            {
                CheckThread();
                _text = value ?? "";
                TextChanged?.Invoke(this, new TextChangedEventArgs());
            }
        }

        public Java.Lang.ICharSequence TextFormatted
        {
            // Reading gives plain text in this stub, so spans set through this property are lost,
            // unlike Android, which keeps them.
            get => new Java.Lang.String(_text);
            set => Text = value?.ToString();
        }

        public string Hint { get; set; }
        public float TextSize { get; set; }
        public GravityFlags Gravity { get; set; }
        internal int MaxHeight = int.MaxValue;

        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<EditorActionEventArgs> EditorAction;

        public void SetMaxHeight(int maxHeight) => MaxHeight = maxHeight;
        /// <summary>
        /// Does nothing in this stub, while Android changes the text's colour.
        /// </summary>
        public void SetTextColor(Android.Graphics.Color color) { }

        internal void OnEditorAction(ImeAction action) => EditorAction?.Invoke(this, new EditorActionEventArgs(action));

        internal static string Quote(string s) => "\"" + s.Replace("\n", "\\n") + "\"";

        /// <summary>A text whose maximum height is 0 is collapsed: its text is not seen.</summary>
        internal override string Describe(string id) => MaxHeight == 0
            ? (id == null ? null : id + " (collapsed)")
            : (id == null && _text.Length == 0 ? null : ((_click != null ? "[tap] " : "") + (id == null ? "" : id + " ") + Quote(_text)).TrimEnd() + Flags());

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(ImeAction actionId) { ActionId = actionId; }
            public ImeAction ActionId { get; }
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }

        internal override string Describe(string id) =>
            (id ?? "edit") + ": " + Quote(Text) + (Text.Length == 0 && Hint != null ? " (hint " + Quote(Hint) + ")" : "") + Flags();
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }

        internal override string Describe(string id) => "[button] " + (id == null ? "" : id + " ") + Quote(Text) + Flags();
    }

    public class CompoundButton : Button
    {
        bool _checked;

        public CompoundButton(Context context) : base(context) { }

        public bool Checked
        {
            get => _checked;
            set
            {
                if (_checked == value) return;
                _checked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        /// <summary>A click toggles the state, then tells the click listeners.</summary>
        internal override void PerformClick()
        {
            Checked = !Checked;
            base.PerformClick();
        }

        internal override string Describe(string id) =>
            "[switch] " + (id == null ? "" : id + " ") + (Text.Length == 0 ? "" : Quote(Text) + " ") + (Checked ? "on" : "off") + Flags();

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
            public bool IsChecked { get; }
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }

        public void SetImageResource(int resId) { }

        internal override string Describe(string id) =>
            id == null ? null : "[image] " + id + (ContentDescription == null ? "" : " " + TextView.Quote(ContentDescription)) + Flags();
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { }

        internal override string Describe(string id) => id == null ? null : "[button] " + id + Flags();
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }

        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
        }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }

        /// <summary>
        /// Scrolls nothing and always returns true in this stub, unlike Android, which moves the
        /// scroll position.
        /// </summary>
        public bool FullScroll(FocusSearchDirection direction) => true;
    }

    public class ArrayAdapter<T> : Java.Lang.Object
    {
        /// <summary>
        /// The items and layout are ignored in this stub, unlike Android's adapter, which holds
        /// them.
        /// </summary>
        public ArrayAdapter(Context context, int textViewResourceId, T[] objects) { }

        public void SetDropDownViewResource(int resource) { }
    }
}

namespace Android.Text
{
    public class TextChangedEventArgs : EventArgs
    {
    }

    public interface ISpanned : Java.Lang.ICharSequence
    {
    }

    public enum FromHtmlOptions
    {
        ModeLegacy = 0
    }

    /// <summary>HTML turned into its plain text: line breaks for br, p and li, other tags dropped.</summary>
    public static class Html
    {
        sealed class Spanned : Java.Lang.Object, ISpanned
        {
            public Spanned(string text) { Value = text; }
        }

        public static ISpanned FromHtml(string source) => FromHtml(source, FromHtmlOptions.ModeLegacy);

        public static ISpanned FromHtml(string source, FromHtmlOptions flags)
        {
            // All styling is dropped and the result trimmed in this stub, unlike Android's Html,
            // which keeps formatting as spans.
            var s = Regex.Replace(source, @"<br\s*/?>|</p>|</li>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, "<[^>]+>", "");
            return new Spanned(System.Net.WebUtility.HtmlDecode(s).Trim());
        }
    }
}

namespace Android.Net
{
    public sealed class Uri : Java.Lang.Object
    {
        readonly string _uri;

        Uri(string uri) { _uri = uri; }

        public static Uri Parse(string uriString) => new Uri(uriString);
        public override string ToString() => _uri;
    }
}
