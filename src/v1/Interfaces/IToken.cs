namespace GARVANIA.Shared.v1.Interfaces
{
    /// <summary>
    /// Represents a generic token with a specific expiration date.
    /// </summary>
    public interface IToken
    {
        /// <summary>
        /// Gets the expiration date of the token.
        /// </summary>
        DateTime Expiration { get; }
    }
}
