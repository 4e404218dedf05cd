using System;
using System.IO;
using StandIn;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HandelsRegister.Tests
{
    // The app on a fresh stand-in device, started from its launcher activity; the server stand-in
    // is started by the test command.
    public sealed class App : IDisposable
    {
        public readonly string DeviceDir;
        public readonly Device Device;

        /// <param name="deviceDir">An existing device's folder, to start the app again on that device.</param>
        public App(string deviceDir = null)
        {
            DeviceDir = deviceDir ?? Path.Combine(Path.GetTempPath(), "hr-device-" + Guid.NewGuid().ToString("N"));
            Device = new Device(AppContext.BaseDirectory, DeviceDir);
            Device.Start();
        }

        public string Run(params string[] commands)
        {
            string screen = null;
            foreach (var command in commands)
            {
                screen = Device.Run(command);
            }
            return screen;
        }

        public void Dispose()
        {
            Device.Run("quit");
            try { Directory.Delete(DeviceDir, true); } catch (IOException) { }
        }
    }
}
