/*
 * Sends parameter updates and republish requests as JSON POSTs to webhook endpoints. Each public
 * static call builds a short-lived instance, whose client carries the lid and x-secret headers,
 * awaits one post and then disposes it. The base address comes from the INTEGRATION_URL
 * environment variable when it is set.
 */
using System.Net.Http.Json;

using GARVANIA.Shared.v1.Interfaces;

namespace GARVANIA.Shared.v1.Services
{
    public class Integration : IDisposable
    {
        private readonly HttpClient _client;

        public Integration(string lid)
        {
            _client = new HttpClient
            {
                BaseAddress = new Uri(Environment.GetEnvironmentVariable("INTEGRATION_URL") ?? "https://integration.example")
            };

            _client.DefaultRequestHeaders.Add("lid", lid);
            _client.DefaultRequestHeaders.Add("x-secret", "<integration-secret>");
        }

        public void Dispose() => _client.Dispose();

        private async Task UpdateParametersAsync<T>(T parameters, string gid)
            where T : IUpdateFilter
        {
            try
            {
                // The gid header goes on the shared default headers, so the finally block removes
                // it even when the post throws, which keeps it off later requests from this
                // instance.
                _client.DefaultRequestHeaders.Add("gid", gid);
                await _client.PostAsJsonAsync("/webhook/<update-parameters-webhook-id>", parameters);
            }
            finally
            {
                _client.DefaultRequestHeaders.Remove("gid");
            }
        }

        private async Task Republish(string gid, DateTime triggerAt)
        {
            // The anonymous type serializes to an object with gid and triggerAt properties.
            var requestBody = new { gid, triggerAt };

            await _client.PostAsJsonAsync("/webhook/<republish-webhook-id>", requestBody);
        }

        public static async Task UpdateParameters<T>(string lid, string gid, T parameters)
            where T : IUpdateFilter
        {
            using var integration = new Integration(lid);
            await integration.UpdateParametersAsync(parameters, gid);
        }

        public static async Task Republish(string lid, string gid, DateTime triggerAt)
        {
            using var integration = new Integration(lid);
            await integration.Republish(gid, triggerAt);
        }
    }
}
