// Stand-in of Mono.Android's Java interop base (Java.Lang.Object, Java.Lang.String, Android.Runtime) and
// of the few Java.* types the app names (Java.IO.File, Java.Interop.Export), plus Android.Resource (the
// platform's own resource ids). No JVM here: every "Java" object is a plain .NET object, JavaCast is a cast.
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Java.Lang
{
    public partial class Object : Android.Runtime.IJavaObject
    {
        public Object() { }
        public Object(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) { }
        public IntPtr Handle => IntPtr.Zero;
        public void Dispose() { }
    }

    /// <summary>java.lang.CharSequence: anything that has text; ToString() gives it.</summary>
    public interface ICharSequence : Android.Runtime.IJavaObject { }

    public sealed class String : Object, ICharSequence
    {
        readonly string value;
        public String(string value) { this.value = value ?? ""; }
        public override string ToString() { return value; }
    }

    /// <summary>java.lang.Exception; as in Mono.Android it is a .NET exception.</summary>
    public class Exception : System.Exception
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path) { Path = path; }
        public string Path { get; }
    }
}

namespace Java.Interop
{
    /// <summary>Exports a method to Java (e.g. for android:onClick); here methods are found by reflection anyway.</summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute() { }
    }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }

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

    /// <summary>Lets the app's Resource class assign the ids of the libraries it uses (its UpdateIdValues), once.</summary>
    public static class ResourceIdManager
    {
        static bool done;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateIdValues()
        {
            if (done) return;
            done = true;
            var app = Assembly.GetCallingAssembly();
            foreach (var t in Android.Host.AppResources.SafeTypes(app))
                if (t.Name == "Resource" && !t.IsNested)
                    t.GetMethod("UpdateIdValues", BindingFlags.Public | BindingFlags.Static, Type.EmptyTypes)?.Invoke(null, null);
        }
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
