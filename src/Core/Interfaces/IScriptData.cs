namespace Core.Interfaces
{
    /// <summary>
    /// Script data that ScriptComposerClient.Publish accepts.
    /// </summary>
    public interface IScriptData
    {
    }
}
