/*
 * Lets signed-in users manage pizza items and runs the anonymous cart. saveItems appends an item
 * id to a comma-separated string in Session["cart"]. MakeBill turns that string into items,
 * empties the cart and stores the price total in Session["bill"], where
 * RevenueController.SaveOrder picks it up. Adding a pizza validates the price and picture, saves
 * the picture under ~/Files, and passes the item to InterfaceForItem.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using SyreBex.Models;

namespace SyreBex.Controllers
{
    [Authorize]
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
            int price;
            // A non-numeric price returns the form with a message before any file is saved or row
            // added.
            if (!int.TryParse(Request["PizzaPrice"], out price))
            {
                ViewBag.msg = "Must Enter Pizza Price as a number";
                return View();
            }
            i.PizzaPrice = price;
            // Only the first uploaded file is used as the picture.
            HttpPostedFileBase postedPicture = Request.Files[0];
            string extension = Path.GetExtension(postedPicture.FileName).ToLower();
            // The extension is lower-cased first, so ".JPG" passes the check.
            if (!new[] { ".jpg", ".jpeg", ".png", ".gif" }.Contains(extension))
            {
                ViewBag.msg = "Picture must be a .jpg, .jpeg, .png or .gif file";
                return View();
            }
            // A GUID file name keeps only the client's extension and prevents uploads from
            // overwriting each other.
            string fileName = Guid.NewGuid() + extension;
            postedPicture.SaveAs(Server.MapPath("~/Files/" + fileName));
            // Only the file name is stored; the folder ~/Files/ is implied.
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
            // The AddPizza1 view is reused just to show the message.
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
        [AllowAnonymous]
        public ActionResult saveItems(string id)
        {
            // A missing cart concatenates as empty, so adding id 3 then 7 gives ",3" then ",3,7";
            // the leading comma is why Item1.specificData starts at index 1.
            Session["cart"] = Session["cart"] + "," + id;
            return RedirectToAction("../Users/Products");
        }
        [AllowAnonymous]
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
        [HttpPost, AllowAnonymous]
        public ViewResult MakeBill()
        {
            List<Item> i=ifi1.specificData(Convert.ToString(Session["cart"]));
            // The cart is cleared once its items are read, so a second MakeBill yields an empty
            // bill.
            Session["cart"] = "";
            // Sum over nullable prices skips nulls; an empty cart stores 0.
            Session["bill"] = i.Sum(x => x.PizzaPrice);
            return View(i);
        }
    }
}
