/*
 * Holds a category's id, name and flags, plus the current and old scripts linked to it.
 */
using System;
using System.Collections.Generic;

namespace Persistence.TELNEREX.Entities
{
    public class TelnerexCategory
    {
        public TelnerexCategory()
        {
            // Both collections start empty, so scripts can be added to a new category without a
            // null check.
            TelnerexScript = new HashSet<TelnerexScript>();
            TelnerexScriptOld = new HashSet<TelnerexScriptOld>();
        }

       public int PkCategoryId { get; set; }
       public string CategoryName { get; set; }
        
        public bool IsMbs { get; set; }
        public bool IsPos { get; set; }
        /// <summary>
        /// Unlike the two flags above, this one can be null (unset).
        /// </summary>
        public Nullable<bool> IsAvendo { get; set; }
        public ICollection<TelnerexScript> TelnerexScript { get; set; }
        public ICollection<TelnerexScriptOld> TelnerexScriptOld { get; set; }
    }
}
