/*
 * Converts a displayed price into whole cents, then posts it with the order details as JSON to a
 * local checkout endpoint and returns the response body as text. Start_Order does the conversion
 * and CreateStripeSession sends the request.
 */
using System;
using System.Diagnostics.Eventing.Reader;
using System.Net.Http;
using System.Security.Principal;
using System.Windows.Forms;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace SongViewer
{
    public static class ProcessPayment
    {
        public static async Task<string> Start_Order(string email, string name, string product, string price, string currency)
        {
            // Only leading dollar signs are removed; any other symbol makes double.Parse throw
            // FormatException.
            string strippedPrice = price.TrimStart('$');

            // Rounding before the cast absorbs floating-point error: "19.99" gives
            // 1998.9999999999998, which rounds to 1999, where a plain cast would give 1998.
            long amountInCents = (long)Math.Round(double.Parse(strippedPrice) * 100);

            return await CreateStripeSession(email, name, product, amountInCents, currency);
        }

        public static async Task<string> CreateStripeSession(string email, string name, string product, long amount, string currency)
        {
            var payload = new
            {
                email = email,
                name = name,
                product = product,
                amount = amount,
                currency = currency,
            };

            var json = JsonSerializer.Serialize(payload);

            var content = new StringContent(json, Encoding.UTF8, "application/json");

            using var client = new HttpClient();

            var response = await client.PostAsync("https://localhost:443/Checkout/CreateCheckoutSession", content);
            // A non-success status throws HttpRequestException, so no error body is returned as a
            // result.
            response.EnsureSuccessStatusCode();

            return await response.Content.ReadAsStringAsync();
        }

        public static string Get_OrderStatus()
        {
            return "Approved";
        }
    }
}
