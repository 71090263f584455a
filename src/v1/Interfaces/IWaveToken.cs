namespace GARVANIA.Shared.v1.Interfaces
{
    /// <summary>
    /// Interface for Wave token details, including API credentials and expiration.
    /// </summary>
    public interface IWaveToken : IToken
    {
        /// <summary>
        /// Wave API key
        /// </summary>
        string ApiKey { get; set; }

        /// <summary>
        /// Wave API secret
        /// </summary>
        string ApiSecret { get; set; }
    }
}
