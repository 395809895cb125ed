/*
 * Queries and updates scripts and their activations in the TELNEREX tables through
 * CustomSqlCommand. Reads return raw DataSets, and each write changes one activation row by its
 * id. GetScriptForCustomer lists a customer's activations with their pk_ActivationID.
 * UpdateScriptRuns and DeactivateScript then take that id to set the run count or isActive.
 */
using System.Collections.Generic;
using System.Data;
using Persistence.TELNEREX.Entities;
using Persistence.Tools;

namespace Persistence.TELNEREX.Repositories
{
    public class ScriptRepository : IScriptRepository
    {
        private readonly GalraliaScriptToolContext _context;

        public ScriptRepository(GalraliaScriptToolContext context)
        {
            _context = context;
        }

        /// <summary>
        /// The inner join to customers means only scripts with an activation for this customer
        /// number appear, even though the script join is a left join. Rows need isActive = 0, and
        /// DeactivateScript sets it to 1, which drops the activation from this list.
        /// </summary>
        public DataSet GetScriptForCustomer(int customerNumber)
        {
            // End date is filled only when maxRuns is 1, cut to the first ten characters of style
            // 120 (yyyy-mm-dd). Max runs is text and is empty when maxRuns is 0 or less.
            var commandText = @"SELECT 	
                        telnerex_Activation.pk_ActivationID,
                        telnerex_script.pk_ScriptID, 
                        telnerex_script.scriptName as [Name], 
                        telnerex_script.script, 
                        telnerex_script.customerNotes as [Description], 
                        telnerex_script.scriptType, 
                        Case when (telnerex_Activation.maxRuns = 1) then left(convert(varchar,telnerex_Activation.endActivatedDate, 120),10) else convert(varchar(max), '') end as 'End date',  
                        Case when(telnerex_Activation.maxRuns > 0) then convert(varchar(max), telnerex_Activation.maxRuns) else '' end as 'Max runs', 
                        telnerex_Activation.countRuns as Runs,  
                        telnerex_script.isPOSScript,  
                        telnerex_script.isMBSScript,  
                        telnerex_script.isAvendoScript 
                        from telnerex_script  
                        left join telnerex_Activation on telnerex_Activation.fk_ScriptID = telnerex_script.pk_ScriptID  
						join TELNEREX_Customer_New on TELNEREX_Customer_New.pk_CustomerID = TELNEREX_Activation.fk_CustomerID
                        where telnerex_Activation.isActive = 0 and TELNEREX_Customer_New.customerNumber = @p0";

            var sqlPara = new List<CustomQueryParameter>
            {
                new CustomQueryParameter {ParamName = "@p0", Value = customerNumber}
            };

            return CustomSqlCommand.ExecuteDataSetCommand(_context, commandText, sqlParam: sqlPara);
        }

        /// <summary>
        /// Stores the given value as the new countRuns, overwriting it rather than adding to it;
        /// for example, runs 3 sets countRuns to 3.
        /// </summary>
        public void UpdateScriptRuns(int activationId, int runs)
        {
            var commandText = @"Update telnerex_Activation set countRuns = @p0 where pk_ActivationID = @p1";

            var sqlPara = new List<CustomQueryParameter>
            {
                new CustomQueryParameter {ParamName = "@p0", Value = runs},
                new CustomQueryParameter {ParamName = "@p1", Value = activationId}
            };

            CustomSqlCommand.ExecuteCommand(_context, commandText, sqlParam: sqlPara);
        }

        /// <summary>
        /// Runs the same query as CategoryRepository.GetAllCategories.
        /// </summary>
        public DataSet GetAllScriptCategories()
        {
            var commandText = @"SELECT * FROM TELNEREX_Category";
            return CustomSqlCommand.ExecuteDataSetCommand(_context, commandText);
        }

        /// <summary>
        /// Setting isActive to 1 takes this activation out of GetScriptForCustomer's results.
        /// </summary>
        public void DeactivateScript(int activationId)
        {
            var commandText = @"Update telnerex_Activation set isActive = 1 where pk_ActivationID = @p0";

            var sqlPara = new List<CustomQueryParameter>
            {
                new CustomQueryParameter{ParamName = "@p0", Value = activationId}
            };

            CustomSqlCommand.ExecuteCommand(_context, commandText, sqlParam: sqlPara);
        }

        public DataSet GetCreateBys()
        {
            // Grouping by createBy returns each distinct creator once.
            var commandText = @"select createBy from telnerex_script group by createby";
            return CustomSqlCommand.ExecuteDataSetCommand(_context, commandText);
        }

        public DataSet GetAll()
        {
           var commandText = @"Select * from TELNEREX_Script";
           return CustomSqlCommand.ExecuteDataSetCommand(_context, commandText);
        }
    }
}
