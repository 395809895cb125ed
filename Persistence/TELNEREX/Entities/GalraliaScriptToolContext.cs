using Microsoft.EntityFrameworkCore;

namespace Persistence.TELNEREX.Entities
{
    /// <summary>
    /// The central database's context. The repositories only take its connection string, so it
    /// maps no tables.
    /// </summary>
    public class GalraliaScriptToolContext : DbContext
    {
        public GalraliaScriptToolContext(DbContextOptions<GalraliaScriptToolContext> options)
            : base(options)
        {
        }
    }
}
