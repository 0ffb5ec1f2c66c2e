using System.Threading.Tasks;
using Xunit;

namespace SyreBex.Tests
{
    public class PizzaTests
    {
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
    }
}
