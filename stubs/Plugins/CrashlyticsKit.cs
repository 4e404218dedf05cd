// Stand-in for the CrashlyticsKit crash reporter: records each exception as a line in the log.
using System;

namespace CrashlyticsKit
{
    public class Crashlytics
    {
        public static Crashlytics Instance { get; } = new Crashlytics();

        public static event Action<string> Logged;

        public void RecordException(Exception e)
        {
            var line = "[crashlytics] " + e.GetType().Name + ": " + e.Message;
            Console.Error.WriteLine(line);
            Logged?.Invoke(line);
        }
    }
}
