/*
 * Defines the Revenue record and Revenue1, which saves and lists revenue rows. Each Revenue1 call
 * opens and disposes its own Database1Entities1 context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace SyreBex.Models
{
    public class Revenue
    {
        public int Id { get; set; }
        public string MembershipNumber { get; set; }
        /// <summary>
        /// Nullable, so a revenue row may have no bill total.
        /// </summary>
        public Nullable<int>  TotalBill { get; set; }
        public string Data { get; set; }
        public string PackageName { get; set; }
        public string Address { get; set; }
    }

    public class Revenue1 : InterfaceForRevenue
    {
        public void Save(Revenue r)
        {
            using (Database1Entities1 db = new Database1Entities1())
            {
                db.Revenues.Add(r);
                // Without SaveChanges, Add only tracks r in this short-lived context and nothing
                // is stored.
                db.SaveChanges();
            }
        }


        public List<Revenue> allData()
        {
            using (Database1Entities1 db = new Database1Entities1())
            {
                // ToList runs the query before the using block disposes the context, so the
                // returned list stays usable.
                return db.Revenues.ToList();
            }
        }
    }
}
