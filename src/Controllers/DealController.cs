/*
 * Gives signed-in users forms for creating, updating and deleting deals, plus JSON reads of deal
 * data. Every data operation goes through the injected InterfaceForDeal.
 */
using System;
using System.Web;
using System.Web.Mvc;
using SyreBex.Models;

namespace SyreBex.Controllers
{
    [Authorize]
    public class DealController : Controller
    {
        InterfaceForDeal ifd1;
        //
        // GET: /Deal/
        public DealController(InterfaceForDeal d2)
        {
            this.ifd1 = d2;
        }
        public ActionResult Index()
        {
            return View();
        }
        public ViewResult MakeDeal()
        {
            return View();
        }
        public ViewResult UpdateDeal()
        {
            return View();
        }
        public ViewResult DeleteDeal()
        {
            return View();
        }
        [HttpPost]
        public ViewResult Add(Deal d1)
        {
            ifd1.Add(d1);
            ViewBag.msg = "Deal is Successfully Added";
            return View();
        }
        [HttpPost]
        public ActionResult Delete()
        {
            // The package name comes straight from the posted form rather than a bound model;
            // Deal1.Delete removes the first deal with that name.
            ifd1.Delete(Request["PackageName"]);
            ViewBag.msg = "Successfully Deleted";
            // Reuses the Add view only to display the result message.
            return View("Add");
        }
        public JsonResult data()
        {
            // AllowGet is required because JsonResult rejects GET requests by default.
            return Json(ifd1.data(), JsonRequestBehavior.AllowGet);
        }
        public JsonResult SpecificData(int id)
        {
            return Json(ifd1.SpecificData(id), JsonRequestBehavior.AllowGet);
        }
        [HttpPost]
        public ActionResult Update(Deal d1)
        {
            // Deal1.Update copies only NoOfPizza and NoOfCoke, so a changed PackageName in the
            // post is not saved.
            ifd1.Update(d1);
            ViewBag.msg = "Deal is Successfully Updated";
            return View("Add");
        }
    }
}
