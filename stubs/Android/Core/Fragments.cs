// Stand-in for the fragment machinery shared by Android.App and AndroidX.Fragment.App: the fragment
// lifecycle following its activity, fragment managers with transactions and a back stack.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Views;

namespace StandIn
{
    /// <summary>Lifecycle states, in order; an activity and its fragments move through them.</summary>
    internal enum Life
    {
        Initial,
        Created,
        ViewCreated,
        Started,
        Resumed
    }

    public abstract class FragmentBase : Java.Lang.Object
    {
        internal Life State;
        internal FragmentManagerBase Manager;
        internal ViewGroup Container;
        internal int ContainerId;
        internal bool Hidden;

        public Bundle Arguments { get; set; }
        /// <summary>
        /// Stored but never read in this stub; Android keeps such a fragment's instance when its
        /// activity is recreated.
        /// </summary>
        public bool RetainInstance { get; set; }
        internal string Tag;
        public View View { get; private set; }
        public Context Context => Manager?.Host;
        public Resources Resources => Resources.Instance;
        public bool IsAdded => Manager != null;
        public bool IsHidden => Hidden;
        internal Activity HostActivity => Manager?.Host;

        public string GetString(int resId) => Resources.GetString(resId);
        public void StartActivity(Intent intent) => HostActivity.StartActivity(intent);
        public void RequestPermissions(string[] permissions, int requestCode) => Device.Current.RequestPermissions(this, permissions, requestCode);

        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnActivityCreated(Bundle savedInstanceState) { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnDestroy() { }
        public virtual void OnDetach() { }
        public virtual void OnHiddenChanged(bool hidden) { }
        public virtual void OnConfigurationChanged(Configuration newConfig) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }

        /// <summary>Moves this fragment up or down to the given state, one step at a time.</summary>
        internal void MoveTo(Life target)
        {
            while (State < target)
            {
                switch (State)
                {
                    case Life.Initial:
                        // Saved state is always null here, in the later callbacks too, where
                        // Android passes the saved bundle to a recreated fragment.
                        OnCreate(null);
                        break;
                    case Life.Created:
                        View = OnCreateView(LayoutInflater.From(Context), Container, null);
                        if (View != null && Container != null)
                        {
                            Container.AddView(View);
                            if (Hidden) View.Visibility = ViewStates.Gone;
                        }
                        OnActivityCreated(null);
                        break;
                    case Life.Started:
                        OnResume();
                        break;
                }
                // The step from ViewCreated to Started calls nothing, and neither does the same
                // step on the way down, where Android calls OnStart and OnStop.
                State++;
            }
            while (State > target)
            {
                switch (State)
                {
                    case Life.Resumed:
                        OnPause();
                        break;
                    case Life.ViewCreated:
                        // The view is dropped without any OnDestroyView callback, which Android
                        // makes at this step.
                        if (View != null) (View.Parent as ViewGroup)?.RemoveView(View);
                        View = null;
                        break;
                    case Life.Created:
                        OnDestroy();
                        OnDetach();
                        break;
                }
                State--;
            }
        }

        internal void SetHidden(bool hidden)
        {
            if (Hidden == hidden) return;
            Hidden = hidden;
            if (View != null) View.Visibility = hidden ? ViewStates.Gone : ViewStates.Visible;
            OnHiddenChanged(hidden);
        }
    }

    public abstract class FragmentManagerBase : Java.Lang.Object
    {
        public const int PopBackStackInclusive = 1;
        internal readonly Activity Host;
        internal readonly List<FragmentBase> Added = new List<FragmentBase>();
        internal readonly List<(string Name, List<(char Op, FragmentBase F)> Ops)> BackStack = new List<(string, List<(char, FragmentBase)>)>();
        readonly List<Action> _pending = new List<Action>();

        protected FragmentManagerBase(Activity host) { Host = host; }

        /// <summary>
        /// Searches only fragments currently added; Android's FindFragmentByTag also falls back to
        /// fragments held on the back stack.
        /// </summary>
        protected FragmentBase Find(string tag) => Added.LastOrDefault(f => f.Tag == tag);

        internal void Enqueue(Action action)
        {
            _pending.Add(action);
            Device.Current.Ui.Post(ExecutePendingTransactions);
        }

        void ExecutePendingTransactions()
        {
            while (_pending.Count > 0)
            {
                var a = _pending[0];
                _pending.RemoveAt(0);
                a();
            }
        }

        internal void Dispatch(Life state)
        {
            ExecutePendingTransactions();
            foreach (var f in Added.ToList()) f.MoveTo(state);
        }

        internal void AddNow(FragmentBase f, ViewGroup container, int containerId, string tag)
        {
            if (Added.Contains(f)) return;
            // Android throws IllegalArgumentException for a missing container; this stub throws
            // InvalidOperationException.
            container ??= containerId == 0 ? null : Host.FindViewById<ViewGroup>(containerId)
                ?? throw new InvalidOperationException("No view found for id " + Device.Current.Res.Name("id", containerId) + " for fragment " + f.GetType().Name);
            f.Manager = this;
            f.Container = container;
            f.ContainerId = containerId;
            f.Tag = tag ?? f.Tag;
            Added.Add(f);
            f.MoveTo(Host.LifeState);
        }

        internal void RemoveNow(FragmentBase f, bool keep)
        {
            if (!Added.Remove(f)) return;
            f.MoveTo(keep ? Life.Created : Life.Initial);
            if (!keep) f.Manager = null;
        }

        internal void Run(List<(char Op, FragmentBase F)> ops, bool toBackStack, string name)
        {
            foreach (var (op, f) in ops)
            {
                switch (op)
                {
                    case 'a': AddNow(f, f.Container, f.ContainerId, null); break;
                    case 'r': RemoveNow(f, toBackStack); break;
                    case 'h': f.SetHidden(true); break;
                    case 's': f.SetHidden(false); break;
                }
            }
            if (toBackStack) BackStack.Add((name, ops));
        }

        public void PopBackStack(string name, int flags) => Enqueue(() => PopNow(name, flags));

        internal bool PopBackStackImmediate()
        {
            ExecutePendingTransactions();
            return PopNow(null, 0);
        }

        /// <summary>Undoes back stack entries down to the named one (PopBackStackInclusive: that one too), or the last.</summary>
        bool PopNow(string name, int flags)
        {
            var index = BackStack.Count - 1;
            if (name != null)
            {
                index = BackStack.FindLastIndex(e => e.Name == name);
                if (index < 0) return false;
                if ((flags & PopBackStackInclusive) == 0) index++;
            }
            if (index < 0 || index >= BackStack.Count) return false;
            while (BackStack.Count > index)
            {
                var ops = BackStack[^1].Ops;
                BackStack.RemoveAt(BackStack.Count - 1);
                foreach (var (op, f) in Enumerable.Reverse(ops))
                {
                    switch (op)
                    {
                        case 'a': RemoveNow(f, false); break;
                        case 'r': Added.Add(f); f.MoveTo(Host.LifeState); break;
                        case 'h': f.SetHidden(false); break;
                        case 's': f.SetHidden(true); break;
                    }
                }
            }
            return true;
        }
    }

    public abstract class FragmentTransactionBase<TSelf, TFragment> : Java.Lang.Object
        where TSelf : FragmentTransactionBase<TSelf, TFragment> where TFragment : FragmentBase
    {
        readonly FragmentManagerBase _manager;
        readonly List<Func<List<(char, FragmentBase)>>> _steps = new List<Func<List<(char, FragmentBase)>>>();
        bool _toBackStack;
        string _name;

        protected FragmentTransactionBase(FragmentManagerBase manager) { _manager = manager; }

        TSelf Step(Func<List<(char, FragmentBase)>> step) { _steps.Add(step); return (TSelf)this; }

        static List<(char, FragmentBase)> One(char op, FragmentBase f) => new List<(char, FragmentBase)> { (op, f) };

        public TSelf Add(int containerViewId, TFragment fragment) => Add(containerViewId, fragment, null);

        public TSelf Add(int containerViewId, TFragment fragment, string tag) => Step(() =>
        {
            fragment.ContainerId = containerViewId;
            fragment.Tag = tag ?? fragment.Tag;
            fragment.Container = null;
            return One('a', fragment);
        });

        public TSelf Replace(int containerViewId, TFragment fragment) => Replace(containerViewId, fragment, null);

        /// <summary>Removes the other fragments in the container, then adds this one unless it is already there.</summary>
        public TSelf Replace(int containerViewId, TFragment fragment, string tag) => Step(() =>
        {
            var ops = _manager.Added.Where(f => f.ContainerId == containerViewId && f != fragment).Select(f => ('r', f)).ToList();
            fragment.Tag = tag ?? fragment.Tag;
            if (!_manager.Added.Contains(fragment))
            {
                fragment.ContainerId = containerViewId;
                fragment.Container = null;
                ops.Add(('a', fragment));
            }
            return ops;
        });

        public TSelf Remove(TFragment fragment) => Step(() => One('r', fragment));
        public TSelf Hide(TFragment fragment) => Step(() => One('h', fragment));
        public TSelf Show(TFragment fragment) => Step(() => One('s', fragment));
        public TSelf AddToBackStack(string name)
        {
            _toBackStack = true;
            _name = name;
            return (TSelf)this;
        }

        /// <summary>Runs on the UI thread after its current work, as on Android.</summary>
        public int Commit()
        {
            _manager.Enqueue(() => _manager.Run(_steps.SelectMany(s => s()).ToList(), _toBackStack, _name));
            // Always 0, where Android returns the back stack entry's id after AddToBackStack and a
            // negative number otherwise.
            return 0;
        }
    }
}

namespace AndroidX.Fragment.App
{
    public partial class Fragment : StandIn.FragmentBase
    {
        public FragmentActivity Activity => (FragmentActivity)HostActivity;
        public FragmentManager FragmentManager => (FragmentManager)Manager;
    }

    public partial class FragmentManager : StandIn.FragmentManagerBase
    {
        internal FragmentManager(Android.App.Activity host) : base(host) { }

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);
        public Fragment FindFragmentByTag(string tag) => (Fragment)Find(tag);
    }

    public partial class FragmentTransaction : StandIn.FragmentTransactionBase<FragmentTransaction, Fragment>
    {
        internal FragmentTransaction(FragmentManager manager) : base(manager) { }
    }

    public partial class FragmentActivity : Android.App.Activity
    {
        FragmentManager _support;

        public FragmentManager SupportFragmentManager => _support ??= AddManager(new FragmentManager(this));

        public override void OnBackPressed()
        {
            if (SupportFragmentManager.PopBackStackImmediate()) return;
            base.OnBackPressed();
        }
    }
}
