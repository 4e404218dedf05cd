using Android.Content;

namespace HandelsRegister.Droid.Util
{
    public static class DeviceUtil
    {
        /// <summary>
        /// The versionName of the package manifest, e.g. "2.3.0".
        /// </summary>
        public static string GetAppVersion(Context context)
        {
            return context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionName;
        }
    }
}
