/*
 * Inserts one activation row for a script and customer. Each call builds its own EF Core context
 * from ContextCreator and disposes it after the single command.
 */
using Microsoft.EntityFrameworkCore;
using Persistence.TELNEREX.Entities;
using Persistence.Tools;
using System;
using System.Collections.Generic;

namespace TaltaLio
{
    public class Activation
    {
        public void makeActivation(int fk_ScriptID, int fk_CustomerID, int mindCaseNr, DateTime endActivatedDate, int maxRuns)
        {
            var _galraliaScriptToolContext = new GalraliaScriptToolContext(ContextCreator.CreateContextOptions().Options);

            // The new row always starts inactive, with zero counted runs and the database server's
            // current time as its activation date. Only the script, customer, case number, end
            // date and run limit come from the caller.
            string query = @"INSERT INTO TELNEREX_Activation (fk_ScriptID, fk_CustomerID, mindCaseNr, isActive, activatedDate, endActivatedDate, maxRuns, countRuns) 
                            VALUES (@fk_scriptID, @fk_CustomerID, @mindCaseNr, 0,GETDATE(), @endActivatedDate, @maxRuns, 0)";

            List<CustomQueryParameter> customQueryParameters = new List<CustomQueryParameter>()
            {
                new CustomQueryParameter() { ParamName = "@fk_scriptID", Value = fk_ScriptID },
                new CustomQueryParameter() { ParamName = "@fk_CustomerID", Value = fk_CustomerID },
                new CustomQueryParameter() { ParamName = "@mindCaseNr", Value = mindCaseNr },
                new CustomQueryParameter() { ParamName = "@endActivatedDate", Value = endActivatedDate },
                new CustomQueryParameter() { ParamName = "@maxRuns", Value = maxRuns }
            };

            CustomSqlCommand.ExecuteCommand(_galraliaScriptToolContext, query, customQueryParameters, false);
            _galraliaScriptToolContext.Dispose();
        }
    }
}
