// Replacement of the servers the app calls (see ServerHost): `dotnet run --project stubs/Server [--urls http://…]`.
namespace ChangningTraffic.Server
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            ServerHost.Build(args).Run();
        }
    }
}
