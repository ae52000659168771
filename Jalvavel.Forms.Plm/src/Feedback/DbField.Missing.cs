// DbField: the column names of another version's data layout that the mismatch screen's lookup box
// (FormFixMissmatchManager.SetMultiBoxText) reads; in no part, written from its callers. No table of this tree gives them,
// so each read throws.
using System;

namespace Jalvavel.Forms.Plm.Feedback
{
    internal static class DbField
    {
        internal static string KProjectName => throw new NotImplementedException("DbField.KProjectName: a column of another version's data layout, in no part");
        internal static string KProjectId => throw new NotImplementedException("DbField.KProjectId: a column of another version's data layout, in no part");
        internal static string KDrawingFileName => throw new NotImplementedException("DbField.KDrawingFileName: a column of another version's data layout, in no part");
        internal static string KDrawingKey => throw new NotImplementedException("DbField.KDrawingKey: a column of another version's data layout, in no part");
        internal static string KAssyPath => throw new NotImplementedException("DbField.KAssyPath: a column of another version's data layout, in no part");
        internal static string KAssyLnkDdDrawingFileKey => throw new NotImplementedException("DbField.KAssyLnkDdDrawingFileKey: a column of another version's data layout, in no part");
        internal static string KtreatmentLabel => throw new NotImplementedException("DbField.KtreatmentLabel: a column of another version's data layout, in no part");
        internal static string KtreatmentKey => throw new NotImplementedException("DbField.KtreatmentKey: a column of another version's data layout, in no part");
        internal static string KDdPartCode => throw new NotImplementedException("DbField.KDdPartCode: a column of another version's data layout, in no part");
        internal static string KDdPartKey => throw new NotImplementedException("DbField.KDdPartKey: a column of another version's data layout, in no part");
        internal static string KProfileLabel => throw new NotImplementedException("DbField.KProfileLabel: a column of another version's data layout, in no part");
        internal static string KProfileKey => throw new NotImplementedException("DbField.KProfileKey: a column of another version's data layout, in no part");
        internal static string KStockDescription => throw new NotImplementedException("DbField.KStockDescription: a column of another version's data layout, in no part");
        internal static string KStockKey => throw new NotImplementedException("DbField.KStockKey: a column of another version's data layout, in no part");
        internal static string KMaterialLabel => throw new NotImplementedException("DbField.KMaterialLabel: a column of another version's data layout, in no part");
        internal static string KMaterialKey => throw new NotImplementedException("DbField.KMaterialKey: a column of another version's data layout, in no part");
        internal static string KFedEmployeeFirstName => throw new NotImplementedException("DbField.KFedEmployeeFirstName: a column of another version's data layout, in no part");
        internal static string KFedEmployeeKey => throw new NotImplementedException("DbField.KFedEmployeeKey: a column of another version's data layout, in no part");
    }
}
