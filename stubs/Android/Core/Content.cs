// Stand-in for Android.Content (+ .PM, .Res), Android.Provider, Android.Manifest and Android.Resource:
// contexts, intents, shared preferences, package info, resources, assets and the device settings,
// all served by the stand-in device (StandIn.Device).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Android.Content.PM;
using Android.Content.Res;
using StandIn;

namespace Android.Content
{
    public enum FileCreationMode
    {
        Private = 0
    }

    public abstract partial class Context : Java.Lang.Object
    {
        public const string InputMethodService = "input_method";
        public const string PowerService = "power";

        public Resources Resources => Resources.Instance;
        public AssetManager Assets { get; } = new AssetManager();
        public string PackageName => Device.Current.Package;
        public PackageManager PackageManager { get; } = new PackageManager();
        public Context ApplicationContext => Android.App.Application.Context;
        public ContentResolver ContentResolver { get; } = new ContentResolver();
        public Java.IO.File FilesDir => new Java.IO.File(Directory.CreateDirectory(Path.Combine(Device.Current.DataDir, "files")).FullName);

        public string GetString(int resId) => Resources.GetString(resId);

        /// <summary>
        /// Only the input-method and power service names are served. Any other name gives null in
        /// this stub, whereas Android returns the matching manager for each known system service
        /// name.
        /// </summary>
        public Java.Lang.Object GetSystemService(string name) => name switch
        {
            InputMethodService => new Android.Views.InputMethods.InputMethodManager(),
            PowerService => new Android.OS.PowerManager(),
            _ => null
        };

        /// <summary>
        /// The mode argument is ignored, and each call returns a new object that rereads the JSON
        /// file on every get, whereas Android returns one shared in-memory instance for each name.
        /// </summary>
        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => new Prefs(name);

        public Permission CheckSelfPermission(string permission) => Device.Current.IsGranted(permission) ? Permission.Granted : Permission.Denied;

        public void StartActivity(Intent intent) => Device.Current.StartActivity(this as Android.App.Activity, intent, -1);
        public void StartActivity(Type type) => StartActivity(new Intent(this, type));
    }

    public class ContextWrapper : Context
    {
    }

    /// <summary>
    /// An empty body here: it only serves as the argument to Settings.Secure.GetString, and none of
    /// Android's query, insert or update members exist.
    /// </summary>
    public sealed class ContentResolver : Java.Lang.Object
    {
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";

        internal readonly Type Component;
        readonly Android.OS.Bundle _extras = new Android.OS.Bundle();

        public Intent() { }
        public Intent(Context context, Type type) { Component = type; }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }

        public string Action { get; }
        public Android.Net.Uri Data { get; private set; }

        public Intent SetData(Android.Net.Uri uri) { Data = uri; return this; }
        public Intent PutExtra(string name, string value) { _extras.PutString(name, value); return this; }
        public string GetStringExtra(string name) => _extras.GetString(name);
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }

    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);
        int GetInt(string key, int defValue);
        bool GetBoolean(string key, bool defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        bool Commit();
    }

    /// <summary>Preferences kept as a JSON file in the app-data folder, read on every access so that
    /// a wipe of the app data is seen at once.</summary>
    sealed class Prefs : Java.Lang.Object, ISharedPreferences, ISharedPreferencesEditor
    {
        static readonly object Gate = new object();
        readonly string _name, _file;
        readonly Dictionary<string, object> _edits = new Dictionary<string, object>();

        public Prefs(string name)
        {
            _name = name;
            _file = Path.Combine(Device.Current.DataDir, "shared_prefs", name + ".json");
        }

        Dictionary<string, object> Load()
        {
            if (!File.Exists(_file)) return new Dictionary<string, object>();
            return JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(_file)).ToDictionary(kv => kv.Key, kv => kv.Value.ValueKind switch
            {
                JsonValueKind.String => (object)kv.Value.GetString(),
                JsonValueKind.True => true,
                JsonValueKind.False => false,
                _ => kv.Value.GetInt32()
            });
        }

        T Get<T>(string key, T defValue)
        {
            lock (Gate) return Load().TryGetValue(key, out var v) ? (T)v : defValue;
        }

        public string GetString(string key, string defValue) => Get(key, defValue);
        public int GetInt(string key, int defValue) => Get(key, defValue);
        public bool GetBoolean(string key, bool defValue) => Get(key, defValue);
        public ISharedPreferencesEditor Edit() => new Prefs(_name);

        ISharedPreferencesEditor Put(string key, object value) { _edits[key] = value; return this; }
        public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);
        public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);
        public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);

        /// <summary>
        /// Always returns true. A failed write throws here, whereas Android's commit returns false
        /// when the values could not be written.
        /// </summary>
        public bool Commit()
        {
            lock (Gate)
            {
                var map = Load();
                foreach (var kv in _edits)
                {
                    if (kv.Value == null) map.Remove(kv.Key);
                    else map[kv.Key] = kv.Value;
                }
                _edits.Clear();
                Directory.CreateDirectory(Path.GetDirectoryName(_file));
                File.WriteAllText(_file, JsonSerializer.Serialize(map));
                return true;
            }
        }
    }
}

namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }

    public enum ScreenOrientation
    {
        Portrait = 1,
        Sensor = 4,
        Locked = 14
    }

    public sealed class PackageInfo : Java.Lang.Object
    {
        public string VersionName { get; internal set; }
    }

    public sealed class PackageManager : Java.Lang.Object
    {
        /// <summary>
        /// The flags are ignored and only the app's own package is known. Any other name throws a
        /// plain Exception that only names NameNotFoundException in its message, so a catch for
        /// Android's typed exception will not match it.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, int flags)
        {
            if (packageName != Device.Current.Package) throw new Exception("PackageManager$NameNotFoundException: " + packageName);
            return new PackageInfo { VersionName = Device.Current.VersionName };
        }
    }
}

namespace Android.Content.Res
{
    public sealed class Configuration : Java.Lang.Object
    {
        /// <summary>
        /// A fixed value: every screen here counts as 360 dp in its smallest width, whatever the
        /// display.
        /// </summary>
        public int SmallestScreenWidthDp => 360;
    }

    public sealed class AssetManager : Java.Lang.Object
    {
        /// <summary>
        /// Reads from the Assets folder of the app directory on disk. A missing file throws the
        /// .NET FileNotFoundException from File.OpenRead, not the Java one Android raises.
        /// </summary>
        public Stream Open(string fileName) => File.OpenRead(Path.Combine(Device.Current.AppDir, "Assets", fileName));
    }

    public partial class Resources : Java.Lang.Object
    {
        internal static readonly Resources Instance = new Resources();

        public static Resources System => Instance;
        public Configuration Configuration { get; } = new Configuration();
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();

        public string GetString(int id) => Device.Current.Res.String(id);
        public string[] GetStringArray(int id) => Device.Current.Res.Array(id);
        public int GetColor(int id) => Device.Current.Res.Color(id);
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public static class Secure
        {
            public const string AndroidId = "android_id";

            /// <summary>The android id is kept in the device folder, outside the app data.</summary>
            public static string GetString(Android.Content.ContentResolver resolver, string name) =>
                name == AndroidId ? Device.Current.AndroidId : null;
        }
    }
}

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }

    public static class Resource
    {
        public static class Id
        {
            public const int Home = 16908332;
        }

        public static class Layout
        {
            public const int SimpleSpinnerItem = 17367048;
            public const int SimpleSpinnerDropDownItem = 17367049;
        }
    }
}
