/*
 * Defines the Deal entity and Deal1, the InterfaceForDeal implementation injected into
 * DealController. Each method opens its own Database1Entities1 context in a using block and
 * disposes it before returning. Deals that leave these methods are therefore no longer tracked by
 * any context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.ComponentModel.DataAnnotations;

namespace SyreBex.Models
{
    public class Deal
    {
        public int Id { get; set; }
        public string PackageName { get; set; }
        public int? NoOfPizza { get; set; }
        public int? NoOfCoke { get; set; }
    }
    public class Deal1 : InterfaceForDeal
    {
        public void Add(Deal d)
        {
            using (Database1Entities1 db = new Database1Entities1())
            {
                db.Deals.Add(d);
                db.SaveChanges();
            }
        }

        public void Update(Deal d)
        {
            using (Database1Entities1 db = new Database1Entities1())
            {
                Deal d1 = db.Deals.Find(d.Id);
                // Only the two counts are copied onto the tracked entity, so PackageName keeps its
                // stored value.
                d1.NoOfCoke = d.NoOfCoke;
                d1.NoOfPizza = d.NoOfPizza;
                db.SaveChanges();
            }
        }

        public void Delete(string name)
        {
            using (Database1Entities1 db = new Database1Entities1())
            {
                // First throws InvalidOperationException when no deal has that name; with
                // duplicate names only the first match is removed.
                Deal d1 = db.Deals.Where(x => x.PackageName.Equals(name)).First();
                db.Deals.Remove(d1);
                db.SaveChanges();
            }
        }

        public List<Deal> data()
        {
            using (Database1Entities1 db = new Database1Entities1())
            {
                var data = from x in db.Deals
                           select x;
                // ToList runs the query before the context is disposed.
                return data.ToList<Deal>();
            }
        }

        public Deal SpecificData(int id)
        {
            using (Database1Entities1 db = new Database1Entities1())
            {
                return db.Deals.Find(id);
            }
        }
    }
}
