using System;
using NormeLin.Plm.Part;

namespace NormeLin.Plm.PartView
{
    /// <summary>
    /// Treatment, painting and material names of the part behind the row, which AutoMarkPartStat (another version's piece) reads
    /// from a part-view row; read as PCE_CMT2 and the other part columns are: no value on a non-part row, else the part row's column.
    /// </summary>
    public partial class PartView_Row
    {
        public object TRT_NOM => amv ? DBNull.Value : this._partRow != null ? _partRow.TRT_NOM : null;
        public object PNT_NOM => amv ? DBNull.Value : this._partRow != null ? _partRow[Part_Table.PNT_NOM] : null;
        public object MAT_NAM => amv ? DBNull.Value : this._partRow != null ? _partRow.MAT_NAM : null;
    }
}
