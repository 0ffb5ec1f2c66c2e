/*
 * Item is the pizza entity, with validation rules taken from ValidationForItem through
 * MetadataType. Item1 implements InterfaceForItem for ItemsController, opening a fresh
 * Database1Entities1 context on each call. It reads items by name, by id or all at once, and
 * specificData turns the cart string into a list of items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Linq;
using System.Web;

namespace SyreBex.Models
{
    [MetadataType(typeof(ValidationForItem))]
    public class Item
    {
        public int Id { get; set; }
        public string PizzaName { get; set; }

        public int? PizzaPrice { get; set; }
        public string ImagePath { get; set; }
    }
    public class Item1 : InterfaceForItem
    {
        public void Add(Item i1)
        {
            using (Database1Entities1 db = new Database1Entities1())
            {
                db.Items.Add(i1);
                db.SaveChanges();
            }
        }

        public void Update(Item i1)
        {
            using (Database1Entities1 db = new Database1Entities1())
            {
                Item i2 = db.Items.Find(i1.Id);
                // Only the name and price are copied, so the stored ImagePath is kept.
                i2.PizzaName = i1.PizzaName;
                i2.PizzaPrice = i1.PizzaPrice;
                db.SaveChanges();
            }
        }

        public List<Item> data(string pizzaName)
        {
            using (Database1Entities1 db = new Database1Entities1())
            {
                // Returns every item whose name matches exactly, or an empty list when none does.
                var data = from p in db.Items
                           where p.PizzaName.Equals(pizzaName)
                           select p;
                return data.ToList<Item>();
            }
        }
        public Item data(int pizzaId)
        {
            using (Database1Entities1 db = new Database1Entities1())
            {
                return db.Items.Find(pizzaId);
            }
        }
        public List<Item> allData()
        {
            using (Database1Entities1 db = new Database1Entities1())
            {
                var data = from p in db.Items
                           select p;
                return data.ToList<Item>();
            }
        }
        public void delete(Item i)
        {
            using (Database1Entities1 db = new Database1Entities1())
            {
                // Attaching lets Remove delete by key without loading the row first, so the posted
                // Item must carry the right Id.
                db.Items.Attach(i);
                db.Items.Remove(i);
                db.SaveChanges();
            }
        }
        public List<Item> specificData(string values)
        {
            using (Database1Entities1 db = new Database1Entities1())
            {
                string[] str = values.Split(',');
                List<Item> i = new List<Item>();
                // Index 0 is skipped because the cart string starts with a comma: ",3,7" splits
                // into "", "3" and "7", giving items 3 and 7.
                for (int j = 1; j < str.Length; j++)
                {
                    int id;
                    // Non-numeric entries and unknown ids are skipped. A repeated id such as
                    // ",3,3" adds the same item twice, so MakeBill counts its price twice.
                    Item i2 = int.TryParse(str[j], out id) ? db.Items.Find(id) : null;
                    if (i2 != null)
                        i.Add(i2);
                }
                return i;
            }
        }
    }
}
