/*
 * Declares script data access: reads for one customer number and for all categories, both returned
 * as DataSets, plus deactivating a script and setting its run count by activation id.
 */
using Persistence.TELNEREX.Entities;
using System.Data;

namespace Persistence.TELNEREX.Repositories
{
    public interface IScriptRepository
    {
        DataSet GetScriptForCustomer(int customerNumber);

        DataSet GetAllScriptCategories();

        void DeactivateScript(int activationId);

        void UpdateScriptRuns(int activationId, int runs);
    }
}
