/*
 * Holds one script record: its name, current text and notes, creation and last-change stamps, four
 * numbered older-script slots, a set of boolean flags and an optional category with a
 * TelnerexCategory object beside it.
 */
using System;

namespace Persistence.TELNEREX.Entities
{
    public class TelnerexScript
    {
        public int PkScriptId { get; set; }

        public string ScriptName { get; set; }

        public string Script { get; set; }

        public string CustomerNotes { get; set; }

        public string InternalNotes { get; set; }

        public DateTime LastChangeDate { get; set; }

        public string LastChangeBy { get; set; }

        /// <summary>
        /// Slots 1 to 4 each pair a text with a change date and author; their dates are nullable,
        /// unlike LastChangeDate and CreateDate, so a slot can hold no date.
        /// </summary>
        public string OldScript1 { get; set; }

        public DateTime? OldScript1ChangeDate { get; set; }

        public string OldScript1ChangeBy { get; set; }

        public string OldScript2 { get; set; }

        public DateTime? OldScript2ChangeDate { get; set; }

        public string OldScript2ChangeBy { get; set; }

        public string OldScript3 { get; set; }

        public DateTime? OldScript3ChangeDate { get; set; }

        public string OldScript3ChangeBy { get; set; }

        public string OldScript4 { get; set; }

        public DateTime? OldScript4ChangeDate { get; set; }

        public string OldScript4ChangeBy { get; set; }

        public DateTime CreateDate { get; set; }

        public string CreateBy { get; set; }

        public bool ScriptType { get; set; }

        public bool IsMbsscript { get; set; }

        public bool IsPosscript { get; set; }

        public bool IsSpecificScript { get; set; }

        public bool IsGenericScript { get; set; }

        /// <summary>
        /// Nullable, so a script can be stored with no category value.
        /// </summary>
        public int? ScriptCategory { get; set; }

        public bool AllCustomerScript { get; set; }

        /// <summary>
        /// Unlike the other flags this one is nullable, so it can be unset as well as true or
        /// false.
        /// </summary>
        public bool? IsTestScript { get; set; }

        public bool IsInternalScript { get; set; }

        public string MyFavoriteScriptUsers { get; set; }

        public bool IsAvendoscript { get; set; }

        public TelnerexCategory ScriptCategoryNavigation { get; set; }
    }
}
