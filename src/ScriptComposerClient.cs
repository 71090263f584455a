using System.Net.Http.Json;

using Core.Interfaces;

namespace GARVANIA.Shared
{
    public class ScriptComposerClient
    {
        public ScriptComposerClient(string lid, HttpClient httpClient)
        { }

        /// <summary>
        /// Publish accepts only types that implement IScriptData.
        /// </summary>
        public void Publish<TScriptData>(TScriptData scriptData)
            where TScriptData : IScriptData
        { }
    }
}
