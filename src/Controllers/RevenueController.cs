/*
 * Records placed orders and lists them for signed-in users. SaveOrder is anonymous and reads the
 * bill total that ItemsController.MakeBill left in session.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using SyreBex.Models;

namespace SyreBex.Controllers
{
    [Authorize]
    public class RevenueController : Controller
    {
        //
        // GET: /Revenue/
        InterfaceForRevenue ifr;
        public RevenueController(InterfaceForRevenue i)
        {
            ifr = i;
        }
        public ActionResult Index()
        {
            return View();
        }
        public ViewResult ShowProfitDetail()
        {
            return View(ifr.allData());
        }
        [HttpPost, AllowAnonymous]
        public ActionResult SaveOrder()
        {
            Revenue r = new Revenue();
            // The cast yields null when MakeBill has not stored a bill in this session.
            r.TotalBill = (int?)Session["bill"];
            r.Address = Request["Address"];
            r.Data = DateTime.Now.ToString();
            ifr.Save(r);
            TempData["msg"] = "Your Order have been placed. You will get it after 45 minutes.";
            // The message goes into TempData because it must survive the redirect to showMessage.
            return RedirectToAction("../Users/showMessage");
        }

        
    }
}
