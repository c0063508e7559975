/*
 * Starts the web host: builds a default host and runs it with Kestrel on port 5000, using Startup
 * for services and the request pipeline.
 */
using System.IO;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Hosting;
using System.Net;

namespace ipra
{
    public class Program
    {
        public static void Main(string[] args)
        {
            CreateHostBuilder(args).Build().Run();
        }

        public static IHostBuilder CreateHostBuilder(string[] args) =>
            Host.CreateDefaultBuilder(args)
                .ConfigureWebHostDefaults(webBuilder =>
                {
                    // Listen binds every IPv4 interface on port 5000 and UseUrls names the same
                    // port; the content root is the process working directory, not the
                    // executable's folder.
                    webBuilder.UseKestrel((configure) => { configure.Listen(IPAddress.Any, 5000); })
                        .UseContentRoot(Directory.GetCurrentDirectory())
                        .UseStartup<Startup>().UseUrls("http://*:5000");
                });
    }
}
