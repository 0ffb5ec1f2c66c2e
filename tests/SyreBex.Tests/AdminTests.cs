/*
 * Drives the running site as a logged-in admin: each test posts forms through the Site helpers and
 * then reads the JSON and HTML pages back to check what was stored. Names made by Site.Unique keep
 * the tests apart from each other and from earlier runs on the same database.
 */
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace SyreBex.Tests
{
    public class AdminTests
    {
        /// <summary>
        /// In each row the first string is the page and the rest fill links; for example, the
        /// fourth row checks that /Revenue/Index links to /Revenue/ShowProfitDetail.
        /// </summary>
        [Theory]
        [InlineData("/Admin/Index", "/Admin/AddNewPizzas", "/Admin/ChangePackage", "/Revenue/ShowProfitDetail", "/Items/Index", "/Deal/Index", "/Revenue/Index")]
        [InlineData("/Admin/AddNewPizzas", "/Items/AddPizza", "/Items/UpdatePizzaDetail", "/Items/DeletePizza")]
        [InlineData("/Admin/ChangePackage", "/Deal/MakeDeal", "/Deal/UpdateDeal", "/Deal/DeleteDeal")]
        [InlineData("/Revenue/Index", "/Revenue/ShowProfitDetail")]
        public async Task AdminPagesLinkTheirJobs(string page, params string[] links)
        {
            string html = await (await Site.Admin()).GetStringAsync(page);
            // Matches the attribute literally with double quotes, so a link with single quotes or
            // an added query string would fail.
            foreach (var link in links) Assert.Contains("href=\"" + link + "\"", html);
        }

        [Fact]
        public async Task AddedPizzaIsStoredListedAndItsPictureServed()
        {
            var client = await Site.Admin();
            string name = Site.Unique("Margherita");

            Assert.Contains("Pizza is successfully added", await client.AddPizza(name, "450", "pizza.png"));
            // Its name starts with the first pizza's name; the pattern below ends the name at its
            // closing quote and requires price 450, so it still picks the first pizza.
            await client.AddPizza(name + "Large", "650", "pizza.png");
            Assert.Contains("Picture must be a .jpg, .jpeg, .png or .gif file", await client.AddPizza(name + "Text", "100", "pizza.txt"));

            string items = await client.GetStringAsync("/Items/allData");
            // Confirms that the rejected .txt upload left no row behind.
            Assert.DoesNotContain(name + "Text", items);
            // Depends on the JSON giving PizzaName, PizzaPrice and ImagePath in that order with no
            // spaces; group 1 is the stored .png file name.
            string picture = Regex.Match(items, "\"PizzaName\":\"" + name + "\",\"PizzaPrice\":450,\"ImagePath\":\"([^\"]+\\.png)\"").Groups[1].Value;
            Assert.Contains("<img src=\"/Files/" + picture + "\"", await client.GetStringAsync("/Users/Products"));
            // Site.AddPizza uploads the UTF-8 bytes of the name as the picture, so serving the
            // stored file returns the name as text.
            Assert.Equal(name, await client.GetStringAsync("/Files/" + picture));
        }

        [Fact]
        public async Task UpdatedPizzaShowsItsNewNameAndPrice()
        {
            var client = await Site.Admin();
            string name = Site.Unique("Veggie");
            await client.AddPizza(name, "400", name + ".png");
            string id = await client.PizzaId(name);
            Assert.Contains("\"PizzaName\":\"" + name + "\"", await client.GetStringAsync("/Items/dataOfPizza?pizzaId=" + id));

            Assert.Contains("successfully Updated", await client.Post("/Items/Update", ("Id", id), ("PizzaName", name + "Supreme"), ("PizzaPrice", "550")));

            // The products page shows a pizza as its name, a space, then "Rs." and the price.
            Assert.Contains(name + "Supreme Rs. 550", await client.GetStringAsync("/Users/Products"));
        }

        [Fact]
        public async Task DeletedPizzaIsGoneAndANamelessOneIsRefused()
        {
            var client = await Site.Admin();
            string name = Site.Unique("Fajita");
            await client.AddPizza(name, "400", name + ".png");
            string id = await client.PizzaId(name);

            // An empty name is refused: the form is shown again, posting to the same action, and
            // the pizza is still listed.
            string refused = await client.Post("/Items/DeletePizza1", ("Id", id), ("PizzaName", ""));
            Assert.Contains("Must Enter Pizza Name", refused);
            Assert.Contains("action=\"/Items/DeletePizza1\"", refused);
            Assert.Contains(name, await client.GetStringAsync("/Items/allData"));

            Assert.Contains("successfully Deleted", await client.Post("/Items/DeletePizza1", ("Id", id), ("PizzaName", name)));
            Assert.DoesNotContain(name, await client.GetStringAsync("/Items/allData"));
        }

        [Fact]
        public async Task DealIsMadeUpdatedAndDeleted()
        {
            var client = await Site.Admin();
            string name = Site.Unique("Family");

            Assert.Contains("Deal is Successfully Added", await client.Post("/Deal/Add", ("PackageName", name), ("NoOfPizza", "3"), ("NoOfCoke", "2")));
            // Takes the id from /Deal/data, whose JSON must put "Id" directly before
            // "PackageName".
            string id = Regex.Match(await client.GetStringAsync("/Deal/data"), "\"Id\":(\\d+),\"PackageName\":\"" + name).Groups[1].Value;

            // Only the id and the counts are posted; the check below confirms that the package
            // name is kept.
            Assert.Contains("Deal is Successfully Updated", await client.Post("/Deal/Update", ("Id", id), ("NoOfPizza", "4"), ("NoOfCoke", "5")));
            Assert.Contains("\"PackageName\":\"" + name + "\",\"NoOfPizza\":4,\"NoOfCoke\":5", await client.GetStringAsync("/Deal/SpecificData/" + id));

            // The delete is keyed by package name, not by id.
            Assert.Contains("Successfully Deleted", await client.Post("/Deal/Delete", ("PackageName", name)));
            Assert.DoesNotContain(name, await client.GetStringAsync("/Deal/data"));
        }

        [Fact]
        public async Task RevenueListsEachOrder()
        {
            var client = await Site.Admin();
            string name = Site.Unique("Tandoori"), address = Site.Unique("Street ");
            await client.AddPizza(name, "1234", "pizza.png");
            // saveItems puts the pizza in this client's session cart, and MakeBill and SaveOrder
            // then turn that cart into an order.
            await client.GetStringAsync("/Items/saveItems/" + await client.PizzaId(name));
            await client.Post("/Items/MakeBill");
            await client.Post("/Revenue/SaveOrder", ("Address", address));

            // The only item costs 1234, so that is the order total; the address is used as a
            // pattern unescaped, which works because Unique adds only hex digits.
            Assert.Matches("<td>[^<]+</td><td>" + address + "</td><td>1234</td>", await client.GetStringAsync("/Revenue/ShowProfitDetail"));
        }
    }
}
