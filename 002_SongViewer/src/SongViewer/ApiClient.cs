using System;
using System.Net.Http;

namespace SongViewer
{
    // One client for the vendor's API: base address ApiBaseUrl, x-api-key header from MyApiKey (embedded App.config).
    public static class ApiClient
    {
        public static HttpClient Instance { get; } = Create_Client();

        private static HttpClient Create_Client()
        {
            HttpClient client = new HttpClient { BaseAddress = new Uri(Utilities.Get_EmailSetting("ApiBaseUrl")) };
            client.DefaultRequestHeaders.Add("x-api-key", Utilities.Get_EmailSetting("MyApiKey"));
            return client;
        }
    }
}
