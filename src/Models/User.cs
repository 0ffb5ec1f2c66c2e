/*
 * Defines the User record and attaches validation rules to it through a metadata class. User1
 * implements the user contract. Each User1 method opens its own Database1Entities1 context, runs
 * one query or insert, and disposes it, so no state carries between calls. The two check methods
 * reduce a filtered count to a boolean, Add inserts and saves a user, and allData returns every
 * Item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace SyreBex.Models
{
    /// <summary>
    /// MetadataType on User applies these annotations to User's properties with the same names;
    /// UserName and MembershipNumber get no rule, and Email is only marked as an email address.
    /// </summary>
    public class ValidationForUser
    {
        public int Id { get; set; }
        public string UserName { get; set; }

        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "Must Enter Password")]
        public string Password { get; set; }
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "Must Enter First Name")]
        public string FirstName { get; set; }
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "Must Enter Last Name")]
        public string LastName { get; set; }

        [System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.EmailAddress)]
        public string Email { get; set; }
        public string MembershipNumber { get; set; }
    }

    [System.ComponentModel.DataAnnotations.MetadataType(typeof(ValidationForUser))]
    public class User
    {
        public int Id { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string MembershipNumber { get; set; }
    }

    public class User1 : InterfaceForUser
    {
        public bool CheckUserName(string name)
        {
            using(Database1Entities1 db=new Database1Entities1())
            {
                // A count of 1 or more, including duplicates such as 2 rows with the same name,
                // yields true.
                int count = db.Users.Where(x => x.UserName.Equals(name)).Count();
                if (count > 0)
                    return true;
                else
                    return false;
            }
         
        }

        /// <summary>
        /// The user is stored only once SaveChanges runs inside this context's lifetime.
        /// </summary>
        public void Add(User u1)
        {
            using (Database1Entities1 db = new Database1Entities1())
            {
                db.Users.Add(u1);
                db.SaveChanges();
            }
          
        }

        /// <summary>
        /// Checks the Admins table, not Users: both the given UserName and Password must equal
        /// those of one stored admin row.
        /// </summary>
        public bool CheckForValidUser(Admin a)
        {
            using (Database1Entities1 db = new Database1Entities1())
            {
                int count=db.Admins.Where(x=>x.UserName.Equals(a.UserName)&&x.Password.Equals(a.Password)).Count();
                  if(count>0)
                    return true;
                else
                    return false;
            }

        }
        public List<Item> allData()
        {
            using (Database1Entities1 db = new Database1Entities1())
            {
                // Returns items, not users; ToList loads them before the context is disposed.
                return db.Items.ToList();
            }
        }
    }
}
