// Stand-in for Android.Views and Android.Views.InputMethods: a plain view tree with ids, visibility,
// focus and clicks, the layout inflater, menu items and the activity window.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using StandIn;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    [Flags]
    public enum GravityFlags
    {
        Center = 17
    }

    public enum FocusSearchDirection
    {
        Up = 33,
        Down = 130
    }

    [Flags]
    public enum WindowManagerFlags
    {
        TranslucentStatus = 67108864,
        DrawsSystemBarBackgrounds = int.MinValue
    }

    [Flags]
    public enum SoftInput
    {
        AdjustResize = 16
    }

    public partial class View : Java.Lang.Object
    {
        ViewStates _visibility;
        internal EventHandler _click;

        public View(Context context) { Context = context; }

        public Context Context { get; }
        public int Id { get; set; } = -1;
        public Java.Lang.Object Tag { get; set; }
        public string ContentDescription { get; set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public IViewParent Parent { get; internal set; }
        public bool Enabled { get; set; } = true;
        public bool Selected { get; set; }
        /// <summary>
        /// Every laid-out view reports the whole screen's width and height in this stub, unlike
        /// Android, which gives the size measured for that view.
        /// </summary>
        public int Width => IsLaidOut ? Android.Content.Res.Resources.Instance.DisplayMetrics.WidthPixels : 0;
        public int Height => IsLaidOut ? Android.Content.Res.Resources.Instance.DisplayMetrics.HeightPixels : 0;

        public ViewStates Visibility
        {
            get => _visibility;
            set
            {
                CheckThread();
                _visibility = value;
                if (value != ViewStates.Visible && IsFocused) ClearFocus();
            }
        }

        public event EventHandler Click { add => _click += value; remove => _click -= value; }
        public event EventHandler<FocusChangeEventArgs> FocusChange;
        /// <summary>The device taps; a tap on a row is taken by the row, so a list's touch listener hears none.</summary>
        public event EventHandler<TouchEventArgs> Touch { add { } remove { } }

        public View RootView { get { View v = this; while (v.Parent is View p) v = p; return v; } }
        public IBinder WindowToken => IsAttachedToWindow ? Window.Token : null;
        internal bool IsAttachedToWindow => RootView is Window.DecorViewGroup;
        internal bool IsShown => Visibility == ViewStates.Visible && (Parent is View p ? p.IsShown : IsAttachedToWindow);
        internal bool IsFocused => Window.Of(this)?.Focused == this;

        /// <summary>Laid out (with the screen's size, for simplicity): in a window, with no ancestor gone.</summary>
        bool IsLaidOut => Visibility != ViewStates.Gone && (Parent is View p ? p.IsLaidOut : IsAttachedToWindow);

        /// <summary>As on Android, a view in a window is only touched from the UI thread.</summary>
        internal void CheckThread()
        {
            if (Device.Current?.Ui?.IsCurrent == false && IsAttachedToWindow)
                throw new Java.Lang.RuntimeException("CalledFromWrongThreadException: Only the original thread that created a view hierarchy can touch its views.");
        }

        public bool RequestFocus()
        {
            var w = Window.Of(this);
            if (w == null || !IsShown || !Enabled) return false;
            w.SetFocus(this);
            return true;
        }

        public void ClearFocus()
        {
            var w = Window.Of(this);
            if (w?.Focused == this) w.SetFocus(null);
        }

        internal void RaiseFocusChange(bool hasFocus) => FocusChange?.Invoke(this, new FocusChangeEventArgs(hasFocus));

        internal virtual void PerformClick() => _click?.Invoke(this, EventArgs.Empty);

        public View FindViewById(int id) => Walk().FirstOrDefault(v => v.Id == id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        internal virtual IEnumerable<View> Walk() { yield return this; }

        /// <summary>
        /// These do nothing in this stub, while Android sets the view's padding, background,
        /// drawing order or animation.
        /// </summary>
        public void SetPadding(int left, int top, int right, int bottom) { }
        public void SetBackgroundResource(int resId) { }
        public void SetBackgroundColor(Android.Graphics.Color color) { }
        public void BringToFront() { }
        public void StartAnimation(Android.Views.Animations.Animation animation) { }

        /// <summary>The line the device shows for this view on its screen, or null for none.</summary>
        internal virtual string Describe(string id) => id == null ? null : (_click != null ? "[tap] " + id : id) + Flags();

        internal string Flags() => (Enabled ? "" : " (disabled)") + (Selected ? " (selected)" : "") + (IsFocused ? " (focused)" : "");

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; }
            public bool HasFocus { get; }
        }

        public class TouchEventArgs : EventArgs
        {
            public bool Handled { get; set; }
        }
    }

    public interface IViewParent
    {
    }

    public partial class ViewGroup : View, IViewParent
    {
        internal readonly List<View> Children = new List<View>();

        public ViewGroup(Context context) : base(context) { }

        public void AddView(View child)
        {
            // A child that already has a parent is moved here, unlike Android, which throws
            // IllegalStateException.
            CheckThread();
            (child.Parent as ViewGroup)?.RemoveView(child);
            Children.Add(child);
            child.Parent = this;
        }

        public void RemoveView(View child)
        {
            CheckThread();
            child.ClearFocus();
            if (Children.Remove(child)) child.Parent = null;
        }

        public void RemoveAllViews()
        {
            foreach (var c in Children.ToList()) RemoveView(c);
        }

        internal override IEnumerable<View> Walk() => base.Walk().Concat(Children.ToList().SelectMany(c => c.Walk()));

        public class LayoutParams : Java.Lang.Object
        {
            /// <summary>
            /// The width and height are dropped in this stub, while Android keeps them in the
            /// params.
            /// </summary>
            public LayoutParams(int width, int height) { }
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        readonly Context _context;

        LayoutInflater(Context context) { _context = context; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot) =>
            Device.Current.Res.Inflate(resource, root, attachToRoot, root?.Context ?? _context);
    }

    public partial class Window : Java.Lang.Object
    {
        /// <summary>
        /// Every window shares this one token in this stub, unlike Android, where each window has
        /// its own.
        /// </summary>
        internal static readonly IBinder Token = new Binder();
        internal readonly DecorViewGroup Decor;
        internal View Focused;
        WindowManagerFlags _flags;

        internal Window(Context context) { Decor = new DecorViewGroup(context, this); }

        public View DecorView => Decor;

        /// <summary>
        /// Flags are only stored in this stub, unlike Android, where they change how the window is
        /// drawn.
        /// </summary>
        public void AddFlags(WindowManagerFlags flags) => _flags |= flags;
        public void ClearFlags(WindowManagerFlags flags) => _flags &= ~flags;
        public void SetNavigationBarColor(Android.Graphics.Color color) { }

        internal static Window Of(View v) => (v.RootView as DecorViewGroup)?.Owner;

        internal void SetFocus(View v)
        {
            if (Focused == v) return;
            var old = Focused;
            Focused = v;
            old?.RaiseFocusChange(false);
            v?.RaiseFocusChange(true);
        }

        sealed class Binder : Java.Lang.Object, IBinder
        {
        }

        internal sealed class DecorViewGroup : Android.Widget.FrameLayout
        {
            public DecorViewGroup(Context context, Window owner) : base(context) { Owner = owner; }
            public Window Owner { get; }
        }
    }

    public interface IMenuItem
    {
        int ItemId { get; }
    }

    sealed class MenuItem : Java.Lang.Object, IMenuItem
    {
        public int ItemId { get; init; }
        public string Title { get; init; }
        public bool IsChecked { get; set; }
    }
}

namespace Android.Views.InputMethods
{
    public enum ImeAction
    {
        Search = 3
    }

    public enum HideSoftInputFlags
    {
        None = 0
    }

    public enum ShowFlags
    {
        Implicit = 1,
        Forced = 2
    }

    /// <summary>The soft keyboard: the device shows whether it is up.</summary>
    public sealed class InputMethodManager : Java.Lang.Object
    {
        /// <summary>
        /// The token, view and flags are ignored and true is always returned in this stub, while
        /// Android checks them and can return false.
        /// </summary>
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) => Keyboard(false);
        public bool ShowSoftInput(View view, ShowFlags flags) => Keyboard(true);
        public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags) => Keyboard(!Device.Current.KeyboardShown);

        static bool Keyboard(bool shown)
        {
            Device.Current.KeyboardShown = shown;
            return true;
        }
    }
}
