/*
 * Blueprint holds one drawing's metadata and its links to parent assemblies and child parts, and
 * Diff compares this instance with a second one, appending a line to a caller-supplied
 * StringBuilder for each changed field. BlueprintRef equality depends on Id alone, so the set
 * operations in Diff match relations by Id and ignore Name. Summarize joins reference names for
 * Summary.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace Jalvavel.Processes.Plm.Blueprints
{
    [DebuggerDisplay("{debuggerDisplay}")]
    public class Blueprint
    {
        public int CpyId { get; set; }
        public int ComId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int RevNum { get; set; }
        public System.DateTime? RevDate { get; set; }
        public string RevMark { get; set; }
        public string Author { get; set; }
        public string DocPath { get; set; }
        public int Status { get; set; }
        public bool OnHold { get; set; }
        public byte[] DocSha { get; set; }
        public List<BlueprintRef> Assemblies { get; set; } = new List<BlueprintRef>();
        public List<BlueprintRef> Parts { get; set; } = new List<BlueprintRef>();
        public int Error { get; private set; }

        /// <summary>
        /// Shows the file name only when DocPath is not blank, so a missing path leaves the display
        /// ending in a space.
        /// </summary>
        private string debuggerDisplay => $"{Name} (Rev {RevNum} {RevMark}) { (string.IsNullOrWhiteSpace(DocPath) == false ? System.IO.Path.GetFileName(DocPath) : string.Empty) }";

        /// <summary>
        /// For ComId 7 and Name "X" this gives "7.X".
        /// </summary>
        public string DocUniqueName => $"{ComId}.{Name}";

        /// <summary>
        /// Rebuilt on every read; the author follows the file name when DocPath is set, and each
        /// relation line appears only when its list has entries.
        /// </summary>
        public string Summary => new System.Func<string>(() => { var sb = new System.Text.StringBuilder(); sb.AppendLine($"{Name} - {Description}"); sb.AppendLine($"Rev {RevNum} {RevMark}"); if (string.IsNullOrWhiteSpace(DocPath) == false) sb.AppendLine(System.IO.Path.GetFileName(DocPath) + ($" | {Author}")); else sb.AppendLine($"{Author}"); if (Assemblies?.Count > 0) sb.AppendLine("\tSuper Asm: " + Assemblies.Summarize()); if (Parts?.Count > 0) sb.AppendLine("\tSub Items: " + Parts.Summarize()); return sb.ToString(); })();

        public void Diff(Blueprint bp, StringBuilder eventMessageBuilder)
        {
            // This instance is the left side and bp the right, so RevNum 2 against 3 writes "2 ->
            // 3".
            if (RevNum != bp.RevNum) eventMessageBuilder.AppendLine($"{RevNum} -> {bp.RevNum}");
            // Only the calendar date is compared, so a time-of-day change is not reported, and
            // nothing is written when bp has no date.
            if (bp.RevDate != null && (RevDate == null || RevDate == null || RevDate.Value.Date != bp.RevDate.Value.Date))
            {
                if (RevDate != null) eventMessageBuilder.AppendLine(
                    $"{RevDate.Value.Date}\r\n" +
                    $" -> { bp.RevDate.Value.Date}");
                else eventMessageBuilder.AppendLine($"{ bp.RevDate.Value.Date}");
            }
            // A null RevMark on bp counts as empty text here.
            if (RevMark != (bp.RevMark ?? "")) eventMessageBuilder.AppendLine($"{RevMark} -> {bp.RevMark}");
            if (Author != bp.Author) eventMessageBuilder.AppendLine($"{Author} -> {bp.Author}");
            if (Description != bp.Description) eventMessageBuilder.AppendLine($"{Description} -> {bp.Description}");
            if (OnHold != bp.OnHold) eventMessageBuilder.AppendLine($"{OnHold} -> {bp.OnHold}");
            // Hashes are compared byte by byte, and a change is reported only when bp carries a
            // hash.
            if (bp.DocSha != null && (DocSha == null || !DocSha.SequenceEqual(bp.DocSha))) eventMessageBuilder.AppendLine("DocSha changed");
            // Except uses Id equality and drops duplicates; with this {1,2} and bp {2,3}, 3 is
            // added and 1 removed.
            var toAdd_Assy = (bp.Assemblies?.Count > 0) ? bp.Assemblies.Except(Assemblies)?.ToList() : null;
            var toRem_Assy = (Assemblies?.Count > 0) ? Assemblies.Except(bp.Assemblies)?.ToList() : null;
            var toAdd_Parts = (bp.Parts?.Count > 0) ? bp.Parts.Except(Parts)?.ToList() : null;
            var toRem_Parts = (Parts?.Count > 0) ? Parts?.Except(bp.Parts)?.ToList() : null;
            // Assembly and part changes share the same wording, so the message does not say which
            // list changed.
            if (toAdd_Assy?.Count > 0) foreach (var a in toAdd_Assy) eventMessageBuilder.AppendLine($"\t* Relation ADDED: {a.Name}");
            if (toRem_Assy?.Count > 0) foreach (var a in toRem_Assy) eventMessageBuilder.AppendLine($"\t* Relation REMOVED: {a.Name}");
            if (toAdd_Parts?.Count > 0) foreach (var a in toAdd_Parts) eventMessageBuilder.AppendLine($"\t* Relation ADDED: {a.Name}");
            if (toRem_Parts?.Count > 0) foreach (var a in toRem_Parts) eventMessageBuilder.AppendLine($"\t* Relation REMOVED: {a.Name}");
        }
    }

    [DebuggerDisplay("{Id}, {Name}")]
    public class BlueprintRef : System.IEquatable<BlueprintRef>
    {
        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Returning Id keeps hashing consistent with Equals, which the hashed set inside Except
        /// relies on.
        /// </summary>
        public override int GetHashCode() => Id;
        public bool Equals(BlueprintRef other) => !(other is null) && Id == other.Id;
        public override bool Equals(object obj) { if (obj is BlueprintRef a == false) return false; return this.Equals(a); }
        /// <summary>
        /// ReferenceEquals covers two nulls; a null left side with a non-null right yields false.
        /// </summary>
        public static bool operator ==(BlueprintRef a, BlueprintRef b) => ReferenceEquals(a, b) || (!(a is null) && a.Equals(b));
        public static bool operator !=(BlueprintRef a, BlueprintRef b) => !(a == b);
    }

    public static class Extentions
    {
        public static string Summarize(this List<BlueprintRef> bprList)
        {
            var del = string.Empty;
            var result = string.Empty;
            // The separator is empty before the first name, so A and B give "A | B" and an empty
            // list gives an empty string.
            foreach (var bpr in bprList) { result += del + bpr.Name; del = " | "; }
            return result;
        }
    }
}
