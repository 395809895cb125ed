/*
 * Runs raw SQL text or stored procedures against SQL Server, borrowing only the connection string
 * of a given DbContext. Callers pass name/value pairs as CustomQueryParameter objects, and both
 * execution methods hand them to CheckAddParameters, which adds one SqlParameter per pair to the
 * command. ExecuteCommand discards any results, while ExecuteDataSetCommand returns the result
 * sets in a DataSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace Persistence.Tools
{
    public class CustomQueryParameter
    {
        public string ParamName { get; set; }
        public object Value { get; set; }

    }

    public static class CustomSqlCommand
    {
        public static void ExecuteCommand(DbContext context, string query, List<CustomQueryParameter> sqlParam = null, bool storedProcedure = false)
        {
            // A separate connection built from the context's connection string; the context's own
            // connection object is not used.
            using (SqlConnection connection = new SqlConnection(context.Database.GetDbConnection().ConnectionString))
            {
                connection.Open();
                using (SqlCommand command = new SqlCommand(query, connection))
                {
                    // Otherwise the default CommandType.Text applies and query runs as a SQL
                    // batch.
                    if (storedProcedure)
                    {
                        command.CommandType = CommandType.StoredProcedure;
                    }
                    CheckAddParameters(sqlParam, command);
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Has no stored-procedure switch, so query always runs as text.
        /// </summary>
        public static DataSet ExecuteDataSetCommand(DbContext context, string query, List<CustomQueryParameter> sqlParam = null)
        {
            var datasetRetorno = new DataSet();
            // No Open call is needed here because SqlDataAdapter.Fill opens a closed connection
            // and closes it again afterwards.
            using (SqlConnection connection = new SqlConnection(context.Database.GetDbConnection().ConnectionString))
            using (SqlCommand command = new SqlCommand(query, connection))
            {
                CheckAddParameters(sqlParam, command);
                using (SqlDataAdapter adapter = new SqlDataAdapter())
                {
                    adapter.SelectCommand = command;
                    // Each result set returned by the query becomes one DataTable in the DataSet.
                    adapter.Fill(datasetRetorno);
                }
            }
            return datasetRetorno;
        }

        private static void CheckAddParameters(List<CustomQueryParameter> parameters, SqlCommand sqlCom)
        {
            // A null list, the default for both callers, sends the command with no parameters.
            if (parameters != null)
            {
                foreach (CustomQueryParameter param in parameters)
                {
                    AddSqlParameterToCollection(param.ParamName, param.Value, sqlCom.Parameters);
                }
            }
        }

        /// <summary>
        /// Only name and value are set, so the provider infers the SQL type from the value's
        /// runtime type; a null value is sent as SQL NULL.
        /// </summary>
        private static void AddSqlParameterToCollection(string sqlparametername, object value, SqlParameterCollection parameterCollection)
        {
            SqlParameter param = new SqlParameter();
            param.ParameterName = sqlparametername; // parameter name.
            param.Value = value ?? DBNull.Value; // parameter value.
            parameterCollection.Add(param); // added to parameter collection.
        }
    }
}
