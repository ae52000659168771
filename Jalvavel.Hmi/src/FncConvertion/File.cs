/*
 * Converts a parsed FNC job into HMI object lists: each part becomes a PieceObject holding a tree
 * of operations, each bar becomes a ProgramObject that references the matching pieces, and the
 * job's materials and profiles become their HMI counterparts. FncFile2HmiJson converts every part
 * first and keeps flags that span parts (profile presence, bevel cuts, cut tool type, version
 * suffix). It then walks the bars, using those flags and the piece list to fill programs, optional
 * stock records and optional production rows. ToHmiPiece groups a part's blocks into group nodes
 * under a MAIN node, hands each block type to its converter, and builds an SVG preview when none
 * is supplied. Values in a non-millimetre unit are multiplied by 25.4.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Fnc;
using Jalvavel.Fnc.Entity;
using Jalvavel.Hmi.Models;
using ValvoNia.Base.Extensions;
using ValvoNia.Base;
using System.Linq;
using Jalvavel.Hmi.Models.Preview;
using Jalvavel.Fnc.Enums;
using Jalvavel.Fnc.PartBlock;
using Jalvavel.Hmi.Gateway.Api;
using Jalvavel.Hmi.Gateway.Api.Model;
using Jalvavel.Hmi.Processes;
using Jalvavel.Processes;
using Jalvavel.Fnc.BarBlock;

namespace Jalvavel.Hmi.FncConvertion
{
    /// <summary>
    /// Static host for the conversion and its extension helpers; only the public overloads are
    /// reachable from outside, and the shared dictionary below is only read.
    /// </summary>
    public static class File
    {
        /// <summary>
        /// Opens the FNC file, reads it fully and delegates to the CFnc overload with the same
        /// options; the energy argument ends up as the auto-marking engine selector inside
        /// ToHmiPiece.
        /// </summary>
        public static ObjectsListCollection FncFile2HmiJson(string fncFilePath, string preview, string autoMarkingHeatnumberPlaceholder = null, string autoMarkingSupplierPlaceholder = null, bool stockManagement = false, bool addProductionRow = false, Int32 energy = 0, String matName = null)
        {
            CFnc fnc = new CFnc(fncFilePath);

            try
            {
                // If Read throws, the finally block still closes the file and the exception
                // reaches the caller, so no conversion runs.
                fnc.Read();
            }
            finally
            {
                fnc.CloseFile();
            }

            // The file is already closed here; the conversion works only on the data CFnc holds in
            // memory.
            return FncFile2HmiJson(fnc, preview, autoMarkingHeatnumberPlaceholder, autoMarkingSupplierPlaceholder, stockManagement, addProductionRow, energy, matName);
        }

        /// <summary>
        /// Returns null when the job yields no materials, stock, pieces, programs or rows;
        /// otherwise the collection holds its lists in a fixed order: profiles when present,
        /// materials, stock when managed, pieces, programs, and rows when any exist. Parts are
        /// converted before bars because the bar loop looks pieces up by project, drawing and part
        /// name.
        /// </summary>
        public static ObjectsListCollection FncFile2HmiJson(CFnc cfnc, String preview = "", String autoMarkingHeatnumberPlaceholder = null, String autoMarkingSupplierPlaceholder = null, bool stockManagement = false, bool addProductionRow = false, Int32 energy = 0, String matName = null)
        {
            var pieces = new List<PieceObject>();

            // Both flags span all parts: isProfile turns true once any piece is not plate-like and
            // never turns back, while hasBevelCuts is overwritten by each part, so the bar loop
            // sees only the last part's value.
            bool isProfile = false, hasBevelCuts = false;

            // Overwritten by each ToHmiPiece call; only the last part's cut tool type reaches the
            // laser-gas check in the bar loop.
            ToolType macroCutType = ToolType.NOTDEFINED;

            // Stays empty unless some part comment contains the marker; when set, it is appended
            // to every program's PLMVersion.
            String plmVersionSuffix = String.Empty;

            foreach (var p in cfnc.Parts)
            {
                // Per part: true when the part has a non-lead lead-cut block whose TS converts to
                // 58.
                bool isPltFile = false;

                foreach (var twbBlock in p.Liste_LeadCut)
                {
                    // Lead blocks are ignored whatever their TS, and the first matching block ends
                    // the scan.
                    if (!twbBlock.Lead && twbBlock.TS.ToInt32(0) == 58)
                    {
                        isPltFile = true;
                        break;
                    }
                }

                foreach (var twbBlock in p.Liste_Comm)
                {
                    // IndexOf must be above zero, so a comment that starts with the marker does
                    // not count; when several comments match across all parts, the last one wins,
                    // and the suffix is "_Prog_" followed by the whole comment text.
                    if (twbBlock.Comm.IndexOf("_FNCPP_1.") > 0)
                        plmVersionSuffix = "_Prog_" + twbBlock.Comm;
                }

                // This changes the matName argument for the rest of the method: once a part
                // without that block is met, matName stays null for every later part, for the
                // bars' material codes and for the material list.
                if (!isPltFile)
                    matName = null;

                // hasBevelCuts and macroCutType receive this part's results, replacing those of
                // the previous part.
                var hmiPiece = p.ToHmiPiece(preview, autoMarkingHeatnumberPlaceholder, autoMarkingSupplierPlaceholder, energy, out hasBevelCuts, out macroCutType, matName);

                pieces.Add(hmiPiece);

                // P, G and K are the plate-like types GetProfileType yields; any other type means
                // the job has profiles, so the profile list must be emitted.
                if (hmiPiece.ProfileType != ProfileType.P &&
                    hmiPiece.ProfileType != ProfileType.G &&
                    hmiPiece.ProfileType != ProfileType.K)
                    isProfile = true;
            }

            var programs = new List<ProgramObject>();

            var rows = new List<ProductionRowObject>();

            var stockList = new List<StockObject>();

            // One program per bar, in the order of cfnc.Bars; the program, stock record and
            // production row for a bar are built in the same pass.
            foreach (var b in cfnc.Bars)
            {
                var unitMultiplier = 1.0;

                // Any bar unit other than Millimeter is treated as inches, so 25.4 converts to
                // millimetres. For example, a thickness of 0.5 becomes 12.7.
                if (b.Head.Unit != FncUnit.Millimeter)
                    unitMultiplier = 25.4;

                // The name prefix and the PieceToMeasure type are defaults; non-plate bars may get
                // another ProgramType from the nesting switch below, but the name keeps its
                // prefix. SVGEntity starts as the first piece's preview, or null when there are no
                // parts, and each matched piece replaces it later.
                var program = new ProgramObject
                {
                    Name = "Piece_To_Measure " + b.Head.Name,
                    ProgramType = ProgramType.PieceToMeasure,
                    SVGEntity = pieces.FirstOrDefault()?.SVGEntity,
                    Attributes = new ProgramAttributes()
                    {
                        TotalQuantity = b.Head.Quantity,
                        Thickness = b.Head.Ta * unitMultiplier,
                        Width = b.Head.Sa * unitMultiplier,
                        Length = b.Head.Length * unitMultiplier
                    }
                };

                // With stock management, dimensions, profile type, material, supplier and heat
                // number go onto a ProgramStock and only the requested supplier and heat number
                // stay on the program; without it, Stock is null and those values sit on the
                // program attributes.
                if (stockManagement)
                {
                    program.Stock = new ProgramStock
                    {
                        Attributes = new ProgramStockAttributes
                        {
                            Length = b.Head.Length * unitMultiplier,
                            Width = b.Head.Sa * unitMultiplier,
                            Thickness = b.Head.Ta * unitMultiplier,
                            ProfileType = b.Head.ProfileCategory.GetProfileType(b.Head.Material),
                            MaterialCode = b.Head.Material.GetMaterialCode(matName),
                            Supplier = b.Head.Fo,
                            HeatNumber = b.Head.Cl
                        }
                    };

                    program.Attributes.RequestedSupplier = b.Head.Fo;
                    program.Attributes.RequestedHeatNumber = b.Head.Cl;
                }
                else
                {
                    program.Stock = null;
                    program.Attributes.ProfileType = b.Head.ProfileCategory.GetProfileType(b.Head.Material);
                    program.Attributes.Supplier = b.Head.Fo;
                    program.Attributes.RequestedSupplier = b.Head.Fo;
                    program.Attributes.HeatNumber = b.Head.Cl;
                    program.Attributes.RequestedHeatNumber = b.Head.Cl;
                }

                // Every bar whose category is not PLT takes the profile branch; PLT bars only get
                // the laser gas and the bevel flag.
                if (b.Head.ProfileCategory != "PLT")
                {
                    // Program.Stock exists only when stockManagement is set, so the profile code
                    // is copied onto it only then.
                    if (stockManagement)
                        program.Stock.Attributes.ProgarlaVel = b.Head.Profile;

                    // Scrap and unloading values are copied unscaled, unlike the bar dimensions
                    // above.
                    program.Attributes.LeadingEdgeScrap = b.Head.Sc;
                    program.Attributes.CutScrap = b.Head.Sl;
                    program.Attributes.FinalEdgeScrap = b.Head.Sp;
                    program.Attributes.SawingRotationScrap = b.Head.Srs;
                    program.Attributes.UnloadingWidth = b.Head.Et;

                    // A zero or negative value leaves SurplusMinLengthStock at its default; in the
                    // same way, empty marking texts are not copied.
                    if (b.Head.Lmr > 0)
                        program.Attributes.SurplusMinLengthStock = b.Head.Lmr;

                    if (!String.IsNullOrEmpty(b.Head.Mkecc))
                        program.Attributes.SurplusMarkingText1 = b.Head.Mkecc;

                    if (!String.IsNullOrEmpty(b.Head.Mkecc2))
                        program.Attributes.SurplusMarkingText2 = b.Head.Mkecc2;

                    if (!String.IsNullOrEmpty(b.Head.Mkecc3))
                        program.Attributes.SurplusMarkingText3 = b.Head.Mkecc3;

                    if (!String.IsNullOrEmpty(b.Head.Mkecc4))
                        program.Attributes.SurplusMarkingText4 = b.Head.Mkecc4;

                    // PuFlangesPosition is set only for PU bars, and it stays NotDefined unless
                    // Uposition is one of the two rolls-plane values.
                    if (b.Head.ProfileCategory == "PU")
                    {
                        program.Attributes.PuFlangesPosition = PuType.NotDefined;

                        var uPos = b.Head.Uposition;

                        if (uPos == UpositionType.WebOnRollsPlane)
                        {
                            program.Attributes.PuFlangesPosition = PuType.FlangesUpward;
                        }
                        else if (uPos == UpositionType.FlangeOnRollsPlane)
                        {
                            program.Attributes.PuFlangesPosition = PuType.FlangesDownward;
                        }
                    }

                    // EnableForSawWithTooling sets both flags; any other R90 value leaves both at
                    // their defaults.
                    if (b.Head.R90 == R90Type.Enable)
                    {
                        program.Attributes.TransverseSectionsProfile = true;
                    }
                    else if (b.Head.R90 == R90Type.EnableForSawWithTooling)
                    {
                        program.Attributes.TransverseSectionsProfile = true;
                        program.Attributes.DoublePassSlantedCutsFlanges = true;
                    }

                    // Any positive Dpt enables the double pass; zero or negative leaves the flag
                    // at its default.
                    if (b.Head.Dpt > 0)
                    {
                        program.Attributes.DoublePassTubeProfile = true;
                    }

                    // Only LeadingEdgeScrap maps to LeadingEdge; every other Tec value gives
                    // FinalEdge.
                    if (b.Head.Tec == TecMode.LeadingEdgeScrap)
                    {
                        program.Attributes.SurplusType = SurplusType.LeadingEdge;
                    }
                    else
                    {
                        program.Attributes.SurplusType = SurplusType.FinalEdge;
                    }

                    // Nesting types without a case keep the PieceToMeasure type set at
                    // construction.
                    switch (b.Head.NestingType)
                    {
                        case NestingType.NestingWithCuts:
                            {
                                program.ProgramType = ProgramType.LinearNesting;
                                break;
                            }
                        case NestingType.NestingWithSimulatedCuts:
                            {
                                program.ProgramType = ProgramType.LinearNestingSimulatedCuts;
                                break;
                            }
                        case NestingType.ListOfCut:
                            {
                                program.ProgramType = ProgramType.PieceToMeasure;
                                break;
                            }
                        case NestingType.SequenceOfPieces:
                            {
                                program.ProgramType = ProgramType.PiecesSequence;
                                break;
                            }
                    }

                    // Batch, package and destination data are copied only for non-plate bars.
                    program.Attributes.BatchNumber = b.Head.Nlot;
                    program.Attributes.BatchTotalNumber = b.Head.Tlot;
                    program.Attributes.PackageNumber = b.Head.Pack;
                    program.Attributes.DestinationCode = b.Head.Cnw;
                }
                else
                {
                    // The material text after its first underscore names the gas; an empty result
                    // skips the gas entirely.
                    var processingModality = b.Head.Material.GetLaserGasType();
                    if (processingModality != String.Empty)
                    {
                        // The gas is set only when that text is exactly the name of a LaserGasType
                        // member (Enum.IsDefined compares case-sensitively) and the last converted
                        // part's cut tool is LASER.
                        if (Enum.IsDefined(typeof(LaserGasType), processingModality))
                            if (macroCutType == ToolType.LASER)
                                program.Attributes.LaserGas = (LaserGasType)Enum.Parse(typeof(LaserGasType), processingModality);
                    }

                    // This value comes from the last part converted, not from the parts nested on
                    // this bar.
                    program.Attributes.HasBevelCuts = hasBevelCuts;
                }

                // Built for every bar but kept only with stock management; otherwise it becomes
                // null and is never added to stockList.
                var stock = new StockObject();

                if (stockManagement)
                {
                    stock.TotalQuantity = b.Head.Quantity;
                    stock.ExecutedQuantity = 0;
                    // Uses the same GetProfileType call as the program stock, so a P bar with a
                    // .dxf material gives G and one with a .liso material gives K.
                    stock.ProfileType = b.Head.ProfileCategory.GetProfileType(b.Head.Material);

                    stock.Attributes = new StockAttributes
                    {
                        Thickness = b.Head.Ta * unitMultiplier,
                        Width = b.Head.Sa * unitMultiplier,
                        Length = b.Head.Length * unitMultiplier,
                        MaterialCode = b.Head.Material.GetMaterialCode(matName),
                        Supplier = b.Head.Fo,
                        HeatNumber = b.Head.Cl
                    };

                    // Plate-like stock gets no profile code, the same rule applied to pieces.
                    if (stock.ProfileType != ProfileType.P && stock.ProfileType != ProfileType.G && stock.ProfileType != ProfileType.K)
                        stock.Attributes.ProgarlaVel = b.Head.Profile;
                }
                else
                    stock = null;

                // The bar head's PRC number n gives PRC_n (ModalityType names those numbers).
                if (b.Head.Prc != ModalityType.Null)
                {
                    // ModalityType values without a case leave ProcessingModality at its default,
                    // as Null does through the guard above.
                    switch (b.Head.Prc)
                    {
                        case ModalityType.None:
                            program.Attributes.ProcessingModality = ProcessingModality.PRC_0;
                            break;
                        case ModalityType.Passes:
                            program.Attributes.ProcessingModality = ProcessingModality.PRC_1;
                            break;
                        case ModalityType.SinglePass:
                            program.Attributes.ProcessingModality = ProcessingModality.PRC_2;
                            break;
                        case ModalityType.SinglePassForPiece:
                            program.Attributes.ProcessingModality = ProcessingModality.PRC_3;
                            break;
                        case ModalityType.PassesUnderPasses:
                            program.Attributes.ProcessingModality = ProcessingModality.PRC_5;
                            break;
                        case ModalityType.SinglePassUnderPasses:
                            program.Attributes.ProcessingModality = ProcessingModality.PRC_6;
                            break;
                        case ModalityType.ProgrammingOrderByX:
                            program.Attributes.ProcessingModality = ProcessingModality.PRC_9;
                            break;
                        case ModalityType.ProgrammingOrderByTool:
                            program.Attributes.ProcessingModality = ProcessingModality.PRC_10;
                            break;
                        case ModalityType.AuxiliaryAxes:
                            program.Attributes.ProcessingModality = ProcessingModality.PRC_11;
                            break;
                    }
                }

                if (b.Head.Mar != MarkingType.Null)
                {
                    // Scribing values set only ScribingMarkingType and plasma values only
                    // PlasmaMarkingType; the other attribute keeps its default.
                    switch (b.Head.Mar)
                    {
                        case MarkingType.ScribingStandard:
                            program.Attributes.ScribingMarkingType = ScribingMarkingType.Standard;
                            break;
                        case MarkingType.ScribingContinues:
                            program.Attributes.ScribingMarkingType = ScribingMarkingType.LinkedCharacters;
                            break;
                        case MarkingType.PlasmaStandard:
                            program.Attributes.PlasmaMarkingType = PlasmaMarkingType.Standard;
                            break;
                        case MarkingType.PlasmaContinues:
                            program.Attributes.PlasmaMarkingType = PlasmaMarkingType.LinkedCharacters;
                            break;
                    }
                }

                // Every program carries the same customer name, read from CurrentCompany.
                program.Attributes.CustomerName = CurrentCompany.Name;

                // Any exception while building the version is swallowed; PLMVersion then keeps
                // whatever was assigned before the throw, and the suffix may not be added.
                try
                {
                    program.Attributes.PLMVersion = Variables.VersionApplicationNewFormat(2);

                    if (!String.IsNullOrEmpty(plmVersionSuffix))
                        program.Attributes.PLMVersion += plmVersionSuffix;
                }
                catch
                {
                }


                // Walks the bar's nesting entries in order; each entry that matches a converted
                // piece adds that piece to the program.
                foreach (Jalvavel.Fnc.BarBlock.PartBlock nestingPartBlock in b.PartCollection)
                {
                    // An entry whose three names are all "!" and whose Delta is positive is
                    // skipped and adds no piece.
                    if (nestingPartBlock.ProjectName == "!" && nestingPartBlock.DrawingName == "!" && nestingPartBlock.PartName == "!" && nestingPartBlock.Delta > 0)
                        continue;

                    // Matching uses Project, which ToHmiPiece fills from the part's Contract; with
                    // duplicate names only the first converted piece is used, and an entry with no
                    // match adds nothing.
                    var piece = pieces.Where(po => po.Project == nestingPartBlock.ProjectName && po.Drawing == nestingPartBlock.DrawingName &&
                    po.Part == nestingPartBlock.PartName).FirstOrDefault();

                    if (piece != null)
                    {
                        // Offsets and angle are always reset to zero, and the repetitions come
                        // from the nesting entry's quantity, not from the piece's TotalQuantity.
                        var programPiece = program.AddPieceToProgram(piece);

                        programPiece.Attributes.ProgramPieceType = ProgramPieceType.Standard;

                        programPiece.Attributes.OffsetX = 0;
                        programPiece.Attributes.OffsetY = 0;
                        programPiece.Attributes.OffsetAngle = 0;

                        programPiece.Attributes.RepetitionsNumber = nestingPartBlock.Quantity;

                        // Rotation flags are copied only for non-plate bars and only when true, so
                        // a false value never clears a rotation set earlier.
                        if (b.Head.ProfileCategory != "PLT")
                        {
                            if (nestingPartBlock.LRot)
                                programPiece.Attributes.LongitudinalRotation = true;
                            if (nestingPartBlock.TRot)
                                programPiece.Attributes.TransverseRotation = true;
                        }

                        // Each matched piece replaces the program preview, so after the loop it
                        // shows the last matched piece.
                        program.SVGEntity = piece.SVGEntity;

                        // The source part is found again by its head values to read machine
                        // settings that the PieceObject does not carry.
                        var part = cfnc.Parts.Where(po => po.Head.Contract == nestingPartBlock.ProjectName && po.Head.Drawing == nestingPartBlock.DrawingName &&
                        po.Head.Mark == nestingPartBlock.PartName).FirstOrDefault();

                        if (part != null)
                        {
                            // If any pincher value is positive, all three are written after
                            // scaling, zero ones as zero; when none is positive, the positions
                            // keep earlier values. These and the station settings are
                            // program-wide, so the last matching part that has values wins.
                            if (part.Head.Ca > 0 || part.Head.Cb > 0 || part.Head.Cc > 0)
                            {
                                program.Attributes.PincherAPosition = part.Head.Ca * unitMultiplier;
                                program.Attributes.PincherBPosition = part.Head.Cb * unitMultiplier;
                                program.Attributes.PincherCPosition = part.Head.Cc * unitMultiplier;
                            }

                            // Working area, run-off skip and point probe are read only when the
                            // part has a positive station number.
                            if (part.Head.StationNumber > 0)
                            {
                                program.Attributes.RequestedStationNumber = part.Head.StationNumber;

                                // Areas 0 and 3 both map to "0"; values outside 0 to 3 leave
                                // WorkingArea unchanged.
                                switch (part.Head.WorkingArea)
                                {
                                    case 0:
                                    case 3:
                                        program.Attributes.WorkingArea = "0";
                                        break;
                                    case 1:
                                        program.Attributes.WorkingArea = "1";
                                        break;
                                    case 2:
                                        program.Attributes.WorkingArea = "2";
                                        break;
                                }

                                // Only the value 1 enables each flag; any other value disables it.
                                program.Attributes.RunOffSkip = part.Head.RunOffSkip == 1;
                                program.Attributes.PointProbeEnable = part.Head.PointProbeEnable == 1;
                            }
                        }
                    }
                }

                programs.Add(program);

                // A row schedules the bar's quantity for this program under the program's final
                // name, stamped with the local time of conversion.
                if (addProductionRow)
                {
                    var row = new ProductionRowObject
                    {
                        ProgramName = program.Name,
                        ScheduledQuantity = b.Head.Quantity,
                        Date = DateTime.Now
                    };

                    rows.Add(row);
                }

                // stock is non-null exactly when stockManagement is set, so only built records
                // reach the list.
                if (stockManagement)
                    stockList.Add(stock);
            }

            // Every material of the job is converted, with matName as it stands after the part
            // loop.
            var allmaterials = new List<MaterialObject>();

            foreach (var material in cfnc.Materials)
                allmaterials.Add(material.ToHmiMaterial(matName));

            var allprofiles = new List<ProfileObject>();

            // Profiles are converted only when some piece was not plate-like; otherwise the list
            // stays empty and is not emitted.
            if (isProfile)
                foreach (var profile in cfnc.Profiles)
                    allprofiles.Add(profile.ToHmiProfile());

            // Any non-empty list creates the collection, so materials alone, with no parts or
            // bars, are enough; profiles alone are not.
            if (allmaterials.Count > 0 || stockList.Count > 0 || pieces.Count > 0 || programs.Count > 0 || rows.Count > 0)
            {
                var objList = new ObjectsListCollection();

                if (isProfile)
                {
                    objList.Add(new ProfileObjectList() { Objects = allprofiles });
                }

                // Materials, pieces and programs are always added once the collection exists, even
                // when empty.
                objList.Add(new MaterialObjectsList() { Objects = allmaterials });

                if (stockManagement)
                {
                    objList.Add(new StockObjectList() { Objects = stockList });
                }

                objList.Add(new PieceObjectsList() { Objects = pieces });
                objList.Add(new ProgramObjectList() { Objects = programs });

                // Rows are added only if any were created, so addProductionRow on a job without
                // bars adds no row list.
                if (rows.Count > 0)
                    objList.Add(new ProductionRowObjectList() { Objects = rows });

                return objList;
            }

            // An empty job gives null rather than an empty collection.
            return null;
        }

        /// <summary>
        /// Builds a MaterialObject whose code goes through GetMaterialCode, so a non-empty
        /// forceMatName replaces the code, and maps the FNC material code family to one of three
        /// HMI material types.
        /// </summary>
        static MaterialObject ToHmiMaterial(this MatEntity fncMaterial, String forceMatName)
        {
            var hmiMaterial = new MaterialObject
            {
                Code = fncMaterial.M.GetMaterialCode(forceMatName),
                Attributes = new MaterialObjectAttributes
                {
                    SpecificWeight = fncMaterial.WS
                }
            };

            // Plain, striped and gridded variants of a family map to the same type; Undefined and
            // any unlisted code both fall back to MildSteel.
            switch (fncMaterial.CM)
            {
                case FncMaterialCode.Undefined:
                case FncMaterialCode.MildSteel:
                case FncMaterialCode.StripedMildSteel:
                case FncMaterialCode.GriddedMildSteel:
                    hmiMaterial.Attributes.MaterialTypeAttribute = MaterialType.MildSteel;
                    break;

                case FncMaterialCode.StainlessSteel:
                case FncMaterialCode.StripedStainlessSteel:
                case FncMaterialCode.GriddedStainlessSteel:
                    hmiMaterial.Attributes.MaterialTypeAttribute = MaterialType.StainlessSteel;
                    break;

                case FncMaterialCode.Aluminium:
                case FncMaterialCode.StripedAluminium:
                case FncMaterialCode.GriddedAluminium:
                    hmiMaterial.Attributes.MaterialTypeAttribute = MaterialType.Aluminum;
                    break;

                default:
                    hmiMaterial.Attributes.MaterialTypeAttribute = MaterialType.MildSteel;
                    break;
            }

            return hmiMaterial;
        }


        /// <summary>
        /// Copies the code, type and weight and surface figures, and fills section dimensions
        /// according to the single-letter category in CP; a category longer than one character gets
        /// only LinearWeight and LinearSurface.
        /// </summary>
        static ProfileObject ToHmiProfile(this PrfEntity fncProfile)
        {
            var profile = new ProfileObject
            {
                Code = fncProfile.P,
                ProfileType = fncProfile.CP.GetProfileType()
            };

            profile.ProfileAttributes = new ProfileAttributes();

            if (fncProfile.CP != null)
            {
                // Only length 1 has a case, and letters without a case below also leave the
                // section dimensions at their defaults.
                switch (fncProfile.CP.Length)
                {
                    case 1:
                        switch (fncProfile.CP[0])
                        {
                            case 'L':
                                // L uses TA for both thickness fields.
                                profile.ProfileAttributes.ProfileSA = fncProfile.SA;
                                profile.ProfileAttributes.ProfileSBA = fncProfile.SB;
                                profile.ProfileAttributes.ProfileTA = fncProfile.TA;
                                profile.ProfileAttributes.ProfileTBA = fncProfile.TA;
                                profile.ProfileAttributes.ProfileR = fncProfile.R;
                                break;
                            case 'B':
                                // B crosses the widths: the HMI SA receives FNC SB and SBA
                                // receives SA, and ProfileTA is not set.
                                profile.ProfileAttributes.ProfileSA = fncProfile.SB;
                                profile.ProfileAttributes.ProfileSBA = fncProfile.SA;
                                profile.ProfileAttributes.ProfileTBA = fncProfile.TA;
                                profile.ProfileAttributes.ProfileR = fncProfile.R;
                                break;
                            case 'I':
                            case 'U':
                                profile.ProfileAttributes.ProfileSBA = fncProfile.SB;
                                profile.ProfileAttributes.ProfileSA = fncProfile.SA;
                                profile.ProfileAttributes.ProfileTA = fncProfile.TA;
                                profile.ProfileAttributes.ProfileTBA = fncProfile.TB;
                                profile.ProfileAttributes.ProfileR = fncProfile.R;
                                break;
                            case 'D':
                                // D draws on its own set of FNC fields and sets no radius.
                                profile.ProfileAttributes.ProfileSA = fncProfile.SA;
                                profile.ProfileAttributes.ProfileTA = fncProfile.TA;
                                profile.ProfileAttributes.ProfileTBA = fncProfile.TBA;
                                profile.ProfileAttributes.ProfileSBA = fncProfile.SBA;
                                profile.ProfileAttributes.ProfileDSA = fncProfile.DSA;
                                profile.ProfileAttributes.ProfileSBB = fncProfile.SBB;
                                profile.ProfileAttributes.ProfileDSB = fncProfile.DSB;
                                profile.ProfileAttributes.ProfileTBB = fncProfile.TBB;
                                break;
                            case 'T':
                                // T crosses both pairs: SA takes SB, SBA takes SA, TA takes TB and
                                // TBA takes TA.
                                profile.ProfileAttributes.ProfileSA = fncProfile.SB;
                                profile.ProfileAttributes.ProfileTA = fncProfile.TB;
                                profile.ProfileAttributes.ProfileTBA = fncProfile.TA;
                                profile.ProfileAttributes.ProfileSBA = fncProfile.SA;
                                profile.ProfileAttributes.ProfileR = fncProfile.R;
                                break;
                            case 'Q':
                                // Q, like L, uses TA for both thicknesses.
                                profile.ProfileAttributes.ProfileSA = fncProfile.SA;
                                profile.ProfileAttributes.ProfileTA = fncProfile.TA;
                                profile.ProfileAttributes.ProfileSBA = fncProfile.SB;
                                profile.ProfileAttributes.ProfileTBA = fncProfile.TA;
                                profile.ProfileAttributes.ProfileR = fncProfile.R;
                                break;
                            case 'C':
                                profile.ProfileAttributes.ProfileSA = fncProfile.SA;
                                profile.ProfileAttributes.ProfileTA = fncProfile.TA;
                                profile.ProfileAttributes.ProfileSBA = fncProfile.SB;
                                profile.ProfileAttributes.ProfileTBA = fncProfile.TB;
                                profile.ProfileAttributes.ProfileR = fncProfile.R;
                                break;
                            case 'F':
                                // F, N and R carry only one width and one thickness.
                                profile.ProfileAttributes.ProfileSA = fncProfile.SA;
                                profile.ProfileAttributes.ProfileTA = fncProfile.TA;
                                break;
                            case 'N':
                                profile.ProfileAttributes.ProfileSA = fncProfile.SA;
                                profile.ProfileAttributes.ProfileTA = fncProfile.TA;
                                break;
                            case 'R':
                                profile.ProfileAttributes.ProfileSA = fncProfile.SA;
                                profile.ProfileAttributes.ProfileTA = fncProfile.TA;
                                break;
                        }
                        break;
                }
            }

            // Set for every profile, whatever its category.
            profile.ProfileAttributes.LinearWeight = fncProfile.WL;
            profile.ProfileAttributes.LinearSurface = fncProfile.SL;

            return profile;
        }

        /// <summary>
        /// The FNC profile categories of plates and profiles, joined to the members of the same meaning.
        /// </summary>
        static readonly Dictionary<string, ProfileType> FncProfileCategories = new Dictionary<string, ProfileType>
        {
            { "PLT", ProfileType.Plate }, { "I", ProfileType.I_Profile }, { "U", ProfileType.C_Profile }, { "L", ProfileType.angle },
            { "T", ProfileType.T_Profile }, { "Q", ProfileType.tube }, { "F", ProfileType.PlatBarre }, { "Z", ProfileType.Z_ZEDWhole },
        };

        /// <summary>
        /// Throws when profileCategory is neither an FNC category joined above nor a ProfileType name. A P category becomes
        /// G for a ".dxf" material and K for a ".liso" material.
        /// </summary>
        static ProfileType GetProfileType(this string profileCategory, string material = "")
        {
            // Enum.Parse is case-sensitive here, so "plt" or an unknown code throws. Example:
            // category "P" with material "PL10.dxf" parses to P and becomes G below.
            ProfileType profileType = FncProfileCategories.TryGetValue(profileCategory, out var joined) ? joined : (ProfileType)Enum.Parse(typeof(ProfileType), profileCategory);

            // The material must be longer than the extension, so a material that is only ".dxf"
            // stays P, and the default empty material skips both checks.
            if (material.Length > 4)
            {
                if (material.Right(4) == ".dxf" && profileType == ProfileType.P)
                    profileType = ProfileType.G;
            }

            if (material.Length > 5)
            {
                if (material.Right(5) == ".liso" && profileType == ProfileType.P)
                    profileType = ProfileType.K;
            }

            return profileType;
        }

        /// <summary>
        /// Returns replaceCode whenever it is non-empty; otherwise strips a trailing .dxf or .liso
        /// and cuts at the first underscore. Example: "S355_XY.dxf" loses ".dxf" to give "S355_XY",
        /// the underscore sits at index 4, and the result is "S355".
        /// </summary>
        static String GetMaterialCode(this String fncMaterial, String replaceCode)
        {
            String code = fncMaterial;

            if (code.Length > 4)
            {
                if (code.Right(4) == ".dxf")
                    code = code.Substring(0, code.Length - 4);
            }

            if (code.Length > 5)
            {
                if (code.Right(5) == ".liso")
                    code = code.Substring(0, code.Length - 5);

            }

            // The index is taken on fncMaterial, the untrimmed input; since neither extension
            // contains an underscore and only the end was trimmed, it always falls inside code. An
            // underscore at index 0, or none, keeps the whole trimmed code.
            int indiceSeparatore = fncMaterial.IndexOf('_');

            if (indiceSeparatore > 0)
                code = code.Substring(0, indiceSeparatore);

            if (!String.IsNullOrEmpty(replaceCode))
                code = replaceCode;

            return code;
        }

        /// <summary>
        /// Returns everything after the first underscore, or an empty string when there is none or
        /// it is the first character; for example "S355_XY" gives "XY".
        /// </summary>
        static String GetLaserGasType(this String material)
        {
            var index = material.IndexOf('_');

            var gasType = String.Empty;

            if (index > 0)
                gasType = material.Substring(index + 1, material.Length - index - 1);

            return gasType;
        }



        /// <summary>
        /// Builds a PieceObject from the part head, then walks the part's blocks in order, grouping
        /// consecutive blocks of the same Group into nodes under a MAIN node and handing each block
        /// type to its converter. Lead-cut blocks open a path that following non-lead blocks
        /// extend, and unload, dec and skel blocks decorate the current path. isPart reports bevel
        /// or dependent-movement cuts on a PLT part, and macroCutType the tool of its last PLT lead
        /// cut.
        /// </summary>
        static PieceObject ToHmiPiece(this PartEntity fncPiece, String preview, String placehelderHeatnumber, String placehelderSupplier, Int32 autoMarkingEngine, out bool isPart, out ToolType macroCutType, String matName = null)
        {
            var unitMultiplier = 1.0;

            var isInch = false;

            // Any unit other than Millimeter is scaled by 25.4. isInch is true only for
            // InchFraction (its values are feet-and-inches text), so Inch is scaled but not flagged.
            if (fncPiece.Head.Unite != FncUnit.Millimeter)
            {
                unitMultiplier = 25.4;
                isInch = fncPiece.Head.Unite == FncUnit.InchFraction;
            }

            // Project and Contract both take the head Contract, and Assembly is always empty.
            // Length prefers Lpc when positive, else Lp; for example Lpc 0 and Lp 100 in inches
            // gives 2540. Angles and weights are copied unscaled.
            var piece = new PieceObject
            {
                Contract = fncPiece.Head.Contract,
                Project = fncPiece.Head.Contract,
                Drawing = fncPiece.Head.Drawing,
                Assembly = "",
                Part = fncPiece.Head.Mark,
                ProfileType = fncPiece.Head.ProfilCode.GetProfileType(fncPiece.Head.Material),
                SVGEntity = preview,

                Attributes = new PieceAttributes()
                {
                    MaterialCode = fncPiece.Head.Material.GetMaterialCode(matName),
                    Thickness = fncPiece.Head.Ta * unitMultiplier,
                    Length = (fncPiece.Head.Lpc > 0 ? fncPiece.Head.Lpc : fncPiece.Head.Lp) * unitMultiplier,
                    Width = fncPiece.Head.Sa * unitMultiplier,
                    TotalQuantity = fncPiece.Head.Quantity,

                    IsPieceToMeasure = true,

                    WebInitialAngle = fncPiece.Head.Rai,
                    WebFinalAngle = fncPiece.Head.Raf,
                    FlangesInitialAngle = fncPiece.Head.Rbi,
                    FlangesFinalAngle = fncPiece.Head.Rbf,
                    Notes = fncPiece.Head.Description,

                    GrossWeight = fncPiece.Head.GrossWeight,
                    NetWeight = fncPiece.Head.NetWeight
                }
            };

            // Plate-like pieces (K, P and G) get no profile code.
            if (piece.ProfileType != ProfileType.K && piece.ProfileType != ProfileType.P && piece.ProfileType != ProfileType.G)
                piece.Attributes.ProgarlaVel = fncPiece.Head.Profil;

            var mainNode = Operation.NewNode("MAIN");

            // Starting at int.MinValue makes the first non-comment block open a group node, so
            // lastGroupNode is set before any block uses it.
            int group = int.MinValue;

            macroCutType = ToolType.NOTDEFINED;

            Operation currentPath = null;

            Operation currentCut = null;

            bool hasBevelCuts = false;

            // Group nodes are collected in creation order and attached to MAIN only after the
            // loop, once their sequence index may have been rewritten.
            var groupNodes = new List<Operation>();

            Operation lastGroupNode = null;

            // The same ModalPathFlags instance is passed to every path and vertex conversion of
            // this part.
            ModalPathFlags modalPathFlags = new ModalPathFlags();

            bool isPlt = fncPiece.Head.ProfilCode == "PLT";

            for (int i = 0; i < fncPiece.Liste_PartBlock.Count; i++)
            {
                var block = fncPiece.Liste_PartBlock[i];

                // Comment blocks are skipped before the group check, so they never open a group
                // node.
                if (block.GetType() == typeof(CommBlock))
                    continue;

                // Only a change from the previous block's group opens a node: groups 5, 6, 5 give
                // three nodes, the second 5 being a separate node.
                if (block.Group != group)
                {
                    group = block.Group;

                    // Sequence groups are numbered from one and other order types use the raw
                    // group: group 0 gives "GROUP_1" or "ORDER_0", with SequenceIndex 1 in both
                    // cases.
                    lastGroupNode = Operation.NewNode(block.GroupOrderType == GroupOrderType.Sequence ? $"GROUP_{group + 1}" : $"ORDER_{group}");
                    lastGroupNode.Attributes.OrderType = block.GroupOrderType;
                    lastGroupNode.Attributes.SequenceIndex = group + 1;

                    groupNodes.Add(lastGroupNode);
                }

                // Pre-holes produce no operation.
                if (block is HoleBlock hol)
                {
                    if (!hol.IsPrehole)
                        lastGroupNode.AddNestedOperation(Holes.Fnc2HmiHole(piece, hol, unitMultiplier, isInch));
                }

                if (block is MillBlock mill)
                {
                    lastGroupNode.AddNestedOperation(Mill.Fnc2HmiMill(piece, mill, unitMultiplier, isInch));
                }

                if (block is CopeBlock cope)
                {
                    currentCut = Cope.Fnc2HmiCope(piece, cope, unitMultiplier, isInch);

                    lastGroupNode.AddNestedOperation(currentCut);

                    // Milling copes get one sub-operation per tool: the first only when its TS
                    // converts to a positive number, the B to F tools whenever their TS is
                    // non-null. Each TS number is cast straight to ToolType.
                    if (cope.Type == FncMacroType.Mill)
                    {
                        if (cope.TS.ToInt32(0) > 0)
                            currentCut.AddSubOperation(Cope.Fnc2HmiMillingTool((ToolType)cope.TS.ToInt32(0), cope.DN, cope.COD, unitMultiplier, isInch));
                        if (cope.TS_B != null)
                            currentCut.AddSubOperation(Cope.Fnc2HmiMillingTool((ToolType)cope.TS_B.ToInt32(0), cope.DN_B, cope.COD_B, unitMultiplier, isInch));
                        if (cope.TS_C != null)
                            currentCut.AddSubOperation(Cope.Fnc2HmiMillingTool((ToolType)cope.TS_C.ToInt32(0), cope.DN_C, cope.COD_C, unitMultiplier, isInch));
                        if (cope.TS_D != null)
                            currentCut.AddSubOperation(Cope.Fnc2HmiMillingTool((ToolType)cope.TS_D.ToInt32(0), cope.DN_D, cope.COD_D, unitMultiplier, isInch));
                        if (cope.TS_E != null)
                            currentCut.AddSubOperation(Cope.Fnc2HmiMillingTool((ToolType)cope.TS_E.ToInt32(0), cope.DN_E, cope.COD_E, unitMultiplier, isInch));
                        if (cope.TS_F != null)
                            currentCut.AddSubOperation(Cope.Fnc2HmiMillingTool((ToolType)cope.TS_F.ToInt32(0), cope.DN_F, cope.COD_F, unitMultiplier, isInch));
                    }
                }

                // Engines 1 and 2 share one letter table and engine 3 has another; 0 and other
                // values skip node typing here. Letter codes set the group node's type and rewrite
                // the block's TS to "\\5", and this changes the block object itself, so the PLT
                // checks below and any later reader of the part see "\\5".
                if (block is LeadCutBlock lctb)
                {
                    if (autoMarkingEngine == 1 || autoMarkingEngine == 2)
                    {
                        switch (lctb.TS)
                        {
                            case "\\A":
                                {
                                    lastGroupNode.Attributes.NodeCustomType = NodeType.WorkingArea;
                                    lctb.TS = "\\5";
                                    break;
                                }
                            case "\\B":
                                {
                                    lastGroupNode.Attributes.NodeCustomType = NodeType.Origin;
                                    lctb.TS = "\\5";
                                    break;
                                }
                            case "\\C":
                                {
                                    lastGroupNode.Attributes.NodeCustomType = NodeType.MagnetProfiling;
                                    lctb.TS = "\\5";
                                    break;
                                }
                            case "\\D":
                                {
                                    lastGroupNode.Attributes.NodeCustomType = NodeType.ProfilingMilling;
                                    lctb.TS = "\\5";
                                    break;
                                }
                            case "\\E":
                                {
                                    lastGroupNode.Attributes.NodeCustomType = NodeType.RunOffProfiling;
                                    lctb.TS = "\\5";
                                    break;
                                }
                            case "\\F":
                                {
                                    lastGroupNode.Attributes.NodeCustomType = NodeType.RunOffRemoveAll;
                                    lctb.TS = "\\5";
                                    break;
                                }
                            case "\\G":
                                {
                                    lastGroupNode.Attributes.NodeCustomType = NodeType.WeldProfiling;
                                    lctb.TS = "\\5";
                                    break;
                                }
                            case "\\H":
                                {
                                    lastGroupNode.Attributes.NodeCustomType = NodeType.WeldFlattening;
                                    lctb.TS = "\\5";
                                    break;
                                }
                            case "\\I":
                                {
                                    lastGroupNode.Attributes.NodeCustomType = NodeType.ProfilingMilling;
                                    lctb.TS = "\\5";
                                    break;
                                }
                            // A block that arrived with "\\5" gets a type from its group number; a
                            // rewritten block does not reach this case in the same pass, and
                            // groups outside the listed numbers keep the node's previous type.
                            case "\\5":
                                {
                                    if (autoMarkingEngine == 1)
                                    {
                                        if (lctb.Group == 0)
                                            lastGroupNode.Attributes.NodeCustomType = NodeType.EdgeMilling;
                                        else if (lctb.Group == 1)
                                            lastGroupNode.Attributes.NodeCustomType = NodeType.TapperMilling;
                                    }
                                    else if (autoMarkingEngine == 2)
                                    {
                                        if (lctb.Group == 0)
                                            lastGroupNode.Attributes.NodeCustomType = NodeType.EdgeRoughing;
                                        else if (lctb.Group == 1)
                                            lastGroupNode.Attributes.NodeCustomType = NodeType.EdgeMilling;
                                        else if (lctb.Group == 2)
                                            lastGroupNode.Attributes.NodeCustomType = NodeType.TapperMilling;
                                    }
                                    break;
                                }
                        }
                    }
                    else if (autoMarkingEngine == 3)
                    {
                        // Engine 3 uses a shorter table in which "\\A" and "\\E" depend on the
                        // block's group, and "\\9" marks the node as Marking without rewriting TS.
                        switch (lctb.TS)
                        {
                            case "\\A":
                                {
                                    if (lctb.Group == 0)
                                        lastGroupNode.Attributes.NodeCustomType = NodeType.WorkingArea;
                                    else if (lctb.Group == 1)
                                        lastGroupNode.Attributes.NodeCustomType = NodeType.Origin;
                                    lctb.TS = "\\5";
                                    break;
                                }
                            case "\\B":
                                {
                                    lastGroupNode.Attributes.NodeCustomType = NodeType.MagnetProfiling;
                                    lctb.TS = "\\5";
                                    break;
                                }
                            case "\\C":
                                {
                                    lastGroupNode.Attributes.NodeCustomType = NodeType.RunOffProfiling;
                                    lctb.TS = "\\5";
                                    break;
                                }
                            case "\\D":
                                {
                                    lastGroupNode.Attributes.NodeCustomType = NodeType.WeldProfiling;
                                    lctb.TS = "\\5";
                                    break;
                                }
                            case "\\E":
                                {
                                    if (lctb.Group == 0)
                                        lastGroupNode.Attributes.NodeCustomType = NodeType.RunOffRemoveAll;
                                    else if (lctb.Group == 1)
                                        lastGroupNode.Attributes.NodeCustomType = NodeType.WeldFlattening;
                                    lctb.TS = "\\5";
                                    break;
                                }
                            case "\\F":
                                {
                                    lastGroupNode.Attributes.NodeCustomType = NodeType.ProfilingMilling;
                                    lctb.TS = "\\5";
                                    break;
                                }
                            case "\\9":
                                {
                                    lastGroupNode.Attributes.NodeCustomType = NodeType.Marking;
                                    break;
                                }
                            case "\\5":
                                {
                                    if (lctb.Group == 0)
                                        lastGroupNode.Attributes.NodeCustomType = NodeType.EdgeRoughing;
                                    else if (lctb.Group == 1)
                                        lastGroupNode.Attributes.NodeCustomType = NodeType.EdgeMilling;
                                    else if (lctb.Group == 2)
                                        lastGroupNode.Attributes.NodeCustomType = NodeType.TapperMilling;
                                    break;
                                }
                        }
                    }

                    // A lead block starts a new path and a non-lead block becomes a vertex of the
                    // current one, so a part must open a path before its first vertex.
                    if (lctb.Lead)
                    {
                        bool movementIsDependent = false;

                        // The lead counts as dependent when it has a non-zero AngX or AngZ, or
                        // when BVT is 0.
                        if ((!double.IsNaN(lctb.AngX) || !double.IsNaN(lctb.AngZ)) && (lctb.AngX != 0 || lctb.AngZ != 0) ||
                            lctb.BVT == 0)
                            movementIsDependent = true;

                        // Looks ahead over this path's vertices, stopping at the next lead block
                        // or at any other block type; one angled vertex makes the whole path
                        // dependent. The look-ahead does not advance i, so the main loop still
                        // visits those vertices.
                        for (int ii = i + 1; ii < fncPiece.Liste_PartBlock.Count; ii++)
                        {
                            var bl = fncPiece.Liste_PartBlock[ii];

                            if (!(bl is LeadCutBlock lctbc) || lctbc.Lead)
                                break;

                            if ((!double.IsNaN(lctbc.AngX) || !double.IsNaN(lctbc.AngZ)) && (lctbc.AngX != 0 || lctbc.AngZ != 0))
                                movementIsDependent = true;

                        }

                        currentPath = Paths.Fnc2HmiPath(piece, lctb, modalPathFlags, movementIsDependent, unitMultiplier, isInch);

                        lastGroupNode.AddNestedOperation(currentPath);

                        // Only PLT parts with TS "\\5" can report bevel cuts: a non-zero AngA or
                        // AngB, or a dependent movement, sets the flag, and nothing clears it for
                        // the rest of the part.
                        if (isPlt)
                        {
                            if (lctb.TS == "\\5")
                            {
                                if ((!double.IsNaN(lctb.AngA) || !double.IsNaN(lctb.AngB)) && (lctb.AngA != 0 || lctb.AngB != 0))
                                    hasBevelCuts = true;

                                if (movementIsDependent)
                                    hasBevelCuts = true;
                            }
                        }

                        // TS "\\5" maps to LASER and "\\9" to PLA; each later PLT lead overwrites
                        // the value, and other TS values leave it unchanged.
                        if (isPlt)
                        {
                            switch (lctb.TS)
                            {
                                case "\\5":
                                    macroCutType = ToolType.LASER;
                                    break;
                                case "\\9":
                                    macroCutType = ToolType.PLA;
                                    break;
                            }
                        }
                    }
                    else
                    {
                        currentPath.AddSubOperation(Paths.Fnc2HmiVertex(currentPath, lctb, modalPathFlags, unitMultiplier, isInch, false));
                    }
                }

                // Unload, dec and skel data attach to the most recent path and are dropped when no
                // path exists yet.
                if (block is UnloadBlock unl)
                {
                    if (currentPath != null)
                        Paths.AddUnloadInfo(currentPath, unl, unitMultiplier, isInch);
                }

                if (block is DecBlock dec)
                {
                    if (currentPath != null)
                        Paths.AddDecInfo(currentPath, dec, unitMultiplier, isInch);
                }

                if (block is MiscBlock msc)
                {
                    // Fnc2HmiMisc may return null, in which case nothing is nested.
                    var mcOp = Misc.Fnc2HmiMisc(piece, msc, unitMultiplier, isInch);
                    if (mcOp != null)
                        lastGroupNode.AddNestedOperation(mcOp);
                }

                if (block is SlotBlock slot)
                {
                    // Slots are the only converter here that also receives isPlt.
                    lastGroupNode.AddNestedOperation(Slot.Fnc2HmiSlot(piece, slot, unitMultiplier, isInch, isPlt));
                }

                if (block is MarkBlock mark)
                {
                    // With any positive engine value the node becomes Marking; each result of the
                    // mark converter is nested separately.
                    if (autoMarkingEngine > 0)
                        lastGroupNode.Attributes.NodeCustomType = NodeType.Marking;
                    var marks = Mark.Fnc2HmiMark(piece, mark, unitMultiplier, isInch, placehelderHeatnumber, placehelderSupplier);

                    foreach (var markNode in marks)
                        lastGroupNode.AddNestedOperation(markNode);
                }

                if (block is SkelBlock skel)
                {
                    // The scaled skeleton X becomes the path's remaining piece length, and a later
                    // skel block on the same path replaces it.
                    if (currentPath != null)
                        currentPath.Attributes.RemainingPieceLength = skel.X * unitMultiplier;
                }

                if (block is ShfBlock shf)
                {
                    lastGroupNode.AddNestedOperation(Shf.Fnc2HmiShf(piece, shf, unitMultiplier, isInch));
                }

                // A MiscBlock with T above 9000 has already passed the general misc branch above,
                // so it can yield both a misc operation and a magnet operation in the same node.
                if (block is MiscBlock mscb && mscb.T > 9000)
                {
                    lastGroupNode.AddNestedOperation(Mgn.Fnc2HmiMgn(piece, mscb, unitMultiplier, isInch));

                    // The node starts as MagnetPositionRaw and is refined by the drawing's last
                    // character: with engine 1 or 2, "A" gives tuning and "B" fine tuning; with
                    // engine 3 only "C" gives fine tuning.
                    lastGroupNode.Attributes.NodeCustomType = NodeType.MagnetPositionRaw;

                    if (autoMarkingEngine == 1 || autoMarkingEngine == 2)
                    {
                        if (fncPiece.Head.Drawing.Right(1) == "A")
                            lastGroupNode.Attributes.NodeCustomType = NodeType.MagnetPositionTuning;
                        else if (fncPiece.Head.Drawing.Right(1) == "B")
                            lastGroupNode.Attributes.NodeCustomType = NodeType.MagnetPositionFineTuning;
                    }
                    else if (autoMarkingEngine == 3)
                    {
                        if (fncPiece.Head.Drawing.Right(1) == "C")
                            lastGroupNode.Attributes.NodeCustomType = NodeType.MagnetPositionFineTuning;
                    }
                }

                if (block is MSawBlock msaw)
                {
                    lastGroupNode.AddNestedOperation(MSaw.Fnc2HmiMSaw(piece, msaw, unitMultiplier, isInch));
                }

                if (block is MhtaBlock mhta)
                {
                    lastGroupNode.AddNestedOperation(Mhta.Fnc2HmiMhta(piece, mhta, unitMultiplier, isInch));
                }
            }

            foreach (var node in groupNodes)
            {
                // With a positive engine value each node's sequence index becomes the integer
                // value of its custom type, so ordering follows the node type rather than the
                // group number.
                if (autoMarkingEngine > 0)
                    node.Attributes.SequenceIndex = (Int32)node.Attributes.NodeCustomType;

                mainNode.AddNestedOperation(node);
            }

            // All group nodes reach the piece through this single MAIN node.
            piece.AddOperation(mainNode);

            // A preview is generated only when the caller passed null or whitespace, which the
            // CFnc overload's default empty string does.
            if (String.IsNullOrWhiteSpace(preview))
                piece.SVGEntity = piece.UpdatePreview();

            // The caller receives this as hasBevelCuts.
            isPart = hasBevelCuts;

            return piece;
        }

        /// <summary>
        /// Serializes a plate program whose plate is the piece's length-by-width rectangle, with
        /// one nested part per path contour and one per hole-like operation, each placed at 0.001,
        /// 0.001 with no rotation.
        /// </summary>
        static String UpdatePreview(this PieceObject piece)
        {
            var length = piece.Attributes.Length; // Lunghezza: X
            var width = piece.Attributes.Width;   // Width: Y

            var plateContourSections = new List<ContourSection>
            {
                // Origin
                ContourSection.NewBeginning(0, 0),
                // First corner
                ContourSection.NewLine(length, 0),
                // Second corner
                ContourSection.NewLine(length, width),
                // Third corner
                ContourSection.NewLine(0, width),
                // Close
                ContourSection.NewClose()
            };

            // Only operations of the three path types are read; each one's additional items become
            // one contour.
            var rootOps = piece.Operations.Where(op => op.OperationType == OperationTypes.PATHC || op.OperationType == OperationTypes.PATHS || op.OperationType == OperationTypes.PATHM);

            Jalvavel.Hmi.Models.Preview.Part part = null;

            var nestedParts = new List<NestedPart>();

            var contours = new List<PartSegments>();

            foreach (var op in rootOps)
            {
                PartSegments contourSegments = new PartSegments();

                foreach (var seg in op.AdditionalItems)
                {
                    // The first item opens the contour at its point; later items with a non-zero
                    // radius become arcs of that absolute radius, with the sign of the radius
                    // giving the direction flag (positive is true), and the rest become lines.
                    bool isFirstSegment = (contourSegments.Count == 0);

                    if (isFirstSegment)
                        contourSegments.Add(ContourSection.NewBeginning(seg.Attributes.X, seg.Attributes.Y));

                    else if (Math.Abs(seg.Attributes.Radius) > 0)
                        contourSegments.Add(ContourSection.NewArc(seg.Attributes.X, seg.Attributes.Y, Math.Abs(seg.Attributes.Radius), seg.Attributes.Radius > 0,
                            false));

                    else
                        contourSegments.Add(ContourSection.NewLine(seg.Attributes.X, seg.Attributes.Y));
                }

                contours.Add(contourSegments);
            }

            // Sorts by bounding-box surface, largest first, so the contour with the largest
            // bounding box becomes Part_1; equal surfaces compare as equal.
            contours.Sort((ps1, ps2) => -Math.Sign(ps1.BoundingBox.Surface - ps2.BoundingBox.Surface));

            var partIndex = 0;

            foreach (var contourSegments in contours)
            {
                partIndex++;

                // Contour parts are numbered from 1 in sorted order, before any hole part.
                part = new Jalvavel.Hmi.Models.Preview.Part
                {
                    project = String.Empty,
                    index = partIndex,
                    name = $"Part_{partIndex}",
                    segments = contourSegments.ToArray()
                };

                var nestedPart = new NestedPart
                {
                    part = part,
                    x = 0.001,
                    y = 0.001,
                    t = 0
                };

                nestedParts.Add(nestedPart);
            }

            // Hole-like operations and slots follow the contours, and their numbers continue from
            // them: three contours make the first hole Part_4.
            var holes = piece.Operations.Where(op => op.OperationType == OperationTypes.HOL || op.OperationType == OperationTypes.DHOL || op.OperationType == OperationTypes.FHOL || op.OperationType == OperationTypes.BHOL || op.OperationType == OperationTypes.FLARE || op.OperationType == OperationTypes.DEBURR || op.OperationType == OperationTypes.POINT || op.OperationType == OperationTypes.BORE || op.OperationType == OperationTypes.TAP || op.OperationType == OperationTypes.SLOT);

            foreach (var op in holes)
            {
                var holePath = Hol.GetPath(op);

                // An operation whose Hol.GetPath returns null or nothing adds no part and takes no
                // number.
                if (holePath != null && holePath.Count > 0)
                {
                    PartSegments holeOpSegments = new PartSegments();

                    holeOpSegments.AddRange(holePath);

                    part = new Jalvavel.Hmi.Models.Preview.Part
                    {
                        project = String.Empty,
                        index = nestedParts.Count + 1,
                        name = $"Part_{nestedParts.Count + 1}",
                        segments = holeOpSegments.ToArray()
                    };

                    var nestedPart = new NestedPart
                    {
                        part = part,
                        x = 0.001,
                        y = 0.001,
                        t = 0
                    };

                    nestedParts.Add(nestedPart);
                }
            }

            var plateProgram = new PlateProgram
            {
                nestedParts = nestedParts.ToArray(),
                plateContourSections = plateContourSections.ToArray()
            };

            // The serialized plate program becomes the piece's SVGEntity in ToHmiPiece.
            return plateProgram.Serialize();
        }
    }
}
