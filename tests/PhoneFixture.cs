using System;
using ChangningTraffic.Server;
using Microsoft.AspNetCore.Builder;
using RALVENEX.Baidumapsdk.demo;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ChangningTraffic.Tests
{
    /// <summary>The servers' replacement, started once on a free port; the app's settings point at it.</summary>
    public sealed class ServerFixture : IDisposable
    {
        /// <summary>
        /// Port 0 lets the OS pick a free port; the bound address is read back afterwards.
        /// </summary>
        readonly WebApplication server = ServerHost.Start("http://127.0.0.1:0");

        public ServerFixture()
        {
            // Service and map API calls both go to this one server.
            Constant.ServiceBaseAddress = Constant.BaiduApiBase = ServerHost.BaseAddress(server);
        }

        public void Dispose()
        {
            ServerHost.Stop(server);
        }
    }

    [CollectionDefinition("phone")]
    public class PhoneCollection : ICollectionFixture<ServerFixture>
    {
    }
}
