using System;
using System.Collections.Generic;
using Jalvavel.Solrozo.Base.Model;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    /// <summary>
    /// The engine's record and field names the 4.1.0 nesting manager reads by table (its offcut, stock and document lookups read
    /// them through using static); no part holds them. Each value is the name with a leading underscore, as the engine's other
    /// names are spelled (chosen), unless a comment says otherwise.
    /// </summary>
    internal static class SolrozoCamFields
    {
        internal static class AlmacamParameter
        {
            internal static class NestingField { internal const string MachineGuid = "_MACHINE_GUID"; }
        }

        internal static class AlmacamReference
        {
            internal const string SolrozoCamNestingAllRefTable = "_NESTING";
            internal const string SolrozoCamNestingAgiRefTable = "_NESTING_AGI_REF";
            internal const string SolrozoCamNestingDocumentTable = "_NESTING_DOCUMENT";
            internal const string NageiPreview = "_NAGEI_PREVIEW";
            internal const string NageiProgramName = "_NAGEI_PROGRAM_NAME";
            internal const string ImdnDocumentId = "_IMDN_DOCUMENT_ID";
            internal const string DocumentList_FK = "_DOCUMENT_LIST_FK";
            internal const string ILocalPath = "_ILOCAL_PATH";
            internal const string ISharedPath = "_ISHARED_PATH";
            internal const string ISummaryValue = "_ISUMMARY_VALUE";
        }

        internal static class DesignSheet
        {
            internal const string DesignComplexState = "_DESIGN_COMPLEX_STATE";
            internal const string DesignSheetGUID = "_DESIGN_SHEET_GUID";
            internal const string DesignValueFk = "_DESIGN_VALUE_FK";
        }

        internal static class GeneratedOffcut
        {
            internal const string OffcutDpr = "_OFFCUT_DPR";
            internal const string OffcutDprStr = "_OFFCUT_DPR_STR";
            internal const string OffcutMaterialGuid = "_OFFCUT_MATERIAL_GUID";
            internal const string TubeVS = "_VS";
            /// <summary>An offcut's drawing and preview file extensions (as 4.1.1's offcut export spells them).</summary>
            internal static class DefaultValues { internal const string DprExtension = ".dpr"; internal const string PreviewExtension = ".png"; }
        }

        internal static class Parts
        {
            /// <summary>The mark a tube part's name carries (chosen).</summary>
            internal static class DeparameterPart { internal const string IsTube = "_IS_TUBE"; }
        }

        internal static class Stockmaster
        {
            internal const string StockmasterGuid = "_STOCKMASTER_GUID";
            internal const string StockmasterJobGuid = "_STOCKMASTER_JOB_GUID";
            internal const string StockmasterMasterGuid = "_STOCKMASTER_MASTER_GUID";
            internal const string StockmasterSheetDesign = "_STOCKMASTER_SHEET_DESIGN";
            /// <summary>The stock id line of an offcut's drawing: the key, then the master and job ids (chosen form).</summary>
            internal const string StockUidFormat = "{0}={1}_{2}";
        }

    }

    public partial class SolrozoCamNestingManager
    {
        /// <summary>The records of one engine table (a nesting stage, a workshop table, a support type) that belong to the AGI file,
        /// by the AGI name AddNesting writes on them; a plain lookup.</summary>
        private IEntityList GetNestingEntities(string entityType, string agiName)
        {
            IEntityList list = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(entityType, SolrozoCamConstants.NESTING_AGI_NAME, ConditionOperator.Equal, agiName);
            list.Fill(false);
            return list;
        }

        /// <summary>The main part's name that a nesting's name holds (the restore skips the nestings of the main part the
        /// file name names). Nothing shows how the name holds it: it throws.</summary>
        private string GetValueOfMainPartName(string nestingName)
        {
            throw new NotSupportedException("GetValueOfMainPartName: the layout of a nesting's name did not come with the commit");
        }

        /// <summary>
        /// The positions of a nesting copied for one more sheet of its multiplicity: a part set's position is split over the
        /// part set's results by their remaining quantities (which it uses up). No 4.1.0 piece holds it; this is the routine
        /// as 4.1.1's nesting manager holds it, unchanged.
        /// </summary>
        protected List<PnPosition> CopyPositions(List<PnPosition> positionsSrc, List<PnNestResult> partSetList)
        {
            var postionsDst = new List<PnPosition>();
            foreach (var pnPositionSrc in positionsSrc)
            {
                string partSetKey = null;
                var partKey = pnPositionSrc.PartKey;

                if (pnPositionSrc.PartSetKey != null)
                {
                    partSetKey = partKey;
                    int qtyl = pnPositionSrc.FlamesNb;
                    // Starting one above qtyl makes the first pass always run.
                    int previousQty = qtyl + 1;
                    // Repeats passes while quantity remains and the last pass placed some of it. A
                    // pass that places nothing, because every entry has Qty 0, ends the loop and
                    // the rest of FlamesNb gets no position.
                    while (qtyl > 0 && previousQty > qtyl)
                    {
                        previousQty = qtyl;
                        foreach (var t in partSetList)
                        {
                            int qtyc = t.Qty;
                            if (qtyc > 0)
                            {
                                // Takes the smaller of the entry's remaining Qty and the quantity
                                // still to place. For example, FlamesNb 5 over entries with Qty 3
                                // and 4 gives positions of 3 and 2, and the second entry keeps 1.
                                int qtyi = qtyc >= qtyl ? qtyl : qtyc;
                                t.Qty -= qtyi;
                                // Every split position keeps the geometry of the source position;
                                // only PartKey and FlamesNb differ.
                                var pnPosition = new PnPosition
                                {
                                    PartKey = t.PartKey.ToString(),
                                    PartSetKey = partSetKey,
                                    Angle = pnPositionSrc.Angle,
                                    BoxDimX = pnPositionSrc.BoxDimX,
                                    BoxDimY = pnPositionSrc.BoxDimY,
                                    BoxX = pnPositionSrc.BoxX,
                                    BoxY = pnPositionSrc.BoxY,
                                    FlamesGap = pnPositionSrc.FlamesGap,
                                    FlamesNb = qtyi,
                                    IsNormal = pnPositionSrc.IsNormal,
                                    Key = pnPositionSrc.Key,
                                    PivotX = pnPositionSrc.PivotX,
                                    PivotY = pnPositionSrc.PivotY,
                                    PosX = pnPositionSrc.PosX,
                                    PosY = pnPositionSrc.PosY,
                                    SymX = pnPositionSrc.SymX,
                                    SymY = pnPositionSrc.SymY
                                };
                                postionsDst.Add(pnPosition);
                                qtyl -= qtyi;
                            }
                            // Stops at the first entry that finishes the quantity, so later
                            // entries keep their Qty.
                            if (qtyl == 0)
                            {
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Positions outside a part set are copied one to one and keep a null
                    // PartSetKey.
                    var pnPosition = new PnPosition
                    {
                        PartKey = partKey,
                        PartSetKey = partSetKey,
                        Angle = pnPositionSrc.Angle,
                        BoxDimX = pnPositionSrc.BoxDimX,
                        BoxDimY = pnPositionSrc.BoxDimY,
                        BoxX = pnPositionSrc.BoxX,
                        BoxY = pnPositionSrc.BoxY,
                        FlamesGap = pnPositionSrc.FlamesGap,
                        FlamesNb = pnPositionSrc.FlamesNb,
                        IsNormal = pnPositionSrc.IsNormal,
                        Key = pnPositionSrc.Key,
                        PivotX = pnPositionSrc.PivotX,
                        PivotY = pnPositionSrc.PivotY,
                        PosX = pnPositionSrc.PosX,
                        PosY = pnPositionSrc.PosY,
                        SymX = pnPositionSrc.SymX,
                        SymY = pnPositionSrc.SymY,
                    };
                    postionsDst.Add(pnPosition);
                }
            }
            return postionsDst;
        }

        /// <summary>The character that stands for a tube mark in an offcut's name (a double quote, chosen by its name).</summary>
        internal static class StringHelper
        {
            internal const char QuotedDoubleCharacter = '"';
        }

        /// <summary>The format (stock plate) record's name: the engine's format record (as SolrozoCamConsts.depr_entity_Format).</summary>
        internal static class FmFormatData
        {
            internal const string FmFormatDataEntityName = SolrozoCamConsts.depr_entity_Format;
        }

        /// <summary>The part's message texts: its resources did not come with the commit, so each throws (no text is written).</summary>
        internal static class Resources
        {
            internal static string ErrorGenerateNestingWorkshopPdf => throw new NotSupportedException("Resources.ErrorGenerateNestingWorkshopPdf: the part's resources did not come with the commit");
            internal static string ErrorGenerateNestingWorkshopPdfFileError => throw new NotSupportedException("Resources.ErrorGenerateNestingWorkshopPdfFileError: the part's resources did not come with the commit");
            internal static string ErrorSendToWorkshop => throw new NotSupportedException("Resources.ErrorSendToWorkshop: the part's resources did not come with the commit");
        }

        /// <summary>The 4.1.0 engine's nesting names the pieces read as SolrozoCamConstants.* (records, fields, machine types,
        /// workshop tables, the shared documents' root); no part holds them and this table is the pieces' own (chosen: the name
        /// with a leading underscore, unless a comment says otherwise).</summary>
        internal static class SolrozoCamConstants
        {
            internal const string ECLASS_NESTING = "_NESTING";
            internal const string ECLASS_SPECIFICATION = "_SPECIFICATION";
            internal const string FIELD_VERSION = "_VERSION";
            internal const string NESTING_NAME = "_NAME";
            internal const string NESTING_REF_NAME = "_REF_NAME";
            internal const string NESTING_AGI_NAME = "_AGI_NAME";
            internal const string AGI_REF = "_AGI_REF";
            internal const string BAR_IDT = "_BAR_IDT";
            internal const string MATERIALFACTORS = "_MATERIALFACTORS";
            /// <summary>The extension of a nesting's program file, beside which its material factors are written (chosen).</summary>
            internal const string NC_EXTENSION = ".nc";
            internal const string ACTCUT_MACHINE_ROSA = "_ACTCUT_MACHINE_ROSA";
            internal const string WORLDSUR_ROSA_R600E = "_WORLDSUR_ROSA_R600E";
            internal const string AUTOCUT_ROSA = "_AUTOCUT_ROSA";
            internal const string CnEntityCnWorkshopTable = "_CN_WORKSHOP";
            internal const string CnEntityCnWorkshopSequencedTable = "_CN_WORKSHOP_SEQUENCED";
            internal const string CnEntityCnWorkshopBackupTable = "_CN_WORKSHOP_BACKUP";
            internal const string CnEntityCnWorkshopSequencedBackupTable = "_CN_WORKSHOP_SEQUENCED_BACKUP";
            /// <summary>The root a document's shared path must lie under to be copied: a network share (chosen).</summary>
            internal const string NsharedRoot = @"\\";
        }

        /// <summary>The engine's nesting record and its fields (chosen, as the other tables).</summary>
        internal static class Consts
        {
            internal const string NESTING_ENTITY = "_NESTING";
            internal const string NESTING_NEST_FIELD_BUNDLE = "_BUNDLE";
            internal const string NESTING_NEST_FIELD_GUID = "_GUID";
            internal const string NESTING_NEST_FIELD_MODIFIED = "_MODIFIED";
            internal const string NESTING_NEST_FIELD_NAME = "_NAME";
            internal const string NESTING_NEST_FIELD_NCPATH = "_NC_PATH";
            internal const string NESTING_NEST_FIELD_NC_NAME = "_NC_NAME";
            internal const string NESTING_NEST_FIELD_NXYZ_NAME = "_NXYZ_NAME";
            internal const string NESTING_NEST_FIELD_OFFCUTFILE_NAME = "_OFFCUT_FILE_NAME";
            internal const string NESTING_NEST_FIELD_PATH = "_PATH";
            internal const string NESTING_NEST_FIELD_PIECE_ID = "_PIECE_ID";
            internal const string NESTING_NEST_FIELD_TAB_NAME = "_TAB_NAME";
            internal const string NESTING_NEST_GEOMETRY_FILE_NAME = "_GEOMETRY_FILE_NAME";
        }

        /// <summary>The engine's nesting support types, the format record and the offcut file names the restore deletes (chosen;
        /// an offcut's drawing is a .dpr file, as 4.1.1's offcut export writes it).</summary>
        internal static class SolrozoCamConsts
        {
            internal const string depr_entity_DefaultSupportTypeLaser = "_LASER_NESTING";
            internal const string depr_entity_SupportType2 = "_PLASMA_NESTING";
            internal const string depr_entity_SupportType3 = "_OXYCUT_NESTING";
            internal const string depr_entity_SupportType4 = "_PUNCH_NESTING";
            internal const string depr_entity_ToCutNestingSupportType = "_TO_CUT_NESTING";
            internal const string depr_entity_SequencedNestingSupportType = "_SEQUENCED_NESTING";
            internal const string depr_entity_Format = "_FORMAT";
            internal const string depr_format_UsageField = "_USAGE";
            internal const string cstr_nesting_OffcutNameToRemove = "_Offcut";
            internal const string cstr_offcut_FileSearchPattern = "*.dpr";
        }

        /// <summary>The record lists the document edition reads and the separator of a list of names (chosen).</summary>
        internal static class DocEditionConstant
        {
            internal const string agiEntityList = "_AGI";
            internal const string mtaEntityList = "_MTA";
            internal const string nestingEntityList = "_NESTING";
            internal const string entityListSeparator = ";";
        }

        /// <summary>The schema's common field names (the guid and name as the engine's stand-in keys them).</summary>
        internal static class SchemaConstant
        {
            internal const string FieldGUID = Actcut.ActcutModelManager.ComponentCommon._FLD_GUID;
            internal const string FieldID = "ID";
            internal const string FieldMATERIAL = "_MATERIAL";
            internal const string FieldNAME = "_NAME";
        }

        /// <summary>The nesting's pdf field and the pdf extension.</summary>
        internal static class InterfaceDefines
        {
            internal static class ConstantSystem { internal const string MET_PDF_EXTENSION = ".pdf"; }
            internal static class ConstantNesting { internal const string NestingPathPdf = "_PDF_PATH"; }
        }

        /// <summary>The format (stock plate) record's fields the nesting manager writes (chosen; ID is the record's id).</summary>
        internal static class Fields
        {
            internal const string ID = "ID";
            internal const string Codename = "_CODENAME";
            internal const string CustomComment = "_CUSTOM_COMMENT";
            internal const string CustomLotCode = "_CUSTOM_LOT_CODE";
            internal const string CustomProfileGrade = "_CUSTOM_PROFILE_GRADE";
            internal const string CustomRemnantNumber = "_CUSTOM_REMNANT_NUMBER";
            internal const string CustomStockMatCode = "_CUSTOM_STOCK_MAT_CODE";
            internal const string MachineStockMatCode = "_MACHINE_STOCK_MAT_CODE";
            internal const string Multiplicity = "_MULTIPLICITY";
            internal const string PlateMatCode = "_PLATE_MAT_CODE";
            internal const string Reference = "_REFERENCE";
            internal const string SI_MMI_OffcutProgram = "_OFFCUT_PROGRAM";
        }
    }
}
