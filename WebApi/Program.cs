/*
 * Starts the ASP.NET Core host for ScriptToolController. It reads the GalraliaScriptTool
 * connection string, registers the EF Core context and the three repositories for each request,
 * and serves the attribute-routed controllers.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Serialization;
using Persistence.TELNEREX.Entities;
using Persistence.TELNEREX.Repositories;

namespace WebApi
{
    /// <summary>The back end that the client calls: the Persistence repositories over HTTP.</summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
            string connectionString = builder.Configuration.GetConnectionString("GalraliaScriptTool");

            // Column names go out as they are, so the client's DataSets keep them.
            builder.Services.AddControllers().AddNewtonsoftJson(options => options.SerializerSettings.ContractResolver = new DefaultContractResolver());
            // One context is made for each request scope, using SQL Server and the connection
            // string read above.
            builder.Services.AddScoped(_ => new GalraliaScriptToolContext(
                new DbContextOptionsBuilder<GalraliaScriptToolContext>().UseSqlServer(connectionString).Options));
            builder.Services.AddScoped<IScriptRepository, ScriptRepository>();
            builder.Services.AddScoped<ICustomerRepository, CustomerRepository>();
            builder.Services.AddScoped<IErrorlogRepository, ErrorlogRepository>();

            WebApplication app = builder.Build();
            // Without this call the controllers' attribute routes, taken from ApiConstants, would
            // answer nothing.
            app.MapControllers();
            app.Run();
        }
    }
}
