/*
 * Declares one check of whether a customer number and a numeric password occur together.
 */
using Persistence.TELNEREX.Entities;

namespace Persistence.TELNEREX.Repositories
{
    public interface ICustomerRepository
    {
        bool CustomerNoPasswordCombinationExists(int customerNo, int password);
    }
}
