// Stand-in for Android.App: activities driven by the stand-in device through Android's lifecycle,
// the application context, framework fragments, and dialogs shown on the device's screen.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using StandIn;

namespace Android.App
{
    public enum Result
    {
        Canceled = 0,
        Ok = -1
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
    }

    public partial class Application : ContextWrapper
    {
        public static Context Context => Device.Current?.App;
    }

    public partial class Activity : ContextWrapper
    {
        Window _window;
        FragmentManager _framework;
        internal readonly List<FragmentManagerBase> Managers = new List<FragmentManagerBase>();
        internal Life LifeState;
        internal bool IsDestroyed;
        internal string Title;
        internal Result ResultCode = Result.Canceled;
        internal Intent ResultData;

        public Window Window => _window ??= new Window(this);
        public Intent Intent { get; internal set; }
        public bool IsFinishing { get; internal set; }
        public ScreenOrientation RequestedOrientation { get; set; }
        public View CurrentFocus => Window.Focused;
        public FragmentManager FragmentManager => _framework ??= AddManager(new FragmentManager(this));

        internal T AddManager<T>(T manager) where T : FragmentManagerBase
        {
            Managers.Add(manager);
            return manager;
        }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnRestoreInstanceState(Bundle savedInstanceState) { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnSaveInstanceState(Bundle outState) { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        public virtual void OnBackPressed() => Finish();

        public void SetContentView(int layoutResID)
        {
            Window.Decor.RemoveAllViews();
            Device.Current.Res.Inflate(layoutResID, Window.Decor, true, this);
        }

        public View FindViewById(int id) => Window.Decor.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        /// <summary>Runs at once on the UI thread, else is posted to it.</summary>
        public void RunOnUiThread(Action action)
        {
            if (Device.Current.Ui.IsCurrent) action();
            else Device.Current.Ui.Post(action);
        }

        public void Finish() => Device.Current.Finish(this);

        public void SetResult(Result resultCode, Intent data)
        {
            ResultCode = resultCode;
            ResultData = data;
        }

        public void StartActivityForResult(Intent intent, int requestCode) => Device.Current.StartActivity(this, intent, requestCode);

        void Move(Life state)
        {
            LifeState = state;
            foreach (var m in Managers.ToArray()) m.Dispatch(state);
        }

        /// <summary>
        /// OnCreate always receives null in this stub, and OnRestoreInstanceState is never called.
        /// Android passes the saved Bundle to both when an activity is re-created, so state written
        /// in OnSaveInstanceState never comes back here.
        /// </summary>
        internal void PerformCreate() { OnCreate(null); Move(Life.Created); }
        internal void PerformStart() { Move(Life.ViewCreated); Move(Life.Started); }
        internal void PerformResume() { OnResume(); Move(Life.Resumed); }
        internal void PerformPause() { Move(Life.Started); OnPause(); }
        internal void PerformSaveInstanceState() => OnSaveInstanceState(new Bundle());
        internal void PerformStop() => Move(Life.ViewCreated);
        internal void PerformDestroy() { Move(Life.Initial); IsDestroyed = true; }
        internal void PerformActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);
    }

    public partial class Fragment : FragmentBase
    {
        public Activity Activity => HostActivity;
    }

    public partial class FragmentManager : FragmentManagerBase
    {
        internal FragmentManager(Activity host) : base(host) { }

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);
    }

    public partial class FragmentTransaction : FragmentTransactionBase<FragmentTransaction, Fragment>
    {
        internal FragmentTransaction(FragmentManager manager) : base(manager) { }
    }

    public partial class Dialog : Java.Lang.Object
    {
        internal string TitleText, MessageText;
        internal bool Cancelable = true;
        internal readonly List<(string Text, int Which, EventHandler<DialogClickEventArgs> Handler)> Buttons =
            new List<(string, int, EventHandler<DialogClickEventArgs>)>();

        /// <summary>
        /// A context that is not an activity falls back to the current activity, so Show still
        /// succeeds. On Android, showing a dialog built from the application context throws
        /// WindowManager$BadTokenException.
        /// </summary>
        public Dialog(Context context) { Owner = context as Activity ?? Device.Current.CurrentActivity; }

        internal Activity Owner { get; }
        public bool IsShowing { get; private set; }

        public void SetCancelable(bool flag) => Cancelable = flag;

        /// <summary>Shows on its activity's screen; as on Android, only from the UI thread and while the
        /// activity lives.</summary>
        public void Show()
        {
            if (!Device.Current.Ui.IsCurrent) throw new Java.Lang.RuntimeException("Can't create handler inside thread that has not called Looper.prepare()");
            if (IsShowing) return;
            if (Owner == null || Owner.IsDestroyed) throw new Exception("WindowManager$BadTokenException: Unable to add window -- is your activity running?");
            IsShowing = true;
            Device.Current.Dialogs.Add(this);
        }

        public void Dismiss()
        {
            if (!IsShowing) return;
            IsShowing = false;
            Device.Current.Dialogs.Remove(this);
        }

        /// <summary>A button runs its listener, then the dialog closes.</summary>
        internal void Click(int index)
        {
            var b = Buttons[index];
            b.Handler?.Invoke(this, new DialogClickEventArgs(b.Which));
            Dismiss();
        }
    }

    public partial class ProgressDialog : Dialog
    {
        public ProgressDialog(Context context) : base(context) { }

        public bool Indeterminate { get; set; }

        public void SetMessage(string message) => MessageText = message;
    }
}

namespace StandIn
{
    public abstract class AlertBuilder<TBuilder, TDialog> : Java.Lang.Object
        where TBuilder : AlertBuilder<TBuilder, TDialog> where TDialog : Android.App.Dialog
    {
        readonly Context _context;
        readonly Func<Context, TDialog> _make;
        readonly List<(string, int, EventHandler<DialogClickEventArgs>)> _buttons = new List<(string, int, EventHandler<DialogClickEventArgs>)>();
        string _title, _message;
        bool _cancelable = true;

        protected AlertBuilder(Context context, Func<Context, TDialog> make) { _context = context; _make = make; }

        TBuilder Set(Action a) { a(); return (TBuilder)this; }

        public TBuilder SetTitle(string title) => Set(() => _title = title);
        public TBuilder SetMessage(string message) => Set(() => _message = message);
        public TBuilder SetCancelable(bool cancelable) => Set(() => _cancelable = cancelable);
        public TBuilder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Set(() => _buttons.Add((text, -1, handler)));
        public TBuilder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Set(() => _buttons.Add((text, -2, handler)));

        public TDialog Create()
        {
            var d = _make(_context);
            d.TitleText = _title;
            d.MessageText = _message;
            d.Cancelable = _cancelable;
            d.Buttons.AddRange(_buttons);
            return d;
        }

        public TDialog Show()
        {
            var d = Create();
            d.Show();
            return d;
        }
    }
}
