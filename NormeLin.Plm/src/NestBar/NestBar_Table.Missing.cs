// NestBar_Table: the column names of another version's nesting lines that 053's nesting-fix dialog (FormFixNestingManager) reads;
// written from its callers. 030's GetRelevantNestings gives PAK_ID, PAK_PAKID and REFBAR_ID only, none of these columns, so each read throws.
using System;

namespace NormeLin.Plm.NestBar
{
    public partial class NestBar_Table
    {
        public static string QtyPieceFeedbackPropName => throw new NotImplementedException("NestBar_Table.QtyPieceFeedbackPropName: a column no query of this tree gives");
        public static string IdQty => throw new NotImplementedException("NestBar_Table.IdQty: a column no query of this tree gives");
        public static string IdUnitPiece => throw new NotImplementedException("NestBar_Table.IdUnitPiece: a column no query of this tree gives");
    }
}
