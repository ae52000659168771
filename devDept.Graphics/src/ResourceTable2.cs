/*
 * Maps integer indices to a group id and a label. Index 0 is preset with the home position label,
 * and the supplied entries then extend or overwrite the map. Lookups go by index, by group id or
 * by label.
 */
using System;
using System.Collections.Generic;
using System.Linq;

abstract class ResourceTable2 : INameTable
{
    protected readonly IReadOnlyDictionary<int, (int groupId, string label)> Entries;
    private readonly bool isValid;

    protected ResourceTable2(IReadOnlyList<(int index, int groupId, string label)> switches)
    {
        if (switches is null) { throw new ArgumentNullException(nameof(switches)); }

        // A switch with index 0 replaces the preset entry, and for duplicate indices the last one
        // wins.
        Dictionary<int, (int groupId, string label)> dictionary = new Dictionary<int, (int groupId, string label)> { { 0, (0, Resources.HomePositionButton) } };
        foreach (var swtch in switches) {
            dictionary[swtch.index] = (swtch.groupId, swtch.label);
        }

        Entries = dictionary;
        isValid = true;
    }
    public bool IsValid() => isValid;
    /// <summary>
    /// An unknown index throws KeyNotFoundException.
    /// </summary>
    public virtual string GetNameAt(int axisIndex) => Entries[axisIndex].label;
    /// <summary>
    /// Single throws unless exactly one entry has this group id, and the preset entry counts as
    /// group 0.
    /// </summary>
    public virtual string GetValueAt(int groupId) =>
        (from KeyValuePair<int, (int groupId, string label)> d in Entries
         where d.Value.groupId == groupId select d.Value).Single().label;
    public virtual int GetIndexOf(int axisIndex)
    {
        if (Entries.TryGetValue(axisIndex, out var value))
        {
            return value.groupId;
        }
        return 0;
    }
    public int FindIndex(string groupLabel)
    {
        foreach (var keyValuePair in Entries)
        {
            if (string.Equals(keyValuePair.Value.label, groupLabel, StringComparison.Ordinal))
            {
                return keyValuePair.Key;
            }
        }
        // A miss returns 0, which is also the preset key, so it looks the same as a match on index
        // 0.
        return 0;
    }
}
