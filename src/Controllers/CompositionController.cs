/*
 * Sets up a partial MVC controller that only authenticated users can reach, with
 * UserActivityFilter applied to its actions. The constructor stores the injected database context,
 * hosting environment, configuration and scope factory in readonly fields, which every part of the
 * partial class can use.
 */
using ipra.Helpers;
using ipra.Models;
using livestock.Filters;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Npgsql;
using OfficeOpenXml;
using System;

namespace ipra.Controllers
{
    [Microsoft.AspNetCore.Authorization.Authorize]
    [Microsoft.AspNetCore.Mvc.TypeFilter(typeof(UserActivityFilter))]
    public partial class CompositionController : Controller
    {
        private readonly IpraDbContext _db;
        /// <summary>
        /// Creates new dependency-injection scopes, each resolving its own scoped services apart
        /// from the ones injected for the current request.
        /// </summary>
        private readonly IServiceScopeFactory _serviceScopeFactory;
        private readonly Microsoft.AspNetCore.Hosting.IWebHostEnvironment Environment;
        private readonly IConfiguration Configuration;
        public CompositionController(IpraDbContext db, Microsoft.AspNetCore.Hosting.IWebHostEnvironment _environment, IConfiguration configuration, IServiceScopeFactory serviceScopeFactory)
        {
            _db = db;
            Environment = _environment;
            Configuration = configuration;
            _serviceScopeFactory = serviceScopeFactory;
        }
    }
}
