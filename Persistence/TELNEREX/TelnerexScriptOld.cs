/*
 * Plain data class for one script record: its name and text, two kinds of notes, creation and
 * last-change stamps, four numbered older-script slots with their own stamps, several boolean
 * flags and an optional category link. It has only get/set properties and no logic.
 */
using System;
using Persistence.TELNEREX.Entities;

namespace Persistence.TELNEREX
{
    public class TelnerexScriptOld
    {
        public int PkScriptId { get; set; }
        public string ScriptName { get; set; }
        public string Script { get; set; }
        public string CustomerNotes { get; set; }
        public string InternalNotes { get; set; }
        /// <summary>
        /// Non-nullable, unlike the slot dates below, so an unset value reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime LastChangeDate { get; set; }
        public string LastChangeBy { get; set; }
        /// <summary>
        /// Slots 1 to 4 each pair a script string with a nullable change date and author.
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
        /// Foreign key to TelnerexCategory; null when the script has no category.
        /// </summary>
        public int? ScriptCategory { get; set; }
        public bool AllCustomerScript { get; set; }
        /// <summary>
        /// The only nullable flag, so it has three states: true, false and null.
        /// </summary>
        public bool? IsTestScript { get; set; }

        /// <summary>
        /// Object reference that goes with the ScriptCategory key above.
        /// </summary>
        public TelnerexCategory ScriptCategoryNavigation { get; set; }
    }
}
