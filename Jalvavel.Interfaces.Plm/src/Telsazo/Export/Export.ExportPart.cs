/*
 * Converts one CAD part into FNC part and bar entities, adds them to the shared fnc object, writes
 * that object to a file in the export folder and returns the path, or an empty string when the
 * part is skipped or an inner step fails. The conversion flags come from the export options and,
 * when fnc.Parameters.Tang equals 42.0 and absolute async is off, from the current rensarenStep.
 * In that mode the method can move the part's toolings to an origin found from the bench stop
 * positions, place magnets on rails, add misc blocks for each rail and append rail outlines and
 * any matching .cst file text to the written file. Class state such as options, fnc, rensarenStep,
 * plateXPosition and benchWorkArea is read and, in places, changed, so the result depends on
 * earlier calls. InvariantStreamWriter keeps the appended numbers independent of the system
 * culture.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using ValvoNia.Services.Cad.Extensions;
using ValvoNia.Services.Cad.Extensions.BenchWithMagnetsExtensions;
using ValvoNia.Services.Cad.Plate;
using Jalvavel.Fnc;
using Jalvavel.Fnc.BarBlock;
using Jalvavel.Fnc.Entity;
using Jalvavel.Fnc.PartBlock;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;

namespace Jalvavel.Interfaces.Plm.Telsazo.Export
{
	public partial class Export : IProjectExport
	{
  /// <summary>
  /// Builds and writes the export for iPart and returns the written path. A null or empty directory
  /// or a null part throws ArgumentNullException before the try block; any exception inside the try
  /// block is caught, so callers only see an empty or partly set return value. Nothing is converted
  /// and "" is returned when the part has no project or the project name is empty. When
  /// iAbsoluteAsync is false and Tang is 42.0, the step-specific bench handling below applies;
  /// otherwise only the option flags and the plain part and bar data are used.
  /// </summary>
  private string ExportPart(Part iPart, string iDirectoryPath, bool iAbsoluteAsync = false)
        {
            // Set to 1 only when MillingCycle is 0, otherwise 0; its only use is to derive
            // _isSideMachining.
            int _machiningSideTable;
            int _quantity = 0;
            int _numberOfBlockToAdd;

            var _fileName = "";

            var _translationVector = new Vector3D();
            BenchWithMagnetsConfiguration _configuration;
            MiscBlock _miscBlock;
            BenchWithMagnets _benchWithMagnets = null;

            // Check param
            if (string.IsNullOrEmpty(iDirectoryPath))
            {
                throw new ArgumentNullException(nameof(iDirectoryPath));
            }

            if (iPart is null)
            {
                throw new ArgumentNullException(nameof(iPart));
            }

            if (options.MillingCycle != 0)
            {
                _machiningSideTable = 0;
            }

            else
            {
                _machiningSideTable = 1;
            }

            // True for MillingCycle 0, where the table value is 1, and for MillingCycle 1, through
            // the second test; false for any other cycle, such as 2. It picks the step range in
            // which the origin and magnets are computed and decides whether the station number is
            // forced to 1.
            var _isSideMachining = _machiningSideTable != 0 || options.MillingCycle == 1;

            try
            {
                if (iPart.GetProject() != null)
                {
                    if (!string.IsNullOrEmpty(iPart.GetProject()
                                                     .Name))
                    {
                        // Nibbling changes the part before any conversion, so both the tooling
                        // translation and ToFnc below work on the converted holes.
                        if (options.NibblingOptions.ActivateConversion)
                        {
                            iPart.NibbleHoles(
                                              options.NibblingOptions);
                        }

                        // The profile code and name kept here are reused later for the bar head's
                        // profile and profile category.
                        var _profileInfo = iPart.GetProfile()
                                                .ToFnc();
                        var _prfEntity = new PartEntity
                                         {
                                                     Head =
                                                     {
                                                                 ProfilCode = _profileInfo.CP,
                                                                 Profil = _profileInfo.P
                                                     }
                                         };

                        //options

                        ConvertFncBlocks _options = 0;
                        // Every export starts from hole step distances; each enabled tooling
                        // option then ORs in its own block types.
                        _options = ConvertFncBlocks.EnableHoleStepDistances;

                        if (options.CopeTooling)
                        {
                            _options |= ConvertFncBlocks.Macro;
                            _options |= ConvertFncBlocks.Outline;
                        }

                        if (options.CutTooling)
                        {
                            _options |= ConvertFncBlocks.LeadCut;
                        }

                        if (options.DrillTooling)
                        {
                            _options |= ConvertFncBlocks.Hole;
                        }

                        if (options.MarkTooling)
                        {
                            _options |= ConvertFncBlocks.Mark;
                        }

                        if (options.NotchTooling)
                        {
                            _options |= ConvertFncBlocks.Notch;
                        }

                        if (options.ScribingTooling)
                        {
                            _options |= ConvertFncBlocks.Scribing;
                        }

                        // Without absolute async, absolute distances are added. When Tang is 42.0
                        // the whole set is then replaced per step, which drops the option tooling
                        // flags; a step that only ORs in Hole keeps HoleStep plus Absolute, and a
                        // step not listed keeps that base as well. For example, MillingCycle 2 at
                        // Step6 gives HoleStep | Absolute | Hole, MillingCycle 1 at Step4 gives
                        // HoleStep | FreeAbsolute | Mark | Scribing, and MillingCycle 3 keeps
                        // HoleStep | Absolute.
                        if (!iAbsoluteAsync)
                        {
                            _options |= ConvertFncBlocks.EnableAbsoluteDistances;

                            if (iAbsoluteAsync == false && fnc.Parameters.Tang == 42.0)
                            {
                                _options = ConvertFncBlocks.EnableHoleStepDistances | ConvertFncBlocks.EnableAbsoluteDistances;

                                if (options.MillingCycle == 0 || options.MillingCycle == 1)
                                {
                                    if (rensarenStep == RensarenStep.Step4)
                                    {
                                        _options = ConvertFncBlocks.EnableHoleStepDistances | ConvertFncBlocks.EnableFreeAbsoluteDistances | ConvertFncBlocks.Mark | ConvertFncBlocks.Scribing;
                                    }

                                    if (rensarenStep == RensarenStep.Step5)
                                    {
                                        _options = ConvertFncBlocks.EnableHoleStepDistances | ConvertFncBlocks.EnableFreeAbsoluteDistances;
                                    }

                                    if (rensarenStep == RensarenStep.Step6)
                                    {
                                        _options = ConvertFncBlocks.EnableHoleStepDistances | ConvertFncBlocks.Outline;
                                    }

                                    if (rensarenStep == RensarenStep.Step7)
                                    {
                                        _options = ConvertFncBlocks.EnableHoleStepDistances | ConvertFncBlocks.Outline;
                                    }

                                    if (rensarenStep == RensarenStep.Step9)
                                    {
                                        _options |= ConvertFncBlocks.Hole;
                                    }
                                }
                                else if (options.MillingCycle == 2)
                                {
                                    if (rensarenStep == RensarenStep.Step2)
                                    {
                                        _options = ConvertFncBlocks.EnableHoleStepDistances | ConvertFncBlocks.EnableFreeAbsoluteDistances;
                                    }

                                    if (rensarenStep == RensarenStep.Step3)
                                    {
                                        _options = ConvertFncBlocks.EnableHoleStepDistances | ConvertFncBlocks.Outline | ConvertFncBlocks.Mark | ConvertFncBlocks.Scribing;
                                    }

                                    if (rensarenStep == RensarenStep.Step4)
                                    {
                                        _options = ConvertFncBlocks.EnableHoleStepDistances | ConvertFncBlocks.Outline | ConvertFncBlocks.EnableFreeAbsoluteDistances;
                                    }

                                    if (rensarenStep == RensarenStep.Step6)
                                    {
                                        _options |= ConvertFncBlocks.Hole;
                                    }
                                }
                            }
                        }

                        // -1 marks the station number as unknown. It can be filled from the stop
                        // positions, then from an earlier display file, and is forced to 1 when
                        // not side machining.
                        _numberOfBlockToAdd = -1;
                        // Stays at the origin unless an outline contour is found below; its Y is
                        // passed to every chuck depth call for the rails.
                        var nestingPoint = new Point3D();

                        if (!iAbsoluteAsync && fnc.Parameters.Tang == 42.0)
                        {
                            try
                            {
                                // The rensarenStep comparisons use the enum's order. With side
                                // machining the bench is prepared up to Step3, otherwise up to
                                // Step1; in later steps _benchWithMagnets stays null, so no misc
                                // blocks or rail lines are produced.
                                if (rensarenStep <= RensarenStep.Step3 && _isSideMachining || rensarenStep <= RensarenStep.Step1 && !_isSideMachining)
                                {
                                    // A zero offset and vector are kept unless the stop position
                                    // branch replaces them, so magnets computed without that
                                    // branch are placed from the origin and no tooling is moved.
                                    var _beginOffset = new Point3D(0, 0, 0);

                                    _translationVector = new Vector3D(_beginOffset);
                                    // All bench sizes come from fnc.Parameters; DeltaX becomes the
                                    // first rail position, and MagnetPriority is Magnets only when
                                    // MagnetParking is positive, otherwise Rail.
                                    _configuration = new BenchWithMagnetsConfiguration
                                                     {
                                                                 NumberOfSection = fnc.Parameters.NumberOfSection,
                                                                 MagnetDistance = fnc.Parameters.MagnetDistance,
                                                                 RailsDistance = fnc.Parameters.RailsDistance,
                                                                 MagnetWidth = fnc.Parameters.MagnetWidth,
                                                                 MagnetOffset = fnc.Parameters.MagnetOffset,
                                                                 MagnetHeight = fnc.Parameters.MagnetHeight,
                                                                 FirstRail = fnc.Parameters.DeltaX,
                                                                 RailHeight = fnc.Parameters.RailHeight,
                                                                 RailWidth = fnc.Parameters.RailWidth,
                                                                 SectionDistance = fnc.Parameters.SectionDistance,
                                                                 MagnetPriority = fnc.Parameters.MagnetParking > 0
                                                                                          ? BenchWorkArea.Magnets
                                                                                          : BenchWorkArea.Rail
                                                     };

                                    // The origin from the stop positions is found one step earlier
                                    // than the magnets: up to Step1 when side machining, and only
                                    // at RensarenStep.No otherwise.
                                    if (rensarenStep <= RensarenStep.Step1 && _isSideMachining || rensarenStep == RensarenStep.No && !_isSideMachining)
                                    {
                                        // A known plate X position replaces the whole station list
                                        // with that one value, which also changes fnc.Parameters
                                        // for any later call.
                                        if (plateXPosition.HasValue)
                                        {
                                            fnc.Parameters.StationList.Clear();
                                            fnc.Parameters.StationList.Add(plateXPosition.Value);
                                        }

                                        // The origin is computed from the part, the bench
                                        // configuration, the current benchWorkArea field and the
                                        // station list; the translation vector then moves the part
                                        // onto that origin.
                                        _beginOffset = iPart.ComputeOriginFromStopPositions(_configuration
                                                            
                                                           , benchWorkArea
                                                           , fnc.Parameters.StationList);
                                        _translationVector = iPart.GetTranslationVector(_beginOffset);
                                        // The station number is the 1-based index of the origin's
                                        // X in the station list: with stations [100, 500] and an
                                        // origin X of 500 it is 2. A null origin gives 1, and an X
                                        // not in the list gives IndexOf -1 plus 1, which is 0.
                                        _numberOfBlockToAdd = _beginOffset == null ? 1 : fnc.Parameters.StationList.IndexOf(_beginOffset.X) + 1;
                                    }

                                    // At RensarenStep.No only the origin and station are found; in
                                    // every other step of the range the magnets are placed from
                                    // _beginOffset.
                                    if (rensarenStep != RensarenStep.No)
                                    {
                                        _benchWithMagnets = iPart.ComputeMagnetsPositions(
                                                                                          _configuration
                                                            , _beginOffset);
                                    }

                                    // Toolings are moved before ToFnc runs below, so the exported
                                    // geometry includes the shift; a zero-length vector or
                                    // RensarenStep.No leaves the part where it is.
                                    if (_translationVector.Length > 0)
                                    {
                                        if (rensarenStep != RensarenStep.No)
                                        {
                                            var _partToolings = iPart.GetToolings();
                                            foreach (var _tooling in _partToolings)
                                            {
                                                _tooling.TransformBy(
                                                                     new Translation3D(_translationVector));
                                            }
                                        }
                                    }

                                    if (rensarenStep <= RensarenStep.Step3 && _isSideMachining || rensarenStep <= RensarenStep.Step1 && !_isSideMachining)
                                    {
                                        // compute the centroid of the first standard contour
                                        var partToolings = iPart.GetToolings();
                                        // Only the first contour of type Outline is used; a null
                                        // toolings object, no match or a contour without curves
                                        // leaves nestingPoint at the origin.
                                        var cpNotcheDown = partToolings?.Contours
                                                                       .Where(_part => _part.Type ==
                                                                                       PartContourType.Outline
                                                                              )
                                                                       .FirstOrDefault();
                                        if (cpNotcheDown != null)
                                        {
                                            if (cpNotcheDown != null)
                                            {
                                                if (cpNotcheDown.Contour?.Curves?.Count > 0)
                                                {
                                                    // The centroid is taken from a polygonized clone of
                                                    // the outline's 3D path, cast through PartTooling to
                                                    // reach Path3D.
                                                    var _originalToolingPath = ((PartTooling)cpNotcheDown)
                                                                               .Path3D.Clone() as
                                                            Path3D;
                                                    _originalToolingPath.Polygonize(1);
                                                    nestingPoint = EyeshotHelper.GetCentroid(_originalToolingPath);
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            catch (Exception _exception)
                            {
                                // An error during this bench setup is shown to the user and the
                                // export goes on with the values set so far, for example a zero
                                // vector, null magnets or a station of -1.
                                MessageBox.Show(_exception.Message);
                            }
                        }

                        // The entity is built from the flags chosen above and from the part as it
                        // stands after nibbling and any translation.
                        _prfEntity = iPart.ToFnc(_options);

                        // set the contract, drawing and position names
                        _prfEntity.Head.Contract =
                                iPart.GetProject()
                                     .Name;
                        // First() throws when the part has no drawing, and likewise below when it
                        // has no assembly; the outer catch then makes the method return "".
                        _prfEntity.Head.Drawing =
                                iPart.GetDrawings()
                                     .First()
                                     .Name;
                        _prfEntity.Head.Position =
                                iPart.GetAssemblies()
                                     .First()
                                     .Name;

                        // When the station is still unknown after Step1, it is read from the
                        // part's earlier _Display export if that file exists. The last part read
                        // sets both the station and the benchWorkArea field, so the working area
                        // written below, and in later calls, follows that file.
                        if (!iAbsoluteAsync && fnc.Parameters.Tang == 42.0 && _numberOfBlockToAdd == -1 && rensarenStep > RensarenStep.Step1)
                        {
                            var _displayFileName = GetProjectExportFolder(iPart.GetProject()
                                                                      .Name,
                                                                 iPart.Name + "_Display",
                                                                 iDirectoryPath);
                            if (File.Exists(_displayFileName))
                            {
                                var _file = new CFnc(_displayFileName);
                                _file.Read();
                                foreach (var _part in _file.Parts)
                                {
                                    _numberOfBlockToAdd = _part.Head.StationNumber;
                                    benchWorkArea = (BenchWorkArea)_part.Head.WorkingArea;
                                }

                                _file.CloseFile();
                            }
                        }

                        // Outside side machining the station is always 1, whatever the stop
                        // positions or the display file gave.
                        if (!_isSideMachining)
                        {
                            _numberOfBlockToAdd = 1;
                        }

                        // In this mode the drawing name carries the step, so drawing D becomes
                        // D_Step4, and station, work area and the two boolean flags are copied
                        // from the values above, the booleans as 1 or 0.
                        if (!iAbsoluteAsync && fnc.Parameters.Tang == 42.0)
                        {
                            _prfEntity.Head.Drawing += "_" + rensarenStep.ToString();
                            _prfEntity.Head.StationNumber = _numberOfBlockToAdd;
                            _prfEntity.Head.WorkingArea = (int)benchWorkArea;

                            _prfEntity.Head.RunOffSkip = runOffSkip ? 1 : 0;
                            _prfEntity.Head.PointProbeEnable = pointProbeEnable ? 1 : 0;

                            // if the work area is not specified, use the whole bench.
                            if (_prfEntity.Head.WorkingArea == 0)
                            {
                                _prfEntity.Head.WorkingArea = (int)BenchWorkArea.TOP_AND_BOTTOM;
                            }
                        }


                        // Misc blocks are numbered from 9001 upward, two per rail: the first with
                        // the depth from GetChuckDeepthByPart(rail, true, ...) and the second with
                        // false, so with two rails T runs from 9001 to 9004.
                        if (_benchWithMagnets != null)
                        {
                            var _counter = 9000;
                            foreach (var _rail in _benchWithMagnets.Rails)
                            {
                                _counter++;
                                _miscBlock = new MiscBlock
                                             {
                                                     Y = GetChuckDeepthByPart(_rail, true, (nestingPoint.Y
                                                                                       .ToDouble()))
                                                             ,
                                                     T = _counter
                                             };
                                _prfEntity.Liste_PartBlock.Add(_miscBlock);

                                _counter++;
                                _miscBlock = new MiscBlock
                                             {
                                                     Y = GetChuckDeepthByPart(_rail, false, (nestingPoint.Y
                                                                                       .ToDouble()))
                                                             ,
                                                     T = _counter
                                             };
                                _prfEntity.Liste_PartBlock.Add(_miscBlock);
                            }
                        }

                        // The quantity adds, for each assembly link, its quantity times each
                        // drawing quantity of that assembly. Links of quantity 2 and 3, where the
                        // first assembly has drawings of quantity 1 and 4 and the second one
                        // drawing of quantity 1, give 2×1 + 2×4 + 3×1 = 13.
                        if (iPart.Assemblies?.Count > 0)
                        {
                            foreach (var _item in iPart.Assemblies)
                            {
                                var _multiplier = _item.Quantity;
                                var _assembly = _item.GetAssembly();
                                if (_assembly.Drawings?.Count > 0)
                                {
                                    foreach (var _drawing in _assembly.Drawings)
                                    {
                                        var _drawMultiplier = _drawing.Quantity;
                                        _quantity += _multiplier * _drawMultiplier;
                                    }
                                }
                            }
                        }

                        // Zero when the part has no assembly links or their assemblies have no
                        // drawings; the bar below gets the same quantity.
                        _prfEntity.Head.Quantity = _quantity;
                        _prfEntity.Head.Unite = FncUnit.Pieces;
                        _prfEntity.Head.Description = iPart.Description;


                        // set the gross and net weight from the part
                        _prfEntity.Head.GrossWeight = iPart.GrossWeight;
                        _prfEntity.Head.NetWeight = iPart.NetWeight;



                        
                        // The part and bar are added to the shared fnc, so they accumulate with
                        // anything added to it before this call.
                        fnc.Parts.Add(_prfEntity);

                        // create the bar and set its attributes from the part
                        var _barEntity = new BarEntity
                                         {
                                                 Head =
                                                 {
                                                             Material = matEntity.M,
                                                             Profile = _profileInfo.P,
                                                             ProfileCategory =
                                                                     _profileInfo.CP
                                                 }
                                         };
                        // The bar length prefers Lp, falls back to Lpc, and keeps BarEntity's own
                        // value when neither is positive.
                        if (_prfEntity.Head.Lp > 0)
                        {
                            _barEntity.Head.Length = _prfEntity.Head.Lp;
                        }
                        else if (_prfEntity.Head.Lpc > 0)
                        {
                            _barEntity.Head.Length = _prfEntity.Head.Lpc;
                        }

                        _barEntity.Head.Sa = _prfEntity.Head.Sa;
                        _barEntity.Head.Ta = _prfEntity.Head.Ta;
                        _barEntity.Head.Name = iPart.GetProject()
                                                    .Name + "_" + iPart.Name;
                        // With project P, part A and Step4 the bar is named P_A_Step4; outside
                        // this mode it stays P_A.
                        if (!iAbsoluteAsync && fnc.Parameters.Tang == 42.0)
                        {
                            _barEntity.Head.Name += "_" + rensarenStep.ToString();
                        }

                        _barEntity.Head.Quantity = _quantity;
                        _barEntity.Head.Unit = FncUnit.Pieces;
                        _barEntity.Head.NestingType = Jalvavel.Fnc.BarBlock.NestingType.AutomaticSimple;

                        // set the attributes of the sub part with the values we created earlier
                        var _barEntityPart = new PartBlock
                                             {
                                                     ProjectName =
                                                             _prfEntity.Head.Contract
                                                             ,
                                                     DrawingName =
                                                             _prfEntity.Head.Drawing
                                                             ,
                                                     PartName =
                                                             _prfEntity.Head.Mark
                                                             ,
                                                     AssemblyName =
                                                             _prfEntity.Head
                                                                       .Position
                                                             ,
                                                     Quantity = 1
                                             };
                        // The part block copies its names from _prfEntity after the step suffix
                        // was added, so its DrawingName matches the part's drawing; each bar
                        // counts one piece of its part.
                        _barEntity.PartCollection.Add(_barEntityPart);

                        //add the part to the FNC
                        fnc.Bars.Add(_barEntity);

                        // The file name follows the same suffix rule as the bar name. Since fnc
                        // holds every part and bar added so far, each write also contains those
                        // added by earlier calls.
                        _fileName = GetProjectExportFolder(iPart.GetProject()
                                                       .Name,
                                                  iPart.Name +
                                                  (!iAbsoluteAsync && fnc.Parameters.Tang == 42.0
                                                           ? "_" + rensarenStep.ToString() : ""),
                                                  iDirectoryPath);
                        // An empty name skips the write and is returned as it is.
                        if (!string.IsNullOrEmpty(_fileName))
                        {
                            fnc.WriteTo(_fileName);
                        }

                        // A failure while appending the rail lines or the .cst text resets the
                        // result to "", even though fnc was already written to the file.
                        try
                        {
                            if (!iAbsoluteAsync && fnc.Parameters.Tang == 42.0)
                            {
                                if (_benchWithMagnets != null)
                                {
                                    // append: true keeps the fnc content just written and adds the
                                    // rail lines after it; the invariant writer makes every
                                    // {0:0.00} value use '.' with two decimals.
                                    using (var _streamWriter = new InvariantStreamWriter(_fileName, append: true))
                                    {
                                        // For each rail two closed outlines are written, each a
                                        // rectangle MagnetWidth wide and MagnetHeight tall,
                                        // centred on the rail X and the absolute chuck depth. It
                                        // starts at the centre, goes to the right edge and round
                                        // the corners back to the right edge: with X 100, width
                                        // 40, height 20 and depth 50 the corners are (120, 60),
                                        // (80, 60), (80, 40) and (120, 40).
                                        foreach (var _rail in _benchWithMagnets.Rails)
                                        {
                                            _miscBlock = new MiscBlock();
                                            _miscBlock.Y = Math.Abs(
                                                                    GetChuckDeepthByPart(_rail, true, (nestingPoint.Y
                                                                                       .ToDouble())));

                                            _streamWriter.WriteLine(
                                                                    "9201  {0:0.00} {1:0.00}  0.00       0          ",
                                                                    _rail.XCoordinate, _miscBlock.Y);
                                            _streamWriter.WriteLine(
                                                                    "9201    {0:0.00}  {1:0.00}     0.00          0   ",
                                                                    _rail.XCoordinate + (fnc.Parameters.MagnetWidth / 2), _miscBlock.Y);
                                            _streamWriter.WriteLine(
                                                                    "9201    {0:0.00}  {1:0.00}     0.00          0   ",
                                                                    _rail.XCoordinate + (fnc.Parameters.MagnetWidth / 2), _miscBlock.Y
                                                                    + (fnc.Parameters.MagnetHeight / 2));
                                            _streamWriter.WriteLine(
                                                                    "9201    {0:0.00}  {1:0.00}     0.00          0   ",
                                                                    _rail.XCoordinate - (fnc.Parameters.MagnetWidth / 2), _miscBlock.Y
                                                                    + (fnc.Parameters.MagnetHeight / 2));
                                            _streamWriter.WriteLine(
                                                                    "9201    {0:0.00}  {1:0.00}     0.00          0   ",
                                                                    _rail.XCoordinate - (fnc.Parameters.MagnetWidth / 2), _miscBlock.Y
                                                                    - (fnc.Parameters.MagnetHeight / 2));
                                            _streamWriter.WriteLine(
                                                                    "9201    {0:0.00}  {1:0.00}     0.00          0   ",
                                                                    _rail.XCoordinate + (fnc.Parameters.MagnetWidth / 2), _miscBlock.Y
                                                                    - (fnc.Parameters.MagnetHeight / 2));
                                            _streamWriter.WriteLine(
                                                                    "9201    {0:0.00}  {1:0.00}     0.00          0   ",
                                                                    _rail.XCoordinate + (fnc.Parameters.MagnetWidth / 2), _miscBlock.Y);

                                            // For an activated bottom magnet, two lines mark the
                                            // lower corners at X minus and plus half the width,
                                            // each followed by 2 × MagnetOffset twice, since {2}
                                            // appears twice in the format.
                                            if (_rail.BottomMagnet.IsActivated)
                                            {
                                                _streamWriter.WriteLine(
                                                                        "9202   {0:0.00}  {1:0.00}  {2:0.00}   {2:0.00}",
                                                                        _rail.XCoordinate - (fnc.Parameters.MagnetWidth / 2), _miscBlock.Y
                                                                        - (fnc.Parameters.MagnetHeight / 2),
                                                                        2 * fnc.Parameters.MagnetOffset);
                                                _streamWriter.WriteLine(
                                                                        "9202   {0:0.00}  {1:0.00}  {2:0.00}   {2:0.00}",
                                                                        _rail.XCoordinate + (fnc.Parameters.MagnetWidth / 2), _miscBlock.Y
                                                                        - (fnc.Parameters.MagnetHeight / 2),
                                                                        2 * fnc.Parameters.MagnetOffset);
                                            }

                                            // The second outline uses the depth for false and runs
                                            // the rectangle the other way, lower edge first, and
                                            // marks the upper corners when the top magnet is
                                            // activated.
                                            _miscBlock = new MiscBlock();
                                            _miscBlock.Y = Math.Abs(
                                                                    GetChuckDeepthByPart(_rail, false, (nestingPoint.Y
                                                                                       .ToDouble())));

                                            _streamWriter.WriteLine(
                                                                    "9201  {0:0.00} {1:0.00}  0.00       0          ",
                                                                    _rail.XCoordinate, _miscBlock.Y);
                                            _streamWriter.WriteLine(
                                                                    "9201    {0:0.00}  {1:0.00}     0.00          0   ",
                                                                    _rail.XCoordinate + (fnc.Parameters.MagnetWidth / 2), _miscBlock.Y);
                                            _streamWriter.WriteLine(
                                                                    "9201    {0:0.00}  {1:0.00}     0.00          0   ",
                                                                    _rail.XCoordinate + (fnc.Parameters.MagnetWidth / 2), _miscBlock.Y
                                                                    - (fnc.Parameters.MagnetHeight / 2));
                                            _streamWriter.WriteLine(
                                                                    "9201    {0:0.00}  {1:0.00}     0.00          0   ",
                                                                    _rail.XCoordinate - (fnc.Parameters.MagnetWidth / 2), _miscBlock.Y
                                                                    - (fnc.Parameters.MagnetHeight / 2));
                                            _streamWriter.WriteLine(
                                                                    "9201    {0:0.00}  {1:0.00}     0.00          0   ",
                                                                    _rail.XCoordinate - (fnc.Parameters.MagnetWidth / 2), _miscBlock.Y
                                                                    + (fnc.Parameters.MagnetHeight / 2));
                                            _streamWriter.WriteLine(
                                                                    "9201    {0:0.00}  {1:0.00}     0.00          0   ",
                                                                    _rail.XCoordinate + (fnc.Parameters.MagnetWidth / 2), _miscBlock.Y
                                                                    + (fnc.Parameters.MagnetHeight / 2));
                                            _streamWriter.WriteLine(
                                                                    "9201    {0:0.00}  {1:0.00}     0.00          0   ",
                                                                    _rail.XCoordinate + (fnc.Parameters.MagnetWidth / 2), _miscBlock.Y);

                                            if (_rail.TopMagnet.IsActivated)
                                            {
                                                _streamWriter.WriteLine(
                                                                        "9202   {0:0.00}  {1:0.00}  {2:0.00}   {2:0.00}",
                                                                        _rail.XCoordinate - (fnc.Parameters.MagnetWidth / 2), _miscBlock.Y
                                                                        + (fnc.Parameters.MagnetHeight / 2),
                                                                        2 * fnc.Parameters.MagnetOffset);
                                                _streamWriter.WriteLine(
                                                                        "9202   {0:0.00}  {1:0.00}  {2:0.00}   {2:0.00}",
                                                                        _rail.XCoordinate + (fnc.Parameters.MagnetWidth / 2), _miscBlock.Y
                                                                        + (fnc.Parameters.MagnetHeight / 2),
                                                                        2 * fnc.Parameters.MagnetOffset);
                                            }
                                        }

                                        _streamWriter.Close();
                                    }
                                }


                                // The .cst file in iDirectoryPath is named from the project
                                // object's string form, the part name and the step; its whole text
                                // is appended after the rail lines and the file is then deleted,
                                // so it is used by one export only.
                                if (File.Exists(
                                                Path.Combine(iDirectoryPath, "" + iPart.GetProject() + "_" + iPart.Name +
                                                                             "_" + rensarenStep.ToString() + ".cst")))
                                {
                                    File.AppendAllText(
                                                       _fileName,
                                                       File.ReadAllText(
                                                                        Path.Combine(iDirectoryPath, "" + iPart.GetProject() + "_" + iPart.Name +
                                                                           "_" + rensarenStep.ToString() + ".cst")));

                                    File.Delete(
                                                Path.Combine(iDirectoryPath, "" + iPart.GetProject() + "_" + iPart.Name +
                                                                             "_" + rensarenStep.ToString() + ".cst"));
                                }
                            }
                        }

                        catch
                        {
                            _fileName = "";
                        }
                    }
                }
            }

            catch
            {
            }

            // Holds the written path, or "" when the part was skipped, the folder name was empty,
            // an exception came before the name was set, or the inner append failed; an exception
            // after the name is set but outside the inner try still returns that name.
            return _fileName;
        }

        /// <summary>
        /// StreamWriter whose FormatProvider is the invariant culture, so WriteLine with a
        /// composite format writes numbers the same way whatever the system culture is.
        /// </summary>
        private sealed class InvariantStreamWriter : StreamWriter
        {
            /// <summary>
            /// Opens iPath for writing, adding to the end of an existing file when append is true
            /// and overwriting it otherwise.
            /// </summary>
            public InvariantStreamWriter(string iPath, bool append) : base(iPath, append)
            {
            }

            public override IFormatProvider FormatProvider => CultureInfo.InvariantCulture;
        }
    }
}
