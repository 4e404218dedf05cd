// Stand-in for Android.OS: bundles, the build version, a handler posting to the UI thread, the power
// manager's wake locks.
using System;
using System.Collections.Generic;

namespace Android.OS
{
    public enum BuildVersionCodes
    {
        Lollipop = 21,
        M = 23,
        N = 24
    }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>
            /// Always reports API level 30, whatever device is simulated.
            /// </summary>
            public static BuildVersionCodes SdkInt => (BuildVersionCodes)30;
        }
    }

    public sealed class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> _map = new Dictionary<string, object>();

        T Get<T>(string key, T defaultValue) => _map.TryGetValue(key, out var v) && v is T t ? t : defaultValue;

        public void PutString(string key, string value) => _map[key] = value;
        public void PutInt(string key, int value) => _map[key] = value;
        public string GetString(string key) => Get<string>(key, null);
        public string GetString(string key, string defaultValue) => Get(key, defaultValue);
        public int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public ICollection<string> KeySet() => _map.Keys;
        public object Get(string key) => _map.TryGetValue(key, out var v) ? v : null;
    }

    public interface IBinder
    {
    }

    public sealed class Looper : Java.Lang.Object
    {
        public static Looper MainLooper { get; } = new Looper();
    }

    public class Handler : Java.Lang.Object
    {
        public Handler(Looper looper) { }

        public bool Post(Action action)
        {
            StandIn.Device.Current.Ui.Post(action);
            return true;
        }
    }

    public enum WakeLockFlags
    {
        Partial = 1
    }

    public sealed class PowerManager : Java.Lang.Object
    {
        /// <summary>
        /// Flags and tag are ignored.
        /// </summary>
        public WakeLock NewWakeLock(WakeLockFlags flags, string tag) => new WakeLock();

        /// <summary>Held from Acquire until Release or the timeout.</summary>
        public sealed class WakeLock : Java.Lang.Object
        {
            DateTime _until;

            public bool IsHeld => DateTime.UtcNow < _until;
            /// <summary>
            /// Not reference-counted, unlike Android's default: a later Acquire only resets the
            /// deadline, so one Release ends any number of Acquires.
            /// </summary>
            public void Acquire(long timeout) => _until = DateTime.UtcNow.AddMilliseconds(timeout);

            public void Release()
            {
                if (!IsHeld) throw new Java.Lang.RuntimeException("WakeLock under-locked");
                _until = DateTime.MinValue;
            }
        }
    }
}
