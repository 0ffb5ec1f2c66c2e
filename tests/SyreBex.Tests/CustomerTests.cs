/*
 * Exercises the site from the customer's side: browsing, signing up, logging in, searching,
 * filling a cart and ordering. Most tests use a fresh client with no login, while those that need
 * pizzas in the database add them through an admin client.
 */
using System.Threading.Tasks;
using Xunit;

namespace SyreBex.Tests
{
    public class CustomerTests
    {
        [Fact]
        public async Task HomeLinksEveryCustomerPageAndTheStaticPagesRender()
        {
            var client = Site.Client();
            string home = await client.GetStringAsync("/");
            // The home page must link each of these six pages under /Users.
            foreach (var page in new[] { "Products", "Search", "SignUp", "Login", "Contact", "Pricing" })
                Assert.Contains("href=\"/Users/" + page + "\"", home);
            Assert.Contains("<h2>Contact</h2>", await client.GetStringAsync("/Users/Contact"));
            Assert.Contains("<h2>Pricing</h2>", await client.GetStringAsync("/Users/Pricing"));
        }

        [Fact]
        public async Task SignUpStoresTheAccountAndTheNameIsThenTaken()
        {
            var client = Site.Client();
            string name = Site.Unique("ali");
            string page = await client.Post("/Users/makeAccount", ("UserName", name), ("Password", "pw"), ("FirstName", "Ali"),
                ("LastName", "Khan"), ("Email", "ali@example.com"), ("MembershipNumber", "7"));

            Assert.Contains("Your account is made.", page);
            // CheckUserName answers with the plain text "true" once the name is stored and "false"
            // when it is not, as checked below.
            Assert.Equal("true", await client.GetStringAsync("/Users/CheckUserName?UserName=" + name));
        }

        [Fact]
        public async Task SignUpWithRequiredFieldsEmptyShowsTheFormWithItsMessagesAndWhatWasTyped()
        {
            var client = Site.Client();
            string name = Site.Unique("bob");

            // Email and MembershipNumber are left out, and only the Password and FirstName
            // messages are asserted.
            string page = await client.Post("/Users/makeAccount", ("UserName", name), ("Password", ""), ("FirstName", ""), ("LastName", "Khan"));

            Assert.Contains("Must Enter Password", page);
            Assert.Contains("Must Enter First Name", page);
            // The re-shown form keeps the user name that was typed.
            Assert.Contains("value=\"" + name + "\"", page);
            Assert.Equal("false", await client.GetStringAsync("/Users/CheckUserName?UserName=" + name));
        }

        [Fact]
        public async Task LoginLetsAStoredAdminInAndSendsAWrongPairBack()
        {
            var client = Site.Client();
            Assert.Contains("<h2>Admin Login</h2>", await client.GetStringAsync("/Admin/Index"));
            string name = Site.Unique("Pepperoni");
            // This client has not logged in, so the add is not stored, and the search below
            // returns an empty JSON array.
            await client.AddPizza(name, "500", "pizza.png");
            Assert.Equal("[]", await client.GetStringAsync("/Items/data?pizzaName=" + name));

            // The right pair leads to the admin page, while a wrong password leads back to the
            // login form.
            Assert.Contains("<h2>Admin</h2>", await client.Post("/Users/CheckForValidUser", ("UserName", "admin"), ("Password", "test-password")));
            Assert.Contains("<h2>Admin Login</h2>", await client.Post("/Users/CheckForValidUser", ("UserName", "admin"), ("Password", "wrong")));

            // An empty pair gives both the general message and the field message, with the form
            // posting back to the same action.
            string page = await client.Post("/Users/CheckForValidUser", ("UserName", ""), ("Password", ""));
            Assert.Contains("Invalid Username OR Password", page);
            Assert.Contains("Must Enter UserName", page);
            Assert.Contains("action=\"/Users/CheckForValidUser\"", page);
        }

        [Fact]
        public async Task SearchFindsAPizzaByItsName()
        {
            var client = await Site.Admin();
            string name = Site.Unique("Hawaii");
            await client.AddPizza(name, "600", name + ".png");

            Assert.Contains("/Items/data?pizzaName=", await client.GetStringAsync("/Users/Search"));
            Assert.Contains("\"PizzaName\":\"" + name + "\"", await client.GetStringAsync("/Items/data?pizzaName=" + name));
            // An unknown name gives an empty JSON array.
            Assert.Equal("[]", await client.GetStringAsync("/Items/data?pizzaName=" + Site.Unique("none")));
        }

        [Fact]
        public async Task CartMakesABillOfItsPizzasAndTheHomePageEmptiesIt()
        {
            var client = await Site.Admin();
            string tikka = Site.Unique("Tikka"), fajita = Site.Unique("Fajita");
            await client.AddPizza(tikka, "300", tikka + ".png");
            await client.AddPizza(fajita, "450", fajita + ".png");
            string first = await client.PizzaId(tikka), second = await client.PizzaId(fajita);

            await client.GetStringAsync("/Items/saveItems/" + first);
            // Visiting the home page empties the cart, so the next bill totals 0.
            await client.GetStringAsync("/Users/Index");
            Assert.Contains("Total: Rs. 0", await client.Post("/Items/MakeBill"));
            // saveItems answers with the products page.
            Assert.Contains("<h2>Products</h2>", await client.GetStringAsync("/Items/saveItems/" + second));
            await client.GetStringAsync("/Items/saveItems/" + second);
            // The cart now holds the second pizza twice: 450 + 450 = 900, and the emptied first
            // pizza at 300 is not counted.
            string bill = await client.Post("/Items/MakeBill");

            Assert.Contains("Total: Rs. 900", bill);
            // The bill carries the Address field that SaveOrder takes.
            Assert.Contains("name=\"Address\"", bill);
        }

        [Fact]
        public async Task OrderIsPlacedWithItsMessage()
        {
            var client = Site.Client();
            // A client with no login and no cart still gets the order message.
            string page = await client.Post("/Revenue/SaveOrder", ("Address", "1 Mall Road"));
            Assert.Contains("Your Order have been placed.", page);
        }
    }
}
