namespace NormeLin.Plm.Plate_Offcut
{
    /// <summary>
    /// Kinds of plate offcut kept in PLO_TYPE (written from PlateOffcut_Row, its caller): a new row starts
    /// as None; a Recalculate row is read only and reports no error. Values chosen, None the zero default.
    /// </summary>
    public static class PlateOffcut_Type
    {
        public enum PlateOffcutType
        {
            None = 0,
            Recalculate = 1,
        }
    }
}
