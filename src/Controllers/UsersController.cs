/*
 * Serves the public pages, sign-up and login. makeAccount and CheckForValidUser call
 * InterfaceForUser only when model validation passes. A successful login sets the
 * forms-authentication cookie that the Authorize attributes on the other controllers check. Index
 * removes the cart from session.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using SyreBex.Models;

namespace SyreBex.Controllers
{
    public class UsersController : Controller
    {
        //
        // GET: /Users/
        InterfaceForUser ifu1;
        public UsersController(InterfaceForUser u2)
        {
            this.ifu1 = u2;
        } 
        public ActionResult Index()
        {
            // Visiting the home page discards any cart built so far.
            Session.Remove("cart");
            return View();
        }
        public ViewResult SignUp()
        {
            return View();
        }
        public ViewResult Login()
        {
            return View();
        }
        public ViewResult Contact()
        {
            return View();
        }
        public ViewResult showMessage()
        {
            return View();  
        }
        public ViewResult Pricing()
        {
            return View();
        }
        public ViewResult Products()
        {
            return View( ifu1.allData());
        }
        public ViewResult Search()
        {
            return View();
        }
        public JsonResult CheckUserName()
        {
            string username = Request["UserName"];
            // Returns a bare true/false JSON value for the requested user name.
            bool check = ifu1.CheckUserName(username);
            return Json(check, JsonRequestBehavior.AllowGet);
        }
        [HttpPost]
        public ViewResult makeAccount(User u1)
        {
            if (ModelState.IsValid)
            {
                ifu1.Add(u1);
                // On success the makeAccount view is shown; invalid input redisplays SignUp with
                // its validation errors.
                return View();
            }
            return View("SignUp");
        }
        [HttpPost]
        public ActionResult CheckForValidUser(Admin a1)
        {
            // The message is set before validation so it shows when the view is redisplayed for an
            // invalid model; the redirect on bad credentials does not carry ViewBag.
            ViewBag.errorOnLogin = "Invalid Username OR Password";
            if (ModelState.IsValid)
            {
                // The cart is reset to an empty string, which saveItems then extends with ",id".
                Session["cart"] = "";
                bool check = ifu1.CheckForValidUser(a1);
                if (check == true)
                {
                    // Passing false makes the cookie last only for the browser session.
                    FormsAuthentication.SetAuthCookie(a1.UserName, false);
                    return Redirect("/Admin/Index");
                }
                else
                {
                    return Redirect("/Users/Login");
                }
            }
            return View();
        }
    }
}
