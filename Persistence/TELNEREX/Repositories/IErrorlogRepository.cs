/*
 * Declares a single call that records an error text against an activation id.
 */
namespace Persistence.TELNEREX.Repositories
{
    public interface IErrorlogRepository
    {
        void AddErrorEntry(int activationId, string error);
    }
}
