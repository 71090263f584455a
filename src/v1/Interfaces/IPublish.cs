namespace GARVANIA.Shared.v1.Interfaces
{
    /// <summary>
    /// A publish record. IsPublished and Overwritten tell whether it is still the active script in
    /// its Gid group.
    /// </summary>
    public interface IPublish
    {
        /// <summary>
        /// Unique identifier of the publish
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Unique group identifier of the publish
        /// </summary>
        string Gid { get; }

        /// <summary>
        /// Indicates that the publish is activated, i.e., no other script has
        /// overwritten it
        /// </summary>
        bool IsPublished { get; }

        /// <summary>
        /// Indicates that the publish was overwritten
        /// </summary>
        bool Overwritten { get; }
        bool Error { get; }
        string Message { get; }
    }
}
