/*
 * Each test has Listener.Catch open a one-shot local listener, points a job at its address, and
 * checks the single request it caught: method, raw path, headers and body. The two Integration
 * tests set INTEGRATION_URL inside the callback before calling the job. They also use
 * Listener.Connected to check that no established connection to the listener's port is left after
 * the call. The Publish test instead sets a base address on its own client and checks that the lid
 * header was not left on that client's defaults.
 */
using System.Text.Json;

using Core.Interfaces;
using GARVANIA.Shared.v1.Interfaces;
using GARVANIA.Shared.v1.Services;
using Xunit;

namespace GARVANIA.Shared.Tests
{
    public class JobTests
    {
        /// <summary>
        /// Record value equality lets Assert.Equal compare a deserialized body with a freshly built
        /// expected instance.
        /// </summary>
        private record Parameters(int Discount, string Region) : IUpdateFilter;

        private record Script(string Gid, string Body) : IScriptData;

        [Fact]
        public async Task UpdateParametersPostsToItsWebhookWithTheHeadersAndParameters()
        {
            // Starts true so the test fails if the callback never reaches the Connected check.
            var leftOpen = true;
            var (request, body) = await Listener.Catch(async url =>
            {
                Environment.SetEnvironmentVariable("INTEGRATION_URL", url);
                await Integration.UpdateParameters("lid-1", "gid-1", new Parameters(10, "eu"));
                // This is checked inside the callback, before Catch returns and disposes the
                // listener, so a connection the job left open would still show as established.
                leftOpen = Listener.Connected(url);
            });

            Assert.Equal("POST", request.HttpMethod);
            Assert.Equal("/webhook/%3Cupdate-parameters-webhook-id%3E", request.RawUrl);
            Assert.Equal("lid-1", request.Headers["lid"]);
            Assert.Equal("gid-1", request.Headers["gid"]);
            Assert.Equal("<integration-secret>", request.Headers["x-secret"]);
            // JsonSerializerOptions.Web uses camelCase names and matches them case-insensitively
            // when reading.
            Assert.Equal(new Parameters(10, "eu"), JsonSerializer.Deserialize<Parameters>(body, JsonSerializerOptions.Web));
            Assert.False(leftOpen);
        }

        [Fact]
        public async Task RepublishPostsTheGidAndTriggerTime()
        {
            // DateTimeKind.Utc makes the serializer write the trailing Z that the expected body
            // below contains.
            var triggerAt = new DateTime(2027, 1, 2, 3, 4, 5, DateTimeKind.Utc);
            var leftOpen = true;
            var (request, body) = await Listener.Catch(async url =>
            {
                Environment.SetEnvironmentVariable("INTEGRATION_URL", url);
                await Integration.Republish("lid-2", "gid-2", triggerAt);
                leftOpen = Listener.Connected(url);
            });

            Assert.Equal("POST", request.HttpMethod);
            Assert.Equal("/webhook/%3Crepublish-webhook-id%3E", request.RawUrl);
            Assert.Equal("lid-2", request.Headers["lid"]);
            // HttpListener returns null for an absent header, so this proves the gid travels only
            // in the body.
            Assert.Null(request.Headers["gid"]);
            Assert.Equal("""{"gid":"gid-2","triggerAt":"2027-01-02T03:04:05Z"}""", body);
            Assert.False(leftOpen);
        }

        [Fact]
        public async Task PublishPostsTheScriptDataWithTheLidOnThatRequestAlone()
        {
            using var client = new HttpClient();
            var (request, body) = await Listener.Catch(url =>
            {
                client.BaseAddress = new Uri(url);
                // Task.Run lets Catch go on to read the request and close the response even if
                // Publish blocks while waiting for it.
                return Task.Run(() => new ScriptComposerClient("lid-3", client).Publish(new Script("gid-3", "say hi")));
            });

            Assert.Equal("POST", request.HttpMethod);
            Assert.Equal("/publish", request.RawUrl);
            Assert.Equal("lid-3", request.Headers["lid"]);
            Assert.Equal(new Script("gid-3", "say hi"), JsonSerializer.Deserialize<Script>(body, JsonSerializerOptions.Web));
            Assert.Empty(client.DefaultRequestHeaders);
        }
    }
}
