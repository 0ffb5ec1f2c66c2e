/*
 * Declares the data contracts for users, items, revenue and deals; in these files, User1 and
 * Revenue1 implement the user and revenue contracts.
 */
using System.Collections.Generic;
using System.Web;

namespace SyreBex.Models
{
    public interface InterfaceForUser
    {
        bool CheckUserName(string name);
        bool CheckForValidUser(Admin a);
        void Add(User u);
        /// <summary>
        /// Despite being on the user contract, this returns Item rows.
        /// </summary>
        List<Item> allData();
    }
    public interface InterfaceForItem
    {
        void Add(Item i1);
 
        void Update(Item i);
        List<Item> data(string name);
        /// <summary>
        /// Overloads data: a string returns a list of items, while an int id returns a single Item.
        /// </summary>
        Item data(int pizzaId);
        List<Item> allData();
        void delete(Item i);
        List<Item> specificData(string values);

    }
    public interface InterfaceForRevenue
    {
        void Save(Revenue r);
        List<Revenue> allData();
    }
    public interface InterfaceForDeal
    {
        void Add(Deal d);
      
        void Update(Deal d);
        void Delete(string name);
        List<Deal> data();
        Deal SpecificData(int id);

    }
}
