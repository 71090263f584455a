namespace GARVANIA.Shared.v1.Interfaces
{
    /// <summary>
    /// Interface for republish data
    /// </summary>
    public interface IRepublish
    {
        /// <summary>
        /// Gid to republish
        /// </summary>
        string Gid { get; }

        /// <summary>
        /// Time to republish
        /// </summary>
        DateTime TriggerAt { get; }
    }
}
