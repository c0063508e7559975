#pragma warning disable CA1416

using ipra.Models;
using ipra.Models.Pagination;
using livestock.Filters;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Internal;
using Newtonsoft.Json;
using EP = OfficeOpenXml;

namespace ipra.Controllers
{
    [Authorize]
    [TypeFilter(typeof(UserActivityFilter))]

    public partial class CompositionController : Controller
    {
        /// <summary>
        /// ASP.NET Core builds a new controller for each request by default, so this object lasts
        /// only for that one request.
        /// </summary>
        public PageLoadingTime loadingTime = new PageLoadingTime();
    }
}
