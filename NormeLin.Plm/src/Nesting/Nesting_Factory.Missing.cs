namespace NormeLin.Plm.Nesting
{
    /// <summary>
    /// The nesting table's name, which 082's ReplaceMaterialProcess switches a material in (another version's constant):
    /// the name Nesting_Table gives its table.
    /// </summary>
    public static partial class Nesting_Factory
    {
        public const string TABLE_NAME = "NESTING";
    }
}
