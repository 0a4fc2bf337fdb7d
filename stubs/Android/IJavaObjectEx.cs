// Stands in for the missing "IJavaObjectEx" library (a Xamarin.Android binding library the app once
// referenced): only its Resource.String.library_name, which the app's Resource.UpdateIdValues assigns.
namespace IJavaObjectEx
{
    public class Resource
    {
        public class String
        {
            public static int library_name;
        }
    }
}
