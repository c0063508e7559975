using System.Diagnostics;
using ipra.Models;
using ipra.Models.Pagination;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ipra.Controllers
{
    [Authorize]
    public class HomeController : Controller
    {
        private readonly IpraDbContext _db;

        public HomeController(IpraDbContext context)
        {
            _db = context;
        }

        public IActionResult Index(Ipra_ViewFilter filter)
        {
            return View(new Ipra_ViewModel { Filter = filter });
        }

        [AllowAnonymous]
        public IActionResult Error()
        {
            ViewBag.RequestId = Activity.Current?.Id ?? HttpContext.TraceIdentifier;
            return View();
        }
    }
}
