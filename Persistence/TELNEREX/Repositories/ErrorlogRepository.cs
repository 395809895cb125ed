/*
 * Writes one error row per call into TELNEREX_ErrorLog and ties the message to an activation id.
 */
using System;
using System.Collections.Generic;
using Persistence.TELNEREX.Entities;
using Persistence.Tools;

namespace Persistence.TELNEREX.Repositories
{
    public class ErrorlogRepository : IErrorlogRepository
    {
        private readonly GalraliaScriptToolContext _context;

        public ErrorlogRepository(GalraliaScriptToolContext context)
        {
            _context = context ?? throw new ArgumentNullException(nameof(context));
        }

        public void AddErrorEntry(int activationId, string error)
        {
            // The date comes from the database server's GETDATE() rather than from the caller, so
            // only two parameters are passed.
            var commandText = @"insert into TELNEREX_ErrorLog (fk_ActivationID, [date], errorDescription) 
                        values (@p0, GETDATE(), @p1)";

            var sqlPara = new List<CustomQueryParameter>
            {
                new CustomQueryParameter {ParamName = "@p0", Value = activationId},
                new CustomQueryParameter {ParamName = "@p1", Value = error}
            };

            // The command is run for its effect, and no result is read back.
            CustomSqlCommand.ExecuteCommand(_context, commandText, sqlParam: sqlPara);
        }
    }
}
