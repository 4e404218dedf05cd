// Stand-in for the Java runtime surface of Xamarin.Android: Java.Lang, Java.IO and Android.Runtime.
using System;

namespace Java.Lang
{
    public interface ICharSequence
    {
    }

    public partial class Object : IDisposable
    {
        internal object Value;

        public Object() { }
        /// <summary>
        /// Both arguments are ignored, and Dispose below does nothing, since no Java handle exists
        /// to release.
        /// </summary>
        public Object(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) { }

        public void Dispose() { }

        public static implicit operator Object(string value) => value == null ? null : new String(value);

        public override string ToString() => Value?.ToString() ?? base.ToString();
    }

    public sealed class String : Object, ICharSequence
    {
        public String(string value) { Value = value; }
    }

    public class RuntimeException : System.Exception
    {
        public RuntimeException(string message) : base(message) { }
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        readonly string _path;

        public File(string path) { _path = path; }

        public string AbsolutePath => System.IO.Path.GetFullPath(_path);
        public override string ToString() => _path;
    }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2
    }

    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }
}
