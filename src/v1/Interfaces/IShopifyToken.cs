/*
 * Adds group id, name, token value and URL to an inherited expiration.
 */
namespace GARVANIA.Shared.v1.Interfaces
{
    public interface IShopifyToken : IToken
    {
        string Gid { get; }
        string Name { get; }
        string Token { get; }
        string Url { get; }
    }
}
