/// <summary>
/// The explicit values 0 to 3 fix each slot export mode's number.
/// </summary>
public enum SlotExportType {
    Normal = 0,
    Extremities = 1,
    Slot = 2,
    Chamber = 3
}
