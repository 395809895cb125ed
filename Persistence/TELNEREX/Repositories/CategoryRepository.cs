/*
 * Reads the whole TELNEREX_Category table through CustomSqlCommand with the injected context and
 * returns the raw rows as a DataSet.
 */
using Persistence.TELNEREX.Entities;
using Persistence.Tools;
using System.Data;

namespace Persistence.TELNEREX.Repositories
{
    public class CategoryRepository
    {
        private readonly GalraliaScriptToolContext _context;

        public CategoryRepository(GalraliaScriptToolContext context)
        {
            _context = context;
        }

        public DataSet GetAllCategories()
        {
            var commandText = @"select * from TELNEREX_Category";

            // No parameters are needed, so none are passed.
            return CustomSqlCommand.ExecuteDataSetCommand(_context, commandText);
        }
    }
}
