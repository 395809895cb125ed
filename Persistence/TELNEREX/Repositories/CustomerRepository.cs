/*
 * Checks whether a customer number and password pair matches a row in TELNEREX_Customer_New. Both
 * values go in as SQL parameters through CustomSqlCommand, and the answer comes from the returned
 * row count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Persistence.TELNEREX.Entities;
using Persistence.Tools;

namespace Persistence.TELNEREX.Repositories
{
    public class CustomerRepository : ICustomerRepository
    {
        private readonly GalraliaScriptToolContext _context;

        public CustomerRepository(GalraliaScriptToolContext context)
        {
            // Construction fails at once without a context, so every later query has one.
            _context = context ?? throw new ArgumentNullException(nameof(context));
        }

        public bool CustomerNoPasswordCombinationExists(int customerNo, int password)
        {
            var commandText = @"SELECT pk_CustomerID 
                            FROM TELNEREX_Customer_New 
                            WHERE customerNumber =  @p0
                            AND customerPassword = @p1";

            List<CustomQueryParameter> sqlPara = new List<CustomQueryParameter>
            {
                new CustomQueryParameter {ParamName = "@p0", Value = customerNo},
                new CustomQueryParameter {ParamName = "@p1", Value = password}
            };

            DataSet dataset = CustomSqlCommand.ExecuteDataSetCommand(_context, commandText, sqlParam: sqlPara);

            // A null DataSet or an empty first table gives false; for example, a wrong password
            // matches no row and so returns false.
            if (dataset == null || dataset.Tables[0]?.Rows.Count <= 0)
            {
                return false;
            }

            // One or more rows, for example a single matching customer, return true.
            return dataset.Tables[0]?.Rows.Count > 0;
        }
    }
}
