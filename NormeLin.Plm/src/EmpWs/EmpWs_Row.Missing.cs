namespace NormeLin.Plm.EmpWs
{
    /// <summary>
    /// Another version's tool column of an employee's workstation right, which 145's shipping repository matches a
    /// workstation on; this version's table holds no such column: DBNull where the row has none.
    /// </summary>
    public partial class EmpWs_Row
    {
        public object TOO_ID { get { return ContainProperty(nameof(TOO_ID)) ? this[nameof(TOO_ID)] : System.DBNull.Value; } }
    }
}
