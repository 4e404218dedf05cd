// Stand-in for Android.Util (display metrics of a 360 x 640 dp phone, unit conversion, the e-mail pattern) and Java.Util.Regex.
namespace Android.Util
{
    public partial class DisplayMetrics
    {
        public float Density { get; set; } = 3f;
        public float ScaledDensity { get; set; } = 3f;
        public int WidthPixels { get; set; } = 1080;
        public int HeightPixels { get; set; } = 1920;
    }

    public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2 }

    public partial class TypedValue
    {
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            switch (unit)
            {
                case ComplexUnitType.Dip: return value * metrics.Density;
                case ComplexUnitType.Sp: return value * metrics.ScaledDensity;
                default: return value;
            }
        }
    }
}

namespace Android.Util
{
    public static partial class Patterns
    {
        public static readonly Java.Util.Regex.Pattern EmailAddress = Java.Util.Regex.Pattern.Compile(
            @"[a-zA-Z0-9+._%\-]{1,256}@[a-zA-Z0-9][a-zA-Z0-9\-]{0,64}(\.[a-zA-Z0-9][a-zA-Z0-9\-]{0,25})+");
    }
}

namespace Java.Util.Regex
{
    public sealed partial class Pattern : Java.Lang.Object
    {
        private readonly System.Text.RegularExpressions.Regex _whole;

        private Pattern(string regex) { _whole = new System.Text.RegularExpressions.Regex(@"\A(?:" + regex + @")\z"); }

        public static Pattern Compile(string regex) => new Pattern(regex);
        /// <summary>
        /// A null input is matched as an empty string here, whereas Java's matcher throws a
        /// NullPointerException.
        /// </summary>
        public Matcher Matcher(string input) => new Matcher(_whole.IsMatch(input ?? ""));
    }

    public sealed partial class Matcher : Java.Lang.Object
    {
        private readonly bool _matches;

        internal Matcher(bool matches) { _matches = matches; }

        /// <summary>True when the whole input matches, as Java's matches().</summary>
        public bool Matches() => _matches;
    }
}
