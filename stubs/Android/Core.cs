// Stand-in of Mono.Android's Java interop base (Java.Lang.Object, Java.Lang.String, Android.Runtime) and
// of the few Java.* types the app names (Java.IO.File, Java.Interop.Export), plus Android.Resource (the
// platform's own resource ids). No JVM here: every "Java" object is a plain .NET object, JavaCast is a cast.
using System;

namespace Java.Lang
{
    public class Object : Android.Runtime.IJavaObject
    {
        public IntPtr Handle => IntPtr.Zero;
        public void Dispose() { }
    }

    /// <summary>java.lang.CharSequence: anything that has text; ToString() gives it.</summary>
    public interface ICharSequence : Android.Runtime.IJavaObject { }

    public sealed class String : Object, ICharSequence
    {
        readonly string value;
        public String(string value) { this.value = value; }
        public override string ToString() { return value; }
    }

    /// <summary>java.lang.Exception; as in Mono.Android it is a .NET exception.</summary>
    public class Exception : System.Exception
    {
        public Exception(string message) : base(message) { }
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path) { }
    }
}

namespace Java.Interop
{
    /// <summary>Exports a method to Java; nothing to do here.</summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
    public sealed class ExportAttribute : Attribute { }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership { DoNotTransfer = 0 }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    public static class Extensions
    {
        public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject
        {
            return (TResult)instance;
        }
    }

    /// <summary>Called by the app's Resource class: its ids are compile-time constants, and nothing reads the library
    /// ids its UpdateIdValues would assign (IJavaObjectEx.cs), so there is nothing to do.</summary>
    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }
}

namespace Android
{
    /// <summary>The platform's resources (android.R) that the app and its layouts name.</summary>
    public sealed class Resource
    {
        public sealed class Id
        {
            public const int TabContent = 16908305;
            public const int TabHost = 16908306;
            public const int Tabs = 16908307;
            public const int Text1 = 16908308;
            public const int Text2 = 16908309;
        }

        public sealed class Layout
        {
            /// <summary>two_line_list_item: text1 over text2.</summary>
            public const int TwoLineListItem = 17367053;
        }
    }
}
