/*
 * Builds EF Core options for the SQL Server context from the server, instance and database keys in
 * appSettings, with a fixed SQL login written into the string. Each call returns a new builder.
 */
using Microsoft.EntityFrameworkCore;
using Persistence.TELNEREX.Entities;
using System.Configuration;

namespace TaltaLio
{
    public class ContextCreator
    {
        public static DbContextOptionsBuilder<GalraliaScriptToolContext> CreateContextOptions()
        {
            var builder = new DbContextOptionsBuilder<GalraliaScriptToolContext>();

            string servername = ConfigurationManager.AppSettings["server"];
            string instance = ConfigurationManager.AppSettings["instance"];
            string database = ConfigurationManager.AppSettings["database"];

            builder.UseSqlServer("Data Source=" + servername + "\\" + instance + ";database=" + database + ";User Id=ScriptTool2018;PassWord=<password>");

            return builder;
        }
    }
}
