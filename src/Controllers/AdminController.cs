/*
 * Serves three view-only admin pages; the class-level Authorize attribute requires the
 * forms-authentication login that UsersController sets.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace SyreBex.Controllers
{
    [Authorize]
    public class AdminController : Controller
    {
        //
        // GET: /Admin/
        public ActionResult Index()
        {
            return View();
        }
        public ViewResult AddNewPizzas()
        {
            return View();
        }
        public ViewResult ChangePackage()
        {
            return View();
        }
        
    }
}
