using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.Mvc;
using SyreBex.Models;

namespace SyreBex.Controllers
{
    public class ItemsController : Controller
    {
        //
        // GET: /Items/
        InterfaceForItem ifi1;
        public ItemsController(InterfaceForItem i1)
        {
            this.ifi1 = i1;
        }
        public ActionResult Index()
        {
            return View();
        }
        public ViewResult AddPizza()
        {
            return View();
        }
        public ViewResult DeletePizza()
        {
            return View();
        }
        public ViewResult UpdatePizzaDetail()
        {
            return View();
        }
        [HttpPost]
        public ViewResult AddPizza1()
        {
            
            Item i = new Item();
            i.PizzaName = Request["PizzaName"];
            i.PizzaPrice = int.Parse(Request["PizzaPrice"]);
            HttpPostedFileBase postedPicture = Request.Files[0];
            string fileName = Path.GetFileName(postedPicture.FileName);
            postedPicture.SaveAs(Server.MapPath("~/Files/" + fileName));
            i.ImagePath = fileName;
            ifi1.Add(i);
            ViewBag.msg = "Pizza is successfully added";
            return View();
        }
        [HttpPost]
        public ViewResult Update(Item i)
        {
            ifi1.Update(i);
            ViewBag.msg = "Pizza details are successfully Updated";
            return View("AddPizza1");
        }
        [HttpPost]
        public ViewResult DeletePizza1(Item i)
        {
            if (ModelState.IsValid)
            {
                ifi1.delete(i);
                ViewBag.msg = "Pizza is successfully Deleted";
                return View("AddPizza1");
            }
            return View();
        }
        public ActionResult saveItems(string id)
        {
            Session["tough"] = Session["tough"] + "," + id;
            return RedirectToAction("../Users/Products");
        }
        public JsonResult data(string pizzaName)
        {
                return Json(ifi1.data(pizzaName), JsonRequestBehavior.AllowGet);
        }
        public JsonResult allData()
        {
            return Json(ifi1.allData(), JsonRequestBehavior.AllowGet);
        }
        public JsonResult dataOfPizza(int pizzaId)
        {
            return Json(ifi1.data(pizzaId), JsonRequestBehavior.AllowGet);
        }
        [HttpPost]
        public ViewResult MakeBill()
        {
            List<Item> i=ifi1.specificData(Session["tough"].ToString());
            Session["tough"] = "";
            return View(i);
        }
    }
}
