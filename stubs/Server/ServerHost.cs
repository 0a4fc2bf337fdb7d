// Replacement of the servers the app calls: hosts CNAppService.svc and CNService.svc (SOAP 1.1 on
// SoapCore, as BasicHttpBinding speaks it), Baidu's traffic-event API and the board pictures.
using System;
using System.Linq;
using System.ServiceModel.Channels;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Logging;
using SoapCore;

namespace ChangningTraffic.Server
{
    /// <summary>
    /// Builds and starts the server. From the command line: <c>dotnet run --project stubs/Server [--urls http://…]</c>
    /// (default http://localhost:5180). In-process (tests): <c>var app = ServerHost.Start("http://127.0.0.1:0");</c>,
    /// then <c>ServerHost.BaseAddress(app)</c> gives "http://127.0.0.1:&lt;port&gt;/" for Constant.ServiceBaseAddress and
    /// Constant.BaiduApiBase, and <c>ServerHost.Stop(app)</c> stops it.
    /// </summary>
    public static class ServerHost
    {
        public const string DefaultUrl = "http://localhost:5180";

        /// <summary>The server, not yet started; command-line arguments as ASP.NET Core reads them (--urls …).</summary>
        public static WebApplication Build(string[] args)
        {
            WebApplicationBuilder builder = WebApplication.CreateBuilder(new WebApplicationOptions
            {
                Args = args ?? new string[0],
                ContentRootPath = AppContext.BaseDirectory,
            });
            if (string.IsNullOrEmpty(builder.Configuration[WebHostDefaults.ServerUrlsKey]))
            {
                builder.WebHost.UseUrls(DefaultUrl);
            }
            builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
            builder.Logging.AddFilter("SoapCore", LogLevel.Warning);
            builder.Services.AddHttpContextAccessor();
            builder.Services.AddSoapCore();
            builder.Services.AddSingleton<ICNAppService, CNAppServiceImpl>();
            builder.Services.AddSingleton<ICNService, CNServiceImpl>();

            WebApplication app = builder.Build();
            app.UseStaticFiles(new StaticFileOptions
            {
                FileProvider = new PhysicalFileProvider(StubData.BoardPictures),
                RequestPath = "/boards",
            });
            app.UseRouting();
            IEndpointRouteBuilder routes = app;
            routes.UseSoapEndpoint<ICNAppService>(options => Soap(options, "/CNAppService.svc"));
            routes.UseSoapEndpoint<ICNService>(options => Soap(options, "/CNService.svc"));
            TrafficEventApi.Map(app);
            return app;
        }

        /// <summary>Builds and starts the server on the URL (port 0: any free port; see <see cref="BaseAddress"/>), quietly.</summary>
        public static WebApplication Start(string url)
        {
            WebApplication app = Build(new[] { "--urls", url, "--Logging:LogLevel:Default=Warning" });
            app.StartAsync().GetAwaiter().GetResult();
            return app;
        }

        /// <summary>The started server's first address with a trailing '/', e.g. "http://127.0.0.1:41234/".</summary>
        public static string BaseAddress(WebApplication app)
        {
            string url = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
            return url.TrimEnd('/') + "/";
        }

        /// <summary>Stops the server and frees its port.</summary>
        public static void Stop(WebApplication app)
        {
            app.StopAsync().GetAwaiter().GetResult();
            app.DisposeAsync().AsTask().GetAwaiter().GetResult();
        }

        static void Soap(SoapCoreOptions options, string path)
        {
            options.Path = path;
            options.EncoderOptions = new[] { new SoapEncoderOptions { MessageVersion = MessageVersion.Soap11 } };
            options.SoapSerializer = SoapSerializer.DataContractSerializer;
        }
    }
}
