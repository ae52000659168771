// The 4.0.3 tube manager's name tables and nesting-tube reader that no part holds, written from their callers in the pieces.
using System;
using System.Collections.Generic;
using Actcut.TubeNestingManager;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    /// <summary>
    /// The engine's record and field names the tube manager's pieces read. Where the 4.0.2 tube manager (135) reads or writes
    /// the same record at the same place, its name is taken (several are this class's own constants); the others are chosen.
    /// Message texts are empty.
    /// </summary>
    public partial class SolrozoCamTubeManager
    {
        // The tables whose custom fields CheckCustomFields creates (135: the reference tube, then the tube to produce).
        const string TRADUCTION_STOCK_FIELDS_FILENAME = EntityReferenceTube;
        const string TRADUCTION_NESTING_TUBE_FIELDS_FILENAME = EntityToProduceReferenceTube;

        // The tube to produce's field holding its reference tube (as the stand-in's to-produce record and 178 name it).
        const string TUBE_CUTTING_INFO_DEF_FIELD = Reference;

        // The three nesting tables a nesting is read from (135's, which this class names too).
        const string solrozo_nstfile_tube = EntitySequencedNestingTable;
        const string solrozo_nstfile_tube_closed = EntityClosedNestingTable;
        const string solrozo_nstfile_tube_cut = EntityToCutNestingTable;
        const string solrozo_fieldname_projectref = NameDefaultValue;

        // The part fields written on a reference tube (135's).
        const string solrozo_fieldname_profilrsc = Reference;
        const string solrozo_fieldname_partid = "_NESTDET_ID";

        // The bar records of a batch and their stock (135's record names; the bar's code, material, length and profile fields
        // chosen).
        const string solrozo_kernelname_tubebarorder = "_BATCH_BAR_TUBE";
        const string solrozo_fieldname_tubeid = "_BAR_CODE";
        const string solrozo_fieldname_materialref = "_MATERIAL";
        const string solrozo_fieldname_sectionref = "_SECTION";
        const string solrozo_fieldname_nstlength = "_BAR_LENGTH";
        const string solrozo_fieldname_nstref = NameDefaultValue;
        const string solrozo_fieldname_profile_id = "_PROFILE_ID";
        const string solrozo_kernelname_profilerscofject = "_STOCK";
        const string solrozo_fieldname_orderid = "_BATCH_BAR_TUBE";
        const string solrozo_fieldname_quantity = "_QUANTITY";
        const string solrozo_fieldname_usedquantity = "_USED_QUANTITY";
        const string solrozo_fieldname_stockid = NameDefaultValue;

        /// <summary>The records a reference tube is read from.</summary>
        static class Defines
        {
            // 135 finds a part's reference tube and reads a tube to produce at the same places.
            internal const string ENTITY_TUBE3DINFO_NAME = EntityReferenceTube;
            internal const string ENTITY_BDCM_TUBECUTTINGSETUP_NAME = EntityToProduceReferenceTube;
            // The reference tube's cut cell (chosen).
            internal const string TGERBTUBEREFERENCE_FIELD_TUBEPIECE_EXTID = "_CUT_CELL";
        }

        /// <summary>The nesting table a tube nesting is found in by its name (this class's to-cut table and name field).</summary>
        static class Constants
        {
            internal const string CUTTING_TUBE_NESTING_TABLE = EntityToCutNestingTable;
            internal const string NAMING_TUBE = NameDefaultValue;
        }

        /// <summary>The separator of the nesting read's messages (a message text: empty).</summary>
        static class ELCParametersConstants
        {
            internal const string C_STRING_CST = "";
        }

        /// <summary>The line break between the parts of the nesting delete's messages.</summary>
        static class StringOutilsManager
        {
            internal static readonly string CarriageReturn = Environment.NewLine;
        }

        /// <summary>The records a nesting delete cleans up (135's bars, tubes to produce and reference tubes); log texts empty.</summary>
        static class StaticValues
        {
            internal const string TubeEntityType = "_BATCH_BAR_TUBE";
            internal const string IsPickedFromPivff = "_USED_QUANTITY";
            internal const string PolyFace = EntityToProduceReferenceTube;
            internal const string ReferenceTubeEntityType = EntityReferenceTube;
            internal const string WrapperName = "";
            internal const string UnableToSaveRefTube = "";
        }

        /// <summary>
        /// The cut files and drawings of a nesting tube (135's records and fields at the same place: the nesting's cut files,
        /// their name, file and folder, a shared folder's prefix).
        /// </summary>
        static class SolrozoCamString
        {
            internal const string NestingTube_ProfileNo = Reference;
            internal const string NestingTube_Name = NameDefaultValue;
            internal const string NestingTube_MaterialKey = NameDefaultValue;
            internal const string NestingTube_MaterialModelFile = NameDefaultValue;
            internal const string Material_Entity = "_CN_FILE";
            internal const string Material_NestingTube = "_NESTING_TUBE";
            internal const string Material_Model = "_FILE";
            internal const string Material_DrawingPath = "_DIRECTORY";
            internal const string Material_DrawingPathPrefix = "\\\\";
            internal const string MaterialModel_Separator = "_";
            internal const string MaterialModel_FileExtension = ".nc";
        }

        /// <summary>
        /// Reads the nesting tubes of a nesting (its name) into the engine: from the sequenced, to-cut and closed tables, as
        /// <see cref="GetNestSetTubesList"/> reads them and 135 does at the same places. The caller's name is not used.
        /// </summary>
        private bool TryReadNestingTubeOnCad(ref INestingTubeEngine nestingTubeEngine, string caller, string nestingName)
        {
            CreateNestingTubeEngine(ref nestingTubeEngine, solrozo_nstfile_tube, nestingName);
            CreateNestingTubeEngine(ref nestingTubeEngine, solrozo_nstfile_tube_closed, nestingName);
            CreateNestingTubeEngine(ref nestingTubeEngine, solrozo_nstfile_tube_cut, nestingName);
            return nestingTubeEngine != null;
        }
    }
}
