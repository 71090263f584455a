namespace GARVANIA.Shared.v1.Interfaces
{
    /// <summary>
    /// Parameters that Integration.UpdateParameters accepts.
    /// </summary>
    public interface IUpdateFilter
    {
    }
}
