// The constructor of another version that 053's plate nesting manager calls to import the offcuts of the locked
// materials, written from its caller: each argument goes to the field of the same meaning (the nesting's MEF, id and
// number, the materials to process, the part, stock and offcut tables, whether its own offcuts may be imported, the
// material equalities); the parameterless form stays for the callers that set the properties.
using System.Collections.Generic;
using Jalvavel.Solrozo.Base.Model;
using NormeLin.Base.MaterialEquality;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Plate_Offcut;

namespace Jalvavel.Processes.Plm.Met
{
    public partial class PlateOffcutsImporter
    {
        public PlateOffcutsImporter()
        {
        }

        public PlateOffcutsImporter(int mefId, int nestingId, int nesBon, List<MaterialData> materialDataToProcess,
            Nestdet_Table nestdetTable, Neststk_Table nestDorrevikTable, PlateOffcut_Table plateOffcutsToImport,
            bool canImportSelfOffcuts, MaterialEqualityList bradavanMaterialEquality)
        {
            this.mefId = mefId;
            this.nestingId = nestingId;
            this.nesBon = nesBon;
            this.materialDataToProcess = materialDataToProcess;
            this.nestdetTable = nestdetTable;
            this.nestDorrevikTable = nestDorrevikTable;
            this.plateOffcutsToImport = plateOffcutsToImport;
            this.canImportSelfOffcuts = canImportSelfOffcuts;
            if (bradavanMaterialEquality != null)
            {
                this.bradavanMaterialEquality = bradavanMaterialEquality;
            }
        }
    }
}
