namespace NormeLin.Plm.Plate_Offcut
{
    /// <summary>
    /// The plate offcut table's name, which 082's ReplaceMaterialProcess switches a material in (another version's
    /// constant): the name this factory's own commands give the table.
    /// </summary>
    public static partial class PlateOffcut_Factory
    {
        public const string TABLE_NAME = "PLATE_OFFCUT";
    }
}
