/*
 * Posts script data as JSON to the relative "publish" endpoint with a lid header on each request;
 * the injected HttpClient supplies the base address and is not disposed here.
 */
using System.Net.Http.Json;

using Core.Interfaces;

namespace GARVANIA.Shared
{
    public class ScriptComposerClient
    {
        private readonly string _lid;
        private readonly HttpClient _httpClient;

        public ScriptComposerClient(string lid, HttpClient httpClient)
        {
            _lid = lid;
            _httpClient = httpClient;
        }

        public void Publish<TScriptData>(TScriptData scriptData)
            where TScriptData : IScriptData
        {
            using var request = new HttpRequestMessage(HttpMethod.Post, "publish")
            {
                Content = JsonContent.Create(scriptData)
            };

            request.Headers.Add("lid", _lid);
            // Sends synchronously, and the response is not read.
            _httpClient.Send(request);
        }
    }
}
