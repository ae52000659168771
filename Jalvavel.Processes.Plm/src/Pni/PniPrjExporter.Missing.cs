// The column names of the project-parts table that the project export reads row by row (SerializeProject): written from
// that caller. No part holds them: 137's Project_Factory.GetProjectParts (another version) answers other columns
// (PARTNUMBER, MATCC, ...), and nothing shows which of them, if any, these names stand for. Their names did not come.
using System;

namespace Jalvavel.Processes.Plm.Pni
{
    public partial class PniPrjExporter
    {
        private static string ColAccountManager => throw NotCome(nameof(ColAccountManager));
        private static string ColAsmComment1 => throw NotCome(nameof(ColAsmComment1));
        private static string ColAsmComment2 => throw NotCome(nameof(ColAsmComment2));
        private static string ColAsmComment3 => throw NotCome(nameof(ColAsmComment3));
        private static string ColAsmDescription => throw NotCome(nameof(ColAsmDescription));
        private static string ColAssembly => throw NotCome(nameof(ColAssembly));
        private static string ColAssemblyGuid => throw NotCome(nameof(ColAssemblyGuid));
        private static string ColAssemblyId => throw NotCome(nameof(ColAssemblyId));
        private static string ColAssemblyPartGuid => throw NotCome(nameof(ColAssemblyPartGuid));
        private static string ColAssemblyQuantity => throw NotCome(nameof(ColAssemblyQuantity));
        private static string ColCategory => throw NotCome(nameof(ColCategory));
        private static string ColComment1 => throw NotCome(nameof(ColComment1));
        private static string ColComment2 => throw NotCome(nameof(ColComment2));
        private static string ColComment3 => throw NotCome(nameof(ColComment3));
        private static string ColComment4 => throw NotCome(nameof(ColComment4));
        private static string ColComment5 => throw NotCome(nameof(ColComment5));
        private static string ColCustomer => throw NotCome(nameof(ColCustomer));
        private static string ColDrawing => throw NotCome(nameof(ColDrawing));
        private static string ColDrawingId => throw NotCome(nameof(ColDrawingId));
        private static string ColFinalDate => throw NotCome(nameof(ColFinalDate));
        private static string ColGestionGuid => throw NotCome(nameof(ColGestionGuid));
        private static string ColGrade => throw NotCome(nameof(ColGrade));
        private static string ColHighestPrt => throw NotCome(nameof(ColHighestPrt));
        private static string ColJobName => throw NotCome(nameof(ColJobName));
        private static string ColLength => throw NotCome(nameof(ColLength));
        private static string ColManager => throw NotCome(nameof(ColManager));
        private static string ColPainting => throw NotCome(nameof(ColPainting));
        private static string ColPart => throw NotCome(nameof(ColPart));
        private static string ColPartId => throw NotCome(nameof(ColPartId));
        private static string ColPartType => throw NotCome(nameof(ColPartType));
        private static string ColPartUnitUOM => throw NotCome(nameof(ColPartUnitUOM));
        private static string ColPhaseName => throw NotCome(nameof(ColPhaseName));
        private static string ColPrjComment1 => throw NotCome(nameof(ColPrjComment1));
        private static string ColPrjComment3 => throw NotCome(nameof(ColPrjComment3));
        private static string ColPrjComment4 => throw NotCome(nameof(ColPrjComment4));
        private static string ColPrjComment5 => throw NotCome(nameof(ColPrjComment5));
        private static string ColPrjObject => throw NotCome(nameof(ColPrjObject));
        private static string ColProfile => throw NotCome(nameof(ColProfile));
        private static string ColProfileCategory => throw NotCome(nameof(ColProfileCategory));
        private static string ColProfileGroup => throw NotCome(nameof(ColProfileGroup));
        private static string ColProject => throw NotCome(nameof(ColProject));
        private static string ColProjectId => throw NotCome(nameof(ColProjectId));
        private static string ColQuantity => throw NotCome(nameof(ColQuantity));
        private static string ColRef => throw NotCome(nameof(ColRef));
        private static string ColTreatment => throw NotCome(nameof(ColTreatment));
        private static string ColTypology => throw NotCome(nameof(ColTypology));
        private static string ColWidth => throw NotCome(nameof(ColWidth));

        private static NotSupportedException NotCome(string name)
        {
            return new NotSupportedException("The project parts table's column " + name + ": its name did not come with the commit");
        }
    }
}
