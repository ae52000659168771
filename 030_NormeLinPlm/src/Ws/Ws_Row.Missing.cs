namespace NormeLin.Plm.Ws
{
    /// <summary>
    /// Another version's tool column of a workstation, which 145's shipping repository matches an employee's
    /// workstation right on; this version's table holds no such column: DBNull where the row has none.
    /// </summary>
    public partial class Ws_Row
    {
        public object TOO_ID { get { return ContainProperty(nameof(TOO_ID)) ? this[nameof(TOO_ID)] : System.DBNull.Value; } }
    }
}
