/*
 * Configures services and the request pipeline: a PostgreSQL EF Core context with lazy-loading
 * proxies, cookie authentication, session state and MVC. After the pipeline is built, a scoped
 * context is opened once to run PropsController.Props_setup. On authenticated requests the
 * registered claims transformer swaps the principal for CustomClaimsPrincipal. Its IsInRole
 * answers each role check with a query against DicUsers instead of reading role claims.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Security.Claims;
using System.Security.Principal;
using ipra.Controllers;
using ipra.Models;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.HttpOverrides;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.AspNetCore.Http.Features;

namespace ipra
{
    public class Startup
    {
        public Startup(IConfiguration configuration)
        {
            Configuration = configuration;
        }

        public IConfiguration Configuration { get; }

        public void ConfigureServices(IServiceCollection services)
        {
            AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true); // DateTime.Now пишется в timestamp без часового пояса
            // Both the context and its options are scoped, so each request gets its own context;
            // lazy-loading proxies let navigation properties load on first access.
            services.AddDbContext<IpraDbContext>(options => options.
                UseLazyLoadingProxies(true).
                UseNpgsql(Configuration.GetConnectionString("conn")), ServiceLifetime.Scoped, ServiceLifetime.Scoped);
            services.AddAuthentication("Cookies")
                .AddCookie(options =>
               {
                   // Unauthenticated requests to protected actions are redirected to
                   // /Account/Login.
                   options.LoginPath = new PathString("/Account/Login");
               });
            // Transient registration with a scoped IpraDbContext dependency: each transformer gets
            // the request's context, and CustomClaimsPrincipal keeps it for later IsInRole calls.
            services.AddTransient<IClaimsTransformation, ClaimsTransformer>();
            services.AddSession();
            services.AddControllersWithViews();
            services.Configure<FormOptions>(options =>
            {
                // Lifts the form field count cap, 1024 by default, so very large forms bind
                // without hitting that limit.
                options.ValueCountLimit = int.MaxValue;
            });
        }
        /// <summary>
        /// Order matters: routing precedes authentication and authorization so endpoint metadata is
        /// known, and UseEndpoints closes the pipeline.
        /// </summary>
        public void Configure(IApplicationBuilder app, IWebHostEnvironment env)
        {
            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
            }
            else
            {
                app.UseExceptionHandler("/Home/Error");
            }
            app.UseStaticFiles();

            app.UseSession();
            app.UseRouting();
            // Takes the scheme and client address from X-Forwarded-Proto and X-Forwarded-For, so
            // later middleware and UserActivityFilter can see the forwarded values instead of the
            // proxy's.
            app.UseForwardedHeaders(new ForwardedHeadersOptions
            {
                ForwardedHeaders = ForwardedHeaders.XForwardedProto | ForwardedHeaders.XForwardedFor
            });
            app.UseAuthentication();
            app.UseAuthorization();
            app.UseEndpoints(endpoints =>
            {
                endpoints.MapControllerRoute(
                    name: "default",
                    pattern: "{controller=Home}/{action=Index}/{id?}");
            });

            // IpraDbContext is scoped, so a scope is created to resolve it outside any request;
            // the scope and its context are disposed once Props_setup returns.
            using (var serviceScope = app.ApplicationServices.GetService<IServiceScopeFactory>().CreateScope())
            {
                var context = serviceScope.ServiceProvider.GetRequiredService<IpraDbContext>();
                PropsController.Props_setup(context);
            }
        }
        public class ClaimsTransformer : IClaimsTransformation
        {
            private readonly IpraDbContext _db;
            public ClaimsTransformer(IpraDbContext context)
            {
                _db = context;
            }
            /// <summary>
            /// Returns a new CustomClaimsPrincipal around the incoming principal with the same
            /// database context, so only the role check changes; the work is synchronous, hence
            /// Task.FromResult.
            /// </summary>
            public Task<ClaimsPrincipal> TransformAsync(ClaimsPrincipal principal)
            {
                ClaimsPrincipal customprinc = new CustomClaimsPrincipal(principal, _db);
                return Task.FromResult(customprinc);
            }
        }
        public class CustomClaimsPrincipal : ClaimsPrincipal
        {
            private readonly IpraDbContext _db;

            public CustomClaimsPrincipal(IPrincipal principal, IpraDbContext content) :
                base(principal)
            {
                _db = content;
            }
            /// <summary>
            /// Ignores role claims and looks for a DicUsers row whose Username equals Identity.Name
            /// and whose role's Code equals the argument. For a user whose row has role Code
            /// "admin", IsInRole("admin") is true and IsInRole("user") is false. Each call costs a
            /// database round trip.
            /// </summary>
            public override bool IsInRole(string role)
            {
                DicUsers adu = _db.DicUsers.Where(x => x.Username == Identity.Name && x.RoleNavigation.Code == role).FirstOrDefault();
                return adu != null;
            }

        }
    }
}
