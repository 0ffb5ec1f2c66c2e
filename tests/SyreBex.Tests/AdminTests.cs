using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace SyreBex.Tests
{
    public class AdminTests
    {
        [Theory]
        [InlineData("/Admin/Index", "/Admin/AddNewPizzas", "/Admin/ChangePackage", "/Revenue/ShowProfitDetail", "/Items/Index", "/Deal/Index", "/Revenue/Index")]
        [InlineData("/Admin/AddNewPizzas", "/Items/AddPizza", "/Items/UpdatePizzaDetail", "/Items/DeletePizza")]
        [InlineData("/Admin/ChangePackage", "/Deal/MakeDeal", "/Deal/UpdateDeal", "/Deal/DeleteDeal")]
        [InlineData("/Revenue/Index", "/Revenue/ShowProfitDetail")]
        public async Task AdminPagesLinkTheirJobs(string page, params string[] links)
        {
            string html = await Site.Client().GetStringAsync(page);
            foreach (var link in links) Assert.Contains("href=\"" + link + "\"", html);
        }

        [Fact]
        public async Task AddedPizzaIsStoredListedAndItsPictureServed()
        {
            var client = Site.Client();
            string name = Site.Unique("Margherita");

            Assert.Contains("Pizza is successfully added", await client.AddPizza(name, "450", name + ".png"));

            Assert.Contains("\"PizzaName\":\"" + name + "\",\"PizzaPrice\":450,\"ImagePath\":\"" + name + ".png\"", await client.GetStringAsync("/Items/allData"));
            Assert.Contains("<img src=\"/Files/" + name + ".png\"", await client.GetStringAsync("/Users/Products"));
            Assert.Equal(new byte[] { 137, 80, 78, 71 }, await client.GetByteArrayAsync("/Files/" + name + ".png"));
        }

        [Fact]
        public async Task UpdatedPizzaShowsItsNewNameAndPrice()
        {
            var client = Site.Client();
            string name = Site.Unique("Veggie");
            await client.AddPizza(name, "400", name + ".png");
            string id = await client.PizzaId(name);
            Assert.Contains("\"PizzaName\":\"" + name + "\"", await client.GetStringAsync("/Items/dataOfPizza?pizzaId=" + id));

            Assert.Contains("successfully Updated", await client.Post("/Items/Update", ("Id", id), ("PizzaName", name + "Supreme"), ("PizzaPrice", "550")));

            Assert.Contains(name + "Supreme Rs. 550", await client.GetStringAsync("/Users/Products"));
        }

        [Fact]
        public async Task DeletedPizzaIsGoneAndANamelessOneIsRefused()
        {
            var client = Site.Client();
            string name = Site.Unique("Fajita");
            await client.AddPizza(name, "400", name + ".png");
            string id = await client.PizzaId(name);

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
            var client = Site.Client();
            string name = Site.Unique("Family");

            Assert.Contains("Deal is Successfully Added", await client.Post("/Deal/Add", ("PackageName", name), ("NoOfPizza", "3"), ("NoOfCoke", "2")));
            string id = Regex.Match(await client.GetStringAsync("/Deal/data"), "\"Id\":(\\d+),\"PackageName\":\"" + name).Groups[1].Value;

            Assert.Contains("Deal is Successfully Updated", await client.Post("/Deal/Update", ("Id", id), ("NoOfPizza", "4"), ("NoOfCoke", "5")));
            Assert.Contains("\"PackageName\":\"" + name + "\",\"NoOfPizza\":4,\"NoOfCoke\":5", await client.GetStringAsync("/Deal/SpecificData/" + id));

            Assert.Contains("Successfully Deleted", await client.Post("/Deal/Delete", ("PackageName", name)));
            Assert.DoesNotContain(name, await client.GetStringAsync("/Deal/data"));
        }

        [Fact]
        public async Task RevenueListsEachOrder()
        {
            var client = Site.Client();
            string address = Site.Unique("Street ");
            await client.Post("/Revenue/SaveOrder", ("TotalBill", "1234"), ("Address", address));

            Assert.Matches("<td>[^<]+</td><td>" + address + "</td><td>1234</td>", await client.GetStringAsync("/Revenue/ShowProfitDetail"));
        }
    }
}
