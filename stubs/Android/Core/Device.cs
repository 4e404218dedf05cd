// The stand-in device: loads the app like an APK, runs one UI thread, keeps the activity stack,
// dialogs and app data, takes typed commands (tap, type, search, back, network, wait, quit) and
// shows its screen as text.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Activity = Android.App.Activity;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace StandIn
{
    /// <summary>The device's network switch; when off, HTTP goes to a dead local proxy and fails.</summary>
    public static class Network
    {
        static bool _connected = true;
        static IWebProxy _saved;

        public static event EventHandler Changed;

        public static bool IsConnected
        {
            get => _connected;
            set
            {
                if (_connected == value) return;
                _connected = value;
                if (!value) _saved = WebRequest.DefaultWebProxy;
                WebRequest.DefaultWebProxy = value ? _saved : new WebProxy("http://127.0.0.1:9");
                Changed?.Invoke(null, EventArgs.Empty);
            }
        }
    }

    /// <summary>Hooks for other stand-ins: extra screen lines (map markers) and tap handlers.</summary>
    public static class Screen
    {
        public static readonly List<Func<IEnumerable<string>>> Lines = new List<Func<IEnumerable<string>>>();
        public static readonly List<Func<string, bool>> TapHandlers = new List<Func<string, bool>>();
    }

    /// <summary>The UI thread: runs posted callbacks in order, and is the synchronization context of UI
    /// code, so awaits there continue on it.</summary>
    internal sealed class UiQueue : SynchronizationContext
    {
        readonly object _gate = new object();
        readonly Queue<Action> _items = new Queue<Action>();
        readonly Action<Exception> _crash;
        readonly Thread _thread;
        bool _running, _stopped;

        public UiQueue(Action<Exception> crash)
        {
            _crash = crash;
            _thread = new Thread(Loop) { IsBackground = true, Name = "main" };
            _thread.Start();
        }

        public bool IsCurrent => Thread.CurrentThread == _thread;

        public bool IsIdle
        {
            get { lock (_gate) return !_running && _items.Count == 0; }
        }

        public void Post(Action action)
        {
            lock (_gate)
            {
                _items.Enqueue(action);
                Monitor.PulseAll(_gate);
            }
        }

        public override void Post(SendOrPostCallback d, object state) => Post(() => d(state));
        public override void Send(SendOrPostCallback d, object state) => Invoke(() => d(state));

        /// <summary>Runs the action on the UI thread and waits for it.</summary>
        public void Invoke(Action action)
        {
            if (IsCurrent)
            {
                action();
                return;
            }
            using var done = new ManualResetEventSlim();
            Post(() =>
            {
                try { action(); }
                finally { done.Set(); }
            });
            done.Wait();
        }

        public void Stop()
        {
            lock (_gate)
            {
                _stopped = true;
                Monitor.PulseAll(_gate);
            }
        }

        void Loop()
        {
            SetSynchronizationContext(this);
            while (true)
            {
                Action action;
                lock (_gate)
                {
                    while (_items.Count == 0 && !_stopped) Monitor.Wait(_gate);
                    if (_stopped) return;
                    action = _items.Dequeue();
                    _running = true;
                }
                try { action(); }
                catch (Exception e) { _crash(e); }
                finally { lock (_gate) _running = false; }
            }
        }
    }

    /// <summary>Counts HTTP requests in flight through the runtime's HTTP diagnostic events.</summary>
    sealed class HttpWatch : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
    {
        static int _inFlight;
        static readonly Lazy<IDisposable> Subscription = new Lazy<IDisposable>(() => DiagnosticListener.AllListeners.Subscribe(new HttpWatch()));

        public static int InFlight { get { _ = Subscription.Value; return Volatile.Read(ref _inFlight); } }

        public void OnNext(DiagnosticListener listener)
        {
            if (listener.Name == "HttpHandlerDiagnosticListener") listener.Subscribe(this);
        }

        public void OnNext(KeyValuePair<string, object> e)
        {
            if (e.Key == "System.Net.Http.HttpRequestOut.Start") Interlocked.Increment(ref _inFlight);
            else if (e.Key == "System.Net.Http.HttpRequestOut.Stop") Interlocked.Decrement(ref _inFlight);
        }

        public void OnCompleted() { }
        public void OnError(Exception error) { }
    }

    public class Device
    {
        sealed class Record
        {
            public Activity Activity;
            public Activity Caller;
            public int RequestCode;
        }

        static bool _pluginsHooked;
        readonly string _deviceDir;
        readonly List<Record> _stack = new List<Record>();
        readonly HashSet<string> _declared = new HashSet<string>();
        readonly HashSet<string> _activities = new HashSet<string>();
        string _launcher, _appLabel, _notice;
        int _shownLog;

        internal UiQueue Ui;
        internal Res Res;
        internal Application App;
        internal readonly List<Dialog> Dialogs = new List<Dialog>();
        internal bool KeyboardShown;
        internal string AppDir, DataDir, Package, VersionName;

        public Device(string appDir, string deviceDir)
        {
            AppDir = Path.GetFullPath(appDir);
            _deviceDir = Path.GetFullPath(deviceDir);
            DataDir = Path.Combine(_deviceDir, "data");
            Current = this;
        }

        public static Device Current { get; private set; }
        public List<string> Log { get; } = new List<string>();
        public Activity CurrentActivity => _stack.LastOrDefault()?.Activity;

        public static void AddLog(string line)
        {
            var d = Current;
            if (d == null) return;
            lock (d.Log) d.Log.Add(line);
        }

        public void Start()
        {
            Current = this;
            _hostBusyThreads = BusyPoolThreads();
            var android = "http://schemas.android.com/apk/res/android";
            var manifest = XDocument.Load(Path.Combine(AppDir, "Properties", "AndroidManifest.xml")).Root;
            Package = (string)manifest.Attribute("package");
            VersionName = (string)manifest.Attribute(XName.Get("versionName", android));
            foreach (var p in manifest.Elements("uses-permission")) _declared.Add((string)p.Attribute(XName.Get("name", android)));
            _appLabel = (string)manifest.Element("application")?.Attribute(XName.Get("label", android));
            foreach (var a in manifest.Descendants("activity"))
            {
                var name = (string)a.Attribute(XName.Get("name", android));
                _activities.Add(name);
                if (a.Descendants("action").Any(x => (string)x.Attribute(XName.Get("name", android)) == "android.intent.action.MAIN")) _launcher = name;
            }

            HookPlugins();
            Network.IsConnected = true;
            var app = LoadApp();
            Res = new Res(app, AppDir);
            _appLabel = _appLabel == null ? Package : Res.Resolve(_appLabel);
            _ = HttpWatch.InFlight;
            Ui = new UiQueue(Crash);
            Ui.Invoke(() =>
            {
                App = new Application();
                StartActivity(null, new Intent(App, app.GetType(_launcher, true)), -1);
            });
            WaitIdle();
        }

        /// <summary>The app assembly: already loaded, or loaded from the app folder, the file whose
        /// name the launcher activity's type name starts with.</summary>
        Assembly LoadApp()
        {
            var loaded = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => !a.IsDynamic && a.GetType(_launcher) != null);
            if (loaded != null) return loaded;
            var dll = Directory.GetFiles(AppDir, "*.dll").Where(f => _launcher.StartsWith(Path.GetFileNameWithoutExtension(f) + "."))
                .OrderByDescending(f => f.Length).First();
            var name = AssemblyName.GetAssemblyName(dll).Name;
            return AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == name) ?? Assembly.LoadFrom(dll);
        }

        /// <summary>Once per process: the app's dependencies resolve from the current device's app folder, and
        /// the crash reporter's and analytics stand-ins' lines go into the current device's log.</summary>
        static void HookPlugins()
        {
            if (_pluginsHooked) return;
            _pluginsHooked = true;
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                var file = Path.Combine(Current.AppDir, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(file) ? Assembly.LoadFrom(file) : null;
            };
            foreach (var (type, name) in new[] { ("CrashlyticsKit.Crashlytics, Plugins", "Logged"), ("Plugin.GoogleAnalytics.Tracker, Plugins", "Hit") })
                Type.GetType(type)?.GetEvent(name)?.AddEventHandler(null, new Action<string>(AddLog));
        }

        /// <summary>A fatal exception on the UI thread ends the app, as on Android.</summary>
        void Crash(Exception e)
        {
            if (e is TargetInvocationException { InnerException: not null } t) e = t.InnerException;
            AddLog("[crash] " + e.GetType().Name + ": " + e.Message);
            Console.Error.WriteLine("FATAL EXCEPTION: main\n" + e);
            foreach (var r in _stack) { r.Activity.IsFinishing = true; r.Activity.IsDestroyed = true; }
            _stack.Clear();
            Dialogs.Clear();
        }

        /// <summary>Pool threads at work, less the caller's own; the host's own (a test runner's) are counted at Start and
        /// before each command, as an async test's runner may hold one more pool thread once the test has awaited.</summary>
        static int BusyPoolThreads()
        {
            ThreadPool.GetAvailableThreads(out var available, out _);
            ThreadPool.GetMaxThreads(out var max, out _);
            return max - available - (Thread.CurrentThread.IsThreadPoolThread ? 1 : 0);
        }

        int _hostBusyThreads;

        /// <summary>Waits until the UI thread, the thread pool and HTTP have been quiet for 100 ms (at most 30 s).</summary>
        void WaitIdle()
        {
            var clock = Stopwatch.StartNew();
            long quietSince = -1;
            while (clock.ElapsedMilliseconds < 30000)
            {
                var quiet = Ui.IsIdle && HttpWatch.InFlight <= 0 && ThreadPool.PendingWorkItemCount == 0 && BusyPoolThreads() <= _hostBusyThreads;
                if (!quiet) quietSince = -1;
                else if (quietSince < 0) quietSince = clock.ElapsedMilliseconds;
                else if (clock.ElapsedMilliseconds - quietSince >= 100) return;
                Thread.Sleep(10);
            }
        }

        public void WipeAppData()
        {
            if (Directory.Exists(DataDir)) Directory.Delete(DataDir, true);
        }

        internal string AndroidId
        {
            get
            {
                var file = Path.Combine(_deviceDir, "android_id");
                if (!File.Exists(file))
                {
                    Directory.CreateDirectory(_deviceDir);
                    File.WriteAllText(file, Convert.ToHexString(Guid.NewGuid().ToByteArray(), 0, 8).ToLowerInvariant());
                }
                return File.ReadAllText(file).Trim();
            }
        }

        string GrantedFile => Path.Combine(DataDir, "granted_permissions");

        internal bool IsGranted(string permission) => File.Exists(GrantedFile) && File.ReadAllLines(GrantedFile).Contains(permission);

        /// <summary>Grants what the manifest declares, kept in the app data, then tells the fragment on the UI thread.</summary>
        internal void RequestPermissions(FragmentBase requester, string[] permissions, int requestCode) => Ui.Post(() =>
        {
            // No prompt is shown: each requested permission that the manifest declares is granted
            // and any other is denied, whereas Android asks the user for dangerous permissions and
            // the user can refuse.
            var results = permissions.Select(p => _declared.Contains(p) ? Android.Content.PM.Permission.Granted : Android.Content.PM.Permission.Denied).ToArray();
            Directory.CreateDirectory(DataDir);
            File.AppendAllLines(GrantedFile, permissions.Where((p, i) => results[i] == Android.Content.PM.Permission.Granted && !IsGranted(p)));
            requester.OnRequestPermissionsResult(requestCode, permissions, results);
        });

        /// <summary>Starts the intent's activity on top of the stack (after the UI thread's current work,
        /// as Android does), or records a view intent as opened outside the app.</summary>
        internal void StartActivity(Activity caller, Intent intent, int requestCode)
        {
            if (intent.Component == null)
            {
                // A view intent with data is only written to the log as opened, whereas Android
                // hands it to another app's activity.
                if (intent.Action == Intent.ActionView && intent.Data != null) { AddLog("opened: " + intent.Data); return; }
                // Both failures here throw a plain Exception whose message names
                // ActivityNotFoundException, not Android's typed exception, so a catch for that
                // type will not match.
                throw new Exception("ActivityNotFoundException: No Activity found to handle " + intent.Action);
            }
            if (!_activities.Contains(intent.Component.FullName))
                throw new Exception("ActivityNotFoundException: " + intent.Component.FullName + " is not declared in AndroidManifest.xml");
            Ui.Post(() =>
            {
                var activity = (Activity)Activator.CreateInstance(intent.Component);
                activity.Intent = intent;
                var label = intent.Component.GetCustomAttribute<ActivityAttribute>()?.Label;
                activity.Title = label == null ? _appLabel : Res.Resolve(label);
                var previous = CurrentActivity;
                previous?.PerformPause();
                KeyboardShown = false;
                _stack.Add(new Record { Activity = activity, Caller = caller, RequestCode = requestCode });
                activity.PerformCreate();
                activity.PerformStart();
                activity.PerformResume();
                if (previous != null)
                {
                    previous.PerformStop();
                    previous.PerformSaveInstanceState();
                }
            });
        }

        /// <summary>Closes the activity after the UI thread's current work; the one below it comes back,
        /// hearing the result first if it asked for one.</summary>
        internal void Finish(Activity activity)
        {
            if (activity.IsFinishing) return;
            activity.IsFinishing = true;
            Ui.Post(() =>
            {
                var record = _stack.FirstOrDefault(r => r.Activity == activity);
                if (record == null) return;
                var wasTop = record == _stack[^1];
                if (wasTop) { activity.PerformPause(); KeyboardShown = false; }
                _stack.Remove(record);
                var back = CurrentActivity;
                if (wasTop && back != null) back.PerformStart();
                if (record.RequestCode >= 0) record.Caller?.PerformActivityResult(record.RequestCode, activity.ResultCode, activity.ResultData);
                if (wasTop && back != null) back.PerformResume();
                activity.PerformStop();
                activity.PerformDestroy();
                Dialogs.RemoveAll(d => d.Owner == activity);
            });
        }

        public string Run(string command)
        {
            _hostBusyThreads = BusyPoolThreads();
            var parts = command.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            var verb = parts.Length > 0 ? parts[0] : "";
            var arg = parts.Length > 1 ? parts[1] : null;
            switch (verb)
            {
                case "network" when arg == "on" || arg == "off":
                    Network.IsConnected = arg == "on";
                    break;
                case "wait":
                    Thread.Sleep(TimeSpan.FromSeconds(arg == null ? 1 : double.Parse(arg, System.Globalization.CultureInfo.InvariantCulture)));
                    break;
                case "quit":
                    Ui.Invoke(() => { while (CurrentActivity != null) Close(CurrentActivity); });
                    Ui.Stop();
                    return "(app closed)\n";
                case "tap" or "type" or "search" or "back":
                    Ui.Invoke(() =>
                    {
                        try { Command(verb, verb == "tap" && arg != null ? command.Trim().Substring(3).Trim() : arg, parts.Length > 2 ? parts[2] : ""); }
                        catch (Exception e) { Crash(e); }
                    });
                    break;
                default:
                    _notice = "unknown command: " + command;
                    break;
            }
            WaitIdle();
            return Screen();
        }

        void Close(Activity a)
        {
            a.IsFinishing = true;
            a.PerformPause();
            a.PerformStop();
            a.PerformDestroy();
            _stack.RemoveAll(r => r.Activity == a);
        }

        void Command(string verb, string target, string text)
        {
            var activity = CurrentActivity;
            if (activity == null) { _notice = "the app is not running"; return; }
            var dialog = Dialogs.LastOrDefault(d => d.Owner == activity);
            if (verb == "back")
            {
                if (dialog == null) activity.OnBackPressed();
                else if (dialog.Cancelable) dialog.Dismiss();
                return;
            }
            if (target == null) { _notice = verb + ": what?"; return; }
            if (dialog != null)
            {
                var index = dialog.Buttons.FindIndex(b => string.Equals(b.Text, target, StringComparison.OrdinalIgnoreCase));
                if (verb == "tap" && index >= 0) dialog.Click(index);
                else _notice = "a dialog is open";
                return;
            }
            if (verb == "tap")
            {
                Tap(activity, target);
                return;
            }
            if (Find(target) is not TextView field) { _notice = "no visible text field " + target; return; }
            if (verb == "type")
            {
                field.RequestFocus();
                KeyboardShown = true;
                field.Text = text;
            }
            else field.OnEditorAction(Android.Views.InputMethods.ImeAction.Search);
        }

        void Tap(Activity activity, string target)
        {
            var bar = (activity as AndroidX.AppCompat.App.AppCompatActivity)?.SupportActionBar;
            if (target == "home" && bar?.HomeAsUp == true)
            {
                activity.OnOptionsItemSelected(new MenuItem { ItemId = Android.Resource.Id.Home });
                return;
            }
            var tab = activity.Window.Decor.Walk().OfType<Google.Android.Material.BottomNavigation.BottomNavigationView>().Where(n => n.IsShown)
                .SelectMany(n => n.Items.Select(i => (Nav: n, Item: i))).FirstOrDefault(t => Res.Name("id", t.Item.ItemId) == target);
            if (tab.Nav != null)
            {
                tab.Nav.Select(tab.Item);
                return;
            }
            var view = Find(target);
            if (view != null)
            {
                Click(view);
                return;
            }
            if (!StandIn.Screen.TapHandlers.ToList().Any(h => h(target))) _notice = "nothing to tap: " + target;
        }

        /// <summary>A tap: a text field takes focus; the tapped view, or the nearest ancestor that
        /// listens for clicks, is clicked; a disabled view takes nothing.</summary>
        void Click(View view)
        {
            if (!view.Enabled) { _notice = "disabled: " + Res.Name("id", view.Id); return; }
            if (view is EditText)
            {
                view.RequestFocus();
                KeyboardShown = true;
            }
            for (var v = view; v != null; v = v.Parent as View)
                if (v._click != null || v is CompoundButton)
                {
                    if (v.Enabled) v.PerformClick();
                    return;
                }
        }

        /// <summary>The Nth (from "id#N", default 1) visible view with this id name on the current screen.</summary>
        public View Find(string id)
        {
            View found = null;
            Ui.Invoke(() =>
            {
                var n = 1;
                var hash = id.LastIndexOf('#');
                if (hash > 0 && int.TryParse(id.Substring(hash + 1), out n)) id = id.Substring(0, hash);
                var activity = CurrentActivity;
                if (activity == null || Res.Lookup("id", id) is not int value) return;
                found = activity.Window.Decor.Walk().Where(v => v.Id == value && v.IsShown).Skip(n - 1).FirstOrDefault();
            });
            return found;
        }

        public string Screen()
        {
            var lines = new List<string>();
            Ui.Invoke(() =>
            {
                if (_notice != null) lines.Add("! " + _notice);
                _notice = null;
                var activity = CurrentActivity;
                if (activity == null) lines.Add("(app closed)");
                else
                {
                    var bar = (activity as AndroidX.AppCompat.App.AppCompatActivity)?.SupportActionBar;
                    lines.Add("== " + activity.GetType().Name + " " + TextView.Quote(activity.Title ?? "") + (bar?.HomeAsUp == true ? " [home]" : "") + (KeyboardShown ? " (keyboard)" : "") + " ==");
                    Dump(activity.Window.Decor, 0, lines);
                    foreach (var d in Dialogs.Where(d => d.Owner == activity))
                    {
                        lines.Add(d is ProgressDialog ? "-- progress --" : "-- dialog --");
                        if (d.TitleText != null) lines.Add("  " + TextView.Quote(d.TitleText));
                        if (d.MessageText != null) lines.Add("  " + TextView.Quote(d.MessageText));
                        if (d.Buttons.Count > 0) lines.Add("  " + string.Join(" ", d.Buttons.Select(b => "[" + b.Text + "]")));
                    }
                }
                foreach (var provider in StandIn.Screen.Lines.ToList()) lines.AddRange(provider());
            });
            lock (Log)
            {
                lines.AddRange(Log.Skip(_shownLog));
                _shownLog = Log.Count;
            }
            return string.Join("\n", lines) + "\n";
        }

        void Dump(View view, int depth, List<string> lines)
        {
            if (view.Visibility != ViewStates.Visible) return;
            var line = view.Describe(view.Id == -1 ? null : Res.Name("id", view.Id));
            if (line != null) lines.Add(new string(' ', depth * 2) + line);
            var inner = line == null ? depth : depth + 1;
            if (view is AndroidX.RecyclerView.Widget.RecyclerView list)
            {
                var row = 0;
                foreach (var holder in list.Holders.ToList())
                {
                    lines.Add(new string(' ', inner * 2) + "#" + ++row);
                    Dump(holder.ItemView, inner + 1, lines);
                }
                return;
            }
            if (view is Google.Android.Material.BottomNavigation.BottomNavigationView nav)
                lines.AddRange(nav.Tabs().Select(t => new string(' ', inner * 2) + t));
            if (view is ViewGroup group)
                foreach (var child in group.Children.ToList()) Dump(child, inner, lines);
        }
    }
}
