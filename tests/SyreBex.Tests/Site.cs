/*
 * Helpers the tests share: making clients for the site, logging one in, making unique names,
 * posting URL-encoded forms, looking up a pizza's id by search and uploading a pizza as multipart
 * form data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace SyreBex.Tests
{
    // The running site (SITE_URL), reached as a browser would: each client keeps its own session cookie.
    static class Site
    {
        public static HttpClient Client() =>
            new HttpClient { BaseAddress = new Uri(Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080") };

        // A client logged in as the admin that site.sh test adds to its database.
        public static async Task<HttpClient> Admin()
        {
            var client = Client();
            // The login response is not checked, so a failed login only shows up later as failed
            // assertions.
            await client.Post("/Users/CheckForValidUser", ("UserName", "admin"), ("Password", "test-password"));
            return client;
        }

        /// <summary>
        /// For example, Unique("Veggie") gives "Veggie" followed by the first eight lowercase hex
        /// digits of a new GUID.
        /// </summary>
        public static string Unique(string name) => name + Guid.NewGuid().ToString("N").Substring(0, 8);

        public static async Task<string> Post(this HttpClient client, string path, params (string Name, string Value)[] fields)
        {
            var form = fields.Select(f => new KeyValuePair<string, string>(f.Name, f.Value));
            // The body is returned whatever the status code, so error pages reach the assertions
            // as text.
            var response = await client.PostAsync(path, new FormUrlEncodedContent(form));
            return await response.Content.ReadAsStringAsync();
        }

        public static async Task<string> PizzaId(this HttpClient client, string name) =>
            Regex.Match(await client.GetStringAsync("/Items/data?pizzaName=" + name), "\"Id\":(\\d+)").Groups[1].Value;

        public static async Task<string> AddPizza(this HttpClient client, string name, string price, string picture)
        {
            var form = new MultipartFormDataContent
            {
                { new StringContent(name), "PizzaName" },
                { new StringContent(price), "PizzaPrice" },
                { new ByteArrayContent(Encoding.UTF8.GetBytes(name)), "Picture", picture }
            };
            var response = await client.PostAsync("/Items/AddPizza1", form);
            return await response.Content.ReadAsStringAsync();
        }
    }
}
