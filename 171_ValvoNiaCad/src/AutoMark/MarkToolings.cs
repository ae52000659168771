using System;

namespace ValvoNia.Cad.AutoMark {
    /// <summary>
    /// Flags values are single bits, so toolings can be combined. For example, Drilling | Marking =
    /// 5. None = 0 means no tooling.
    /// </summary>
    [Flags]
    public enum MarkToolings {
        None = 0,
        Drilling = 1,
        Folding = 2,
        Marking = 4,
        Scribing = 8,
        Inline = 16
    }
}
