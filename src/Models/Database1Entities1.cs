/*
 * Entity Framework context that takes its connection from the named config entry and exposes one
 * set each for users, admins, items, deals and revenues.
 */
using System.Data.Entity;

namespace SyreBex.Models
{
    public class Database1Entities1 : DbContext
    {
        public Database1Entities1() : base("name=Database1Entities1") { }

        public DbSet<User> Users { get; set; }
        public DbSet<Admin> Admins { get; set; }
        public DbSet<Item> Items { get; set; }
        public DbSet<Deal> Deals { get; set; }
        public DbSet<Revenue> Revenues { get; set; }
    }
}
