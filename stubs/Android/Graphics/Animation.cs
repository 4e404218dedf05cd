// Stand-in for Android.Animation and Android.Views.Animations: an animator runs straight to its end value; view animations change nothing.
using System;
using Android.OS;

namespace Android.Animation
{
    public partial class Animator
    {
        public event EventHandler AnimationEnd;

        protected void OnEnd() => AnimationEnd?.Invoke(this, EventArgs.Empty);
    }

    public partial class ValueAnimator : Animator
    {
        private readonly int[] _values;

        private ValueAnimator(int[] values)
        {
            _values = values;
            AnimatedValue = values[0];
        }

        public long Duration { get; private set; } = 300;
        public object AnimatedValue { get; private set; }

        public event EventHandler Update;

        public static ValueAnimator OfInt(params int[] values) => new ValueAnimator(values);

        public ValueAnimator SetDuration(long duration)
        {
            Duration = duration;
            return this;
        }

        /// <summary>Posts the jump to the end value on the UI thread, as frames come after the caller returns.</summary>
        public void Start() => new Handler(Looper.MainLooper).Post(() =>
        {
            AnimatedValue = _values[_values.Length - 1];
            Update?.Invoke(this, EventArgs.Empty);
            OnEnd();
        });
    }
}

namespace Android.Views.Animations
{
    public partial class Animation
    {
        public long Duration { get; set; }
        public bool FillAfter { get; set; }
    }

    public partial class TranslateAnimation : Animation
    {
        public TranslateAnimation(float fromXDelta, float toXDelta, float fromYDelta, float toYDelta) { }
    }
}
