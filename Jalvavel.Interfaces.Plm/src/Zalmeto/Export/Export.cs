/*
 * Exports a set of CAM parts into a folder of fixed-width cutting and drilling files plus a job
 * header and a binary summary archive. Run picks the parts through one of three parameter kinds
 * and asks the user for the job setup. It then deletes and recreates the folder named by the
 * setup's Archive value and calls ExportPart for each part row, and finally calls EndPGM. Each
 * ExportPart call writes one numbered text file and appends one fixed-size binary record to
 * _finalContent, which EndPGM writes out as the archive file. Run does not reset _fileCounter or
 * _finalContent, so on a reused instance the file numbering continues and earlier records stay in
 * the archive.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.WorkstationType;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProfileItems;
using NormeLin;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Part;
using NormeLin.Plm.Ws;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
using Exception = System.Exception;
using Vector3D = ValvoNia.Cad.Geometry.Geometry3D.Vector3D;
using Core = ValvoNia;
using Encoding = System.Text.Encoding;
using Math = System.Math;

#endregion

namespace Jalvavel.Interfaces.Plm.Zalmeto.Export
{
    /// <summary>
    /// Implements <see cref="ILinkExport">ILinkExport</see> and <see cref="IProjectExport">IProjectExport</see> interfaces
    /// for  <see cref="Export"/>
    /// </summary>
    /// <seealso cref="Sp.Processes.Base.Link.ILinkExport" />
    /// <seealso cref="Sp.Processes.Base.Link.IProjectExport" />    
    [LinkObjectInfo(LinkObjectType.Zalmeto)]
    public class Export : IProjectExport
    {
        #region privateVariables

        /// <summary>
        /// The license feature is looked up in the constructor only when Manager is initialized; if
        /// it stays null, CheckLicense returns false and Run throws ProtectException before doing
        /// any work.
        /// </summary>
        private FeatureInfo _feature;
        /// <summary>
        /// The options start as defaults and are replaced by SetOptions or DeserializeOptions; Run
        /// also overwrites SetupProperty with the values confirmed in the setup dialog.
        /// </summary>
        private ExportOptions _options;
        /// <summary>
        /// This first holds the folder passed to Run and is then replaced by that folder combined
        /// with the Archive name; ExportPart's caller, EndPGM and GetExportFilePath all rely on the
        /// replaced value.
        /// </summary>
        private string _exportFolderPath;
        private bool _readOnly;
        /// <summary>
        /// Incremented before each written part file, so the first file gets number 0001, the
        /// second 0002, and so on.
        /// </summary>
        private int _fileCounter;
        // this byte[] will be written inside the archive file: the concatenated records of the exported parts
        private byte[] _finalContent;

        #endregion

        #region LinkItf Requirement

        /// <summary>
        ///     Returns <see langword="true" /> if the <see cref="ILinkExport" /> has options, otherwise
        ///     <see langword="false" />.
        /// </summary>
        public bool HasOptions => true;
        #endregion

        #region publicFunction

        /// <summary>
        /// Gets the name of the <see cref="ILinkExport" />.
        /// </summary>
        public string Name => Global.GetResString(Constants.ExportZalmetoSymaCutStringId);

        /// <summary>
        /// Workstations
        /// </summary>
        public List<WsType> Workstations => null;

        /// <summary>
        /// Create CAM
        /// </summary>
        public bool CreateCAM => true;

        /// <summary>
        /// Is mixed WS Type
        /// </summary>
        public bool IsMixedWSType
        {
            get { return false; }
        }

        /// <summary>
        /// Initializes a new instance of the export.
        /// </summary>
        public Export()
        {
            // When Manager is not initialized, _feature stays null and every later Run fails the
            // license check.
            if (Manager.Initialized)
            {
                _feature =
                    Manager.CompleteFeatureInfoList[Core.Base.Features.ElrarelExport];
            }

            _options = new ExportOptions();
        }

        /// <summary>
        /// Runs the specified link data.
        /// </summary>
        /// <param name="exportFolderPath"></param>
        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            // Licence control
            if (!CheckLicense())
                throw new ProtectException();

            // Exceptions other than a user cancel are logged through exportThreading and not
            // rethrown; the thread culture is restored in the finally block either way.
            try
            {
                // Cloning gives a writable copy, so the group-separator change below affects only
                // this thread's culture and not the shared Variables.Culture.
                var culture = (CultureInfo)Variables.Culture.Clone();
                // With an empty group separator, any grouped number formatting on this thread
                // writes no thousands separator into the fixed-width records.
                culture.NumberFormat.NumberGroupSeparator = String.Empty;
                Thread.CurrentThread.CurrentCulture = culture;

                var name = linkData.Name;

                // Default export to content folder and not selected:
                _exportFolderPath = exportFolderPath;

                // declare the part table
                Part_Table partTable = null;
                DataTable dispatchingData = null;
                // Only these three parameter kinds select parts; any other kind leaves partTable
                // null, and Run then writes nothing.
                if (parameters is ProjectExportParameters)
                {
                    var projectExportParameters = (ProjectExportParameters)parameters;
                    // The project route needs a valid MefId and a non-empty workstation list;
                    // otherwise partTable stays null.
                    if (projectExportParameters.MefId > -1 && projectExportParameters.WsIdList != null && projectExportParameters.WsIdList.Count > 0)
                    {
                        // Without a threading manager the export ends silently before any file or
                        // dialog.
                        if (exportThreading == null)
                            return;

                        var mefId = projectExportParameters.MefId;
                        if (string.IsNullOrEmpty(_exportFolderPath) || mefId <= -1) return;
                        if (projectExportParameters.WsIdList == null || projectExportParameters.WsIdList.Count <= 0 ||
                            projectExportParameters.WsIdList[0] <= -1) return;

                        partTable = Part_Factory.GetPartsFromMefAndWs(mefId, projectExportParameters.WsIdList);

                        NestBar_Factory.GetByMefAndBradavanWs(mefId, projectExportParameters.WsIdList, null, true);
                        Nesting_Factory.GetByMefId(mefId);
                        Ws_Factory.GetWsListForBarsByMef(mefId);

                    }
                }
                else if (parameters is FabricationJobExportParameters)
                {
                    var fabricationJobExportParameters = (FabricationJobExportParameters)parameters;
                    var nestingIdList = fabricationJobExportParameters.NestingIdList;

                    // The null-conditional makes a null list compare false, so a missing list
                    // skips this route like an empty one.
                    if (nestingIdList?.Count > 0 && fabricationJobExportParameters.NestingIdList[0] > -1)
                    {
                        if (exportThreading == null)
                            return;

                        // Parts and bars are taken from the first nesting id only, while
                        // Nesting_Factory receives the whole list.
                        partTable = Part_Factory.GetByNesId(fabricationJobExportParameters.NestingIdList[0]);
                        NestBar_Factory.GetByNesId(fabricationJobExportParameters.NestingIdList[0], false, true);
                        Nesting_Factory.GetByNesId(fabricationJobExportParameters.NestingIdList);
                    }
                }
                else if (parameters is DefaultExportParameters)
                {
                    // get the list of parts
                    var defaultExportParameters = (DefaultExportParameters)parameters;
                    // The selection route exports the parts of a single selection id.
                    if (defaultExportParameters.SelectionId > -1)
                    {
                        if (exportThreading == null)
                            return;

                        var selectionId = defaultExportParameters.SelectionId;
                        if (string.IsNullOrEmpty(_exportFolderPath) || selectionId <= -1)
                            return;

                        partTable = Part_Factory.GetBySlcId(selectionId);
                    }
                }

                // An empty part table shows no dialog and leaves the folder untouched.
                if (partTable != null && partTable.Count > 0)
                {

                    exportThreading.ReportProgress(0);

                    var progressReportRate = 0;

                    var n = 0;

                    // The setup dialog is shown once per Run before the folder is prepared; Cancel
                    // throws UserCanceledOperationException, which the catch below rethrows to the
                    // caller.
                    using (var formExportZalmeto = new FormManualSetupManager(_options.SetupProperty))
                    {
                        formExportZalmeto.Load();
                        if (formExportZalmeto.ShowDialog() == DialogResult.OK)
                            _options.SetupProperty = formExportZalmeto.SetupProperty;
                        else
                            throw new UserCanceledOperationException();
                    }

                    //string path para generar el filcom
                    _exportFolderPath = Path.Combine(_exportFolderPath, _options.SetupProperty.Archive);

                    // Any earlier export folder with the same Archive name is deleted recursively
                    // with all its files, so each run starts from an empty folder.
                    if (System.IO.Directory.Exists(_exportFolderPath))
                        System.IO.Directory.Delete(_exportFolderPath, true);

                    System.IO.Directory.CreateDirectory(_exportFolderPath);

                    // The manager loads the CAM 3D data for every row of the part table at the
                    // Default_7 level before the rows are iterated.
                    using (var cam3DPartTableManager = new Cam3DPartTableManager(partTable))
                    {

                        cam3DPartTableManager.Context.Level =Cam3DUpdateLevel.Default_7 ;
                        cam3DPartTableManager.Load();

                        foreach (var partRow in cam3DPartTableManager.Rows)
                        {
                            // Progress is taken before the part is exported; for 4 parts, n = 0 to
                            // 3 reports 0, 25, 50 and 75, so 100 is never reported by this loop.
                            progressReportRate = (int)(((float)n / (float)partTable.Count) * 100);
                            exportThreading.ReportProgress(progressReportRate);

                            // Each part is exported through the threading manager's InvokMethod.
                            // An exception raised there reaches the general catch and stops the
                            // loop, so EndPGM is not reached and no job or archive file is
                            // written.
                            exportThreading.InvokMethod(() => ExportPart(partRow, _exportFolderPath, dispatchingData));
                            n++;

                            Log.WriteLine(LogEventType.Debug, Global.GetResString(LogMessageIds.ExportPartReportText));

                        }
                        // EndPGM runs once after all parts, because it needs every record already
                        // appended to _finalContent.
                        EndPGM();
                    }

                }
            }
            catch (UserCanceledOperationException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Exceptions other than a cancel end up here as a log entry, and Run returns
                // normally to its caller.
                exportThreading?.AddLogMessage(ex);
            }
            finally
            {
                // The culture set at the start is replaced with Variables.Culture on every exit
                // path, including cancel.
                Thread.CurrentThread.CurrentCulture = Variables.Culture;
            }
        }

        private string GetExportFilePath()
        {
            // Asks Core.Base.Directory for a path in the current export folder using the
            // "Nesting_Parts_" prefix and the .mcx extension.
            return Core.Base.Directory.GetExportFilePath(_exportFolderPath, "Nesting_Parts_", ".mcx");
        }

        private void ExportPart(Cam3DPartRowManager partRow, string exportPath, DataTable dispatchingData)
        {
            // SaveAfterRun is set to true on the shared options each time a part is exported.
            _options.SaveAfterRun = true;

            if (string.IsNullOrEmpty(exportPath))
                throw new ArgumentNullException(nameof(exportPath));


            if (partRow == null)
                throw new ArgumentNullException(nameof(partRow));

            // Any exception while exporting this part is passed on to Run, which logs it; the
            // remaining parts and the archive are then not written.
            try
            {
                var camPart = partRow.Cam3D;

                // A part is written only if it is of type Part and has a first project-structure
                // part whose project exists and has a name. Anything else is skipped without using
                // a file number or adding an archive record.
                if (camPart != null && camPart.Type == Cam3DType.Part)
                {
                    var camItemData = camPart.ProjectStructure.Parts.GetFirst();

                    if (camItemData != null)
                    {
                        if (camItemData.GetProject() != null)
                        {
                            if (!string.IsNullOrEmpty(camItemData.GetProject().Name))
                            {
                                // The geometry is reset and transformed before the toolings are
                                // read, so the written contour and hole coordinates already
                                // include the height offset and the chosen symmetry.
                                ClearGeometry(camItemData);

                                // The total quantity is the sum, over every assembly and each of
                                // its drawings, of assembly quantity times drawing quantity. For
                                // example, assembly quantity 2 with drawings of quantity 3 and 1
                                // gives 2*3 + 2*1 = 8. A part with no assemblies gets 0.
                                var quantityPartTimesQuantityAssm = 0;

                                if (camItemData.Assemblies != null && camItemData.Assemblies.Count > 0)
                                {
                                    foreach (var partAssembly in camItemData.Assemblies)
                                    {
                                        var quantityPartAssembly = partAssembly.Quantity;
                                        var assembly = partAssembly.GetAssembly();
                                        if (assembly.Drawings != null &&
                                            assembly.Drawings.Count > 0)
                                        {
                                            foreach (var assemblyDrawing in assembly.Drawings)
                                            {
                                                var quantityEnsamblyDrawing =
                                                    assemblyDrawing.Quantity;
                                                quantityPartTimesQuantityAssm +=
                                                    quantityPartAssembly *
                                                    quantityEnsamblyDrawing;
                                            }
                                        }
                                    }
                                }

                                string exportFolderPath =exportPath;

                                UnitConverter mUnitConverterUtil = new UnitConverter();
                                mUnitConverterUtil.SP_Type = MeasurementType.Length;
                                mUnitConverterUtil.SP_Unite = camItemData.Unit;

                                // Export the file
                                _fileCounter++;
                                // The file name is the Archive name followed by the counter with
                                // at least four digits and no extension. For example, Archive
                                // "JOB" and counter 7 give "JOB0007", and counter 10000 gives
                                // "JOB10000".
                                var fileName = _options.SetupProperty.Archive +
                                               _fileCounter.ToString("0000");
                                // The part file is overwritten rather than appended and is written
                                // in code page 1250; every record below is padded to 40 characters
                                // with no line breaks between records.
                                using (var fileCnc = new StreamWriter(Path.Combine(exportFolderPath, fileName), false,
                                    Encoding.GetEncoding(1250)))
                                {
                                    var toolings = camItemData.GetToolings();
                                    if (toolings != null && toolings.Count > 0)
                                    {
                                        // Contour records and their FIG terminator are written
                                        // only when the toolings contain at least one contour.
                                        var dimensionsForRectangularCuts = camItemData.GetToolings().Contours;
                                        if (dimensionsForRectangularCuts != null &&
                                            dimensionsForRectangularCuts.Count > 0)
                                        {
                                            foreach (var partContour in camItemData.GetToolings().Contours)
                                            {
                                                foreach (var curve3D in partContour.Path3D.Curves)
                                                {
                                                    // Only the start point of each curve is written, one
                                                    // 40-character record per curve, so the end point of
                                                    // the last curve of a contour does not get its own
                                                    // record.
                                                    fileCnc.Write(FormatToolingCoordinate(
                                                        curve3D.StartPoint.X,
                                                        curve3D.StartPoint.Y));
                                                }
                                            }
                                            // This terminator closes the whole contour block once,
                                            // after all contours.
                                            fileCnc.Write("FIG9999999".PadRight(40));
                                        }
                                    }

                                    // This header record is always written. For example, IX = 12
                                    // and IY = 5 give "E100X0012Y0005FFFFF000010 ", padded to 40
                                    // characters.
                                    fileCnc.Write(
                                        ("E100" + "X" +
                                        _options.IX.ToString("0000") +
                                         "Y" + _options.IY.ToString("0000") +
                                         "FFFFF000010 ").PadRight(40));

                                    string description = camItemData.Description;
                                    if (description != null && description.Length > 0)
                                    {
                                        // The description is cut to 38 characters so that the "O"
                                        // prefix plus the text stays within the 40-character
                                        // record.
                                        var firstCharacter = camItemData.Description.Length > 38
                                            ? camItemData.Description.Substring(0, 38)
                                            : camItemData.Description;
                                        fileCnc.Write(("O" + firstCharacter).PadRight(40));
                                    }

                                    //Holes with direction must write after text line
                                    var toolingDetail = camItemData.GetToolings();
                                    var holes = toolingDetail != null && toolingDetail.Holes?.Count > 0
                                        ? camItemData.GetToolings().Holes
                                        : null;
                                    var holesWithDirection = new List<JalnoRa>();
                                    var verticalHolesOrder = new List<JalnoRa>();
                                    if (holes != null)
                                    {
                                        foreach (var partHole in holes)
                                        {
                                            // Each hole is wrapped in a JalnoRa built from the
                                            // hole, 0 and the options; X, Y and Diameter are then
                                            // read from the wrapper rather than from the raw hole.
                                            holesWithDirection.Add(new JalnoRa(partHole, 0, _options));
                                        }
                                        // Sorting by Y and then by X puts holes with equal Y next
                                        // to each other in ascending X, which the zigzag pass
                                        // below relies on.
                                        verticalHolesOrder = holesWithDirection.OrderBy(item => item.Y)
                                            .ThenBy(item => item.X).ToList();
                                    }

                                    // The zigzag pass groups consecutive holes whose Y is within
                                    // 0.01 of the group's first hole. It reverses every other
                                    // group, starting with the first. For example, holes at Y=10
                                    // with X=1,2,3 and at Y=20 with X=4,5 come out as 3,2,1,4,5.
                                    // The swap loop exchanges items m and startIdx+i-1-m up to the
                                    // group's midpoint.
                                    if (verticalHolesOrder != null)
                                    {
                                        //Orientation column order zigzag
                                        bool invert = false;
                                        for (var i = 0; i < verticalHolesOrder.Count;)
                                        {
                                            double colIndex = verticalHolesOrder[i].Y;
                                            int startIdx = i;
                                            while (i < verticalHolesOrder.Count &&
                                                   Math.Abs(colIndex - verticalHolesOrder[i].Y) < 0.01)
                                                i++;
                                            if (!invert)
                                                for (int m = startIdx; m < (i + startIdx) / 2; m++)
                                                {
                                                    var aux = verticalHolesOrder[m];
                                                    verticalHolesOrder[m] = verticalHolesOrder[startIdx + i - 1 - m];
                                                    verticalHolesOrder[startIdx + i - 1 - m] = aux;
                                                }
                                            invert = !invert;
                                        }
                                    }


                                    if (verticalHolesOrder != null)
                                    {
                                        foreach (var item in verticalHolesOrder)
                                        {
                                            // Each hole gets one drill record in zigzag order.
                                            fileCnc.Write(FormatDrillCoordinate(item.X, item.Y, item.Diameter));
                                        }
                                    }

                                    // The hole terminator is written even when the part has no
                                    // holes.
                                    fileCnc.Write("FIH99999999".PadRight(40));

                                    // The binary record is built in memory and copied out before
                                    // the stream is disposed; leaveOpen keeps the BinaryWriter
                                    // from closing the stream first.
                                    using (var memoryStream = new MemoryStream())
                                    using (var writerToCam = new BinaryWriter(memoryStream, Encoding.ASCII, true))
                                    {
                                        // Each record has a fixed 77-byte layout. It holds 15
                                        // bytes of part name, 15 of first assembly name, 15 of
                                        // project name and 8 of material name. Then come a 4-byte
                                        // float weight and three 4-byte little-endian integers
                                        // (quantity, 0, quantity), followed by 8 bytes of file
                                        // name.
                                        FormatField(camItemData.Name, 15, writerToCam);
                                        FormatField(camItemData.GetAssemblies()?.FirstOrDefault()?.Name, 15, writerToCam);
                                        FormatField(camItemData.GetProject().Name, 15, writerToCam);
                                        FormatField(camItemData.GetMaterial().Name, 8, writerToCam);
                                        writerToCam.Write((float)camItemData.NetWeight);
                                        writerToCam.Write(quantityPartTimesQuantityAssm);
                                        writerToCam.Write(0);
                                        writerToCam.Write(quantityPartTimesQuantityAssm);
                                        FormatField(fileName, 8, writerToCam);
                                        memoryStream.Position = 0;
                                        // The first record starts the array and later ones are
                                        // appended, so the archive lists the records in the same
                                        // order as the numbered part files.
                                        _finalContent = _finalContent?.Concat(memoryStream.ToArray()).ToArray() ??
                                                     memoryStream.ToArray();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        public void EndPGM()
        {
            // The job header file is always named _SHUFEJOB.PGM and holds the single line built by
            // FormatFilcom from the setup.
            var shuffilePgm = new StreamWriter(Path.Combine(_exportFolderPath, "_SHUFEJOB.PGM"),
                false,
                Encoding.GetEncoding(1250));

            shuffilePgm.WriteLine(FormatFilcom(_options.SetupProperty));

            shuffilePgm.Close();

            // The archive file has the Archive name with no extension and is placed inside the
            // folder of the same name; if no part was written, it is created empty.
            File.WriteAllBytes(Path.Combine(_exportFolderPath, _options.SetupProperty.Archive), _finalContent ?? new byte[0]);
        }
        /// <summary>
        /// Builds the 89-character job header line from the setup as fixed-width fields:
        /// 15+10+10+10+20+8+5+3+4+4. The material field is always blank and the load type is always
        /// "RIP".
        /// </summary>
        public string FormatFilcom(Setup setup)
        {
            var result = "";

            var orderNo = setup.OrderNumber;
            var createDate = setup.OrderDate;
            var deliveryDate = setup.DeliveryDate;
            var customCode = setup.CustomerCode;
            var archive = setup.Archive;
            var material = "";
            var orderName = setup.JobName;
            try
            {
                result = FormatField(orderNo, 15)
                         + FormatField(createDate, 10)
                         + FormatField(deliveryDate, 10)
                         + FormatField(customCode, 10)
                         + FormatField(archive, 20)
                         // material default 
                         + FormatField(material, 8)
                         // filler
                         + FormatField(string.Empty, 5)
                         // Loadtype
                         + FormatField("RIP", 3)
                         // Job name
                         + FormatField(orderName, 4)
                         // Reserved for future usage
                         + FormatField(string.Empty, 4)
                    ;
            }
            catch (Exception ex)
            {
                // If building the line throws, only the message goes to the console and an empty
                // string is returned, so EndPGM then writes an empty line.
                Console.WriteLine("ERROR EN DATOS CIEGOS!! - " + ex.Message);
            }

            return result;
        }
        /// <summary>
        /// Truncates or right-pads with spaces to exactly fieldLength characters, and null counts
        /// as empty. For example, "ABCDEFG" with length 4 gives "ABCD", and "AB" gives "AB  ".
        /// </summary>
        private static string FormatField(string value, int fieldLength)
        {
            if (value == null) value = string.Empty;

            if (value.Length > fieldLength)
                return value.Substring(0, fieldLength);

            else
                return value.PadRight(fieldLength, ' ');
        }
        /// <summary>
        /// The "000" format rounds to an integer with at least three digits, which is then
        /// left-padded to 7. For example, X=12.6 and Y=-4 give "X    013Y   -004", padded to 40.
        /// </summary>
        private string FormatToolingCoordinate(double X, double Y)
        {
            return (("X" +
                     X.ToString("000")
                         .PadLeft(7) +
                     "Y" +
                     Y.ToString("000")
                         .PadLeft(7))
                .PadRight(40));
        }

        /// <summary>
        /// Coordinates are rounded to integers with at least four digits and the diameter is
        /// rounded with Math.Round's default to-even rule. For example, X=150.4, Y=30 and diameter
        /// 8.5 give "F   0150C   0030V008".
        /// </summary>
        private string FormatDrillCoordinate(double X, double Y, double diameter)
        {
            return (("F" +
                     X.ToString("0000")
                         .PadLeft(7) +
                     "C" +
                     Y.ToString("0000")
                         .PadLeft(7) +
                     "V" +
                     ((int)Math.Round(diameter))
                         .ToString("000"))
                .PadRight(40));
        }



        /// <summary>
        /// Resets the transformations of the part, moves it by half of the profile height
        /// and applies the configured profile symmetry.
        /// </summary>
        private void ClearGeometry(ValvoNia.Cad.Cam3D.ProjectStructure.Part localPart)
        {
            // Starting from an untransformed part makes the offset and rotation added below the
            // only transformations applied.
            localPart.ClearAllTransformations();

            var profile = localPart.GetProfile();

            // Without a profile item the length stays 0, so the shift after a flip becomes zero.
            ProfileItem beam = localPart.GetProfileItem();
            double length = 0;
            if (beam != null)
            {
                length = beam.Length;
            }

            bool rotationSymmetry = false, transpositionSymmetry = false;

            if (profile != null)
            {
                // The Y offset by half the profile height, and the symmetry choice, apply only
                // when the part has a profile; without one, no symmetry is applied.
                localPart.AddOffset(new ValvoNia.Cad.Cam3D.Cam3DItemData.Cam3DItemOffset(new Vector3D(0,
                    profile.GetHeight() / 2, 0)));

                // Both flags start false, so each toggle here simply sets the flag chosen by the
                // configured profile symmetry.
                switch (_options.Export.Symmetries.BProfileSymmetry)
                {
                    case SymmetryType.NOSYMMETRY:
                        break;
                    case SymmetryType.SYMMETRY_OX:
                        rotationSymmetry = !rotationSymmetry;
                        break;
                    case SymmetryType.SYMMETRY_OY:
                        transpositionSymmetry = !transpositionSymmetry;
                        break;
                    case SymmetryType.SYMMETRY_OX_OY:
                        rotationSymmetry = !rotationSymmetry;
                        transpositionSymmetry = !transpositionSymmetry;
                        break;
                }
            }

            // Both symmetries give a Y-axis flip and OY alone gives an X-axis flip, each followed
            // by a shift of the profile length along X. OX alone gives a Z-axis flip with no
            // shift.
            if (transpositionSymmetry & rotationSymmetry)
            {
                localPart.AddRotation(RotationType.FY180);
                localPart.AddOffset(new ValvoNia.Cad.Cam3D.Cam3DItemData.Cam3DItemOffset(new Vector3D(length, 0, 0)));
            }
            else if (transpositionSymmetry)
            {
                localPart.AddRotation(RotationType.FX180);
                localPart.AddOffset(new ValvoNia.Cad.Cam3D.Cam3DItemData.Cam3DItemOffset(new Vector3D(length, 0, 0)));
            }
            else if (rotationSymmetry)
            {
                localPart.AddRotation(RotationType.FZ180);
            }

            // The added offsets and rotations take effect on the geometry only after this call.
            localPart.ApplyAllTransformations();
        }

        /// <summary>
        /// Display options dialog.
        /// </summary>
        /// <returns>The result of the options dialog.</returns>
        public DialogResult ShowDialogOptions()
        {
            var result = DialogResult.None;
            // The read-only flag set through SetReadOnly is passed to the options form.
            using (var formExportOptions = new FormExportOptionsManager(_options, _readOnly))
            {
                formExportOptions.Load();

                result = formExportOptions.ShowDialog();
            }

            return result;
        }

        /// <summary>
        /// Sets the options.
        /// </summary>
        /// <param name="options">The options.</param>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                // A non-null object of any other options type is rejected; null is ignored and the
                // current options are kept.
                if (options is ExportOptions exportOptions == false)
                    throw new ArgumentOutOfRangeException();

                _options = exportOptions;
            }
        }

        /// <summary>
        /// Gets the options.
        /// </summary>
        /// <returns></returns>
        public LinkOptions GetOptions()
        {
            return _options;
        }

        /// <summary>
        /// Sets the _readOnly flag.
        /// </summary>
        /// <returns></returns>
        public void SetReadOnly(bool value)
        {
            _readOnly = value;
        }

        #endregion

        #region end publicFunction

        public bool CheckLicense()
        {
            // The export is licensed only when the feature was found at construction and reports
            // itself valid.
            return _feature != null && _feature.IsValid;
        }

        /// <summary>
        /// Saves the in chars.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="length">The length.</param>
        /// <param name="bw">The out writer.</param>
        static void FormatField(string value, int length, BinaryWriter bw)
        {
            // Null becomes empty, and characters are encoded as ASCII, so non-ASCII characters
            // become '?'. The result is cut to length bytes or padded with zero bytes; for
            // example, "AB" with length 4 gives 41 42 00 00.
            if (value == null) value = string.Empty;
            var valueInBytes = Encoding.ASCII.GetBytes(value);
            if (valueInBytes.Length > length)
            {
                bw.Write(valueInBytes, 0, length);
            }
            else if (valueInBytes.Length == length)
            {
                bw.Write(valueInBytes);
            }
            else
            {
                bw.Write(valueInBytes);
                for (int i = valueInBytes.Length; i < length; i++)
                {
                    bw.Write((byte)0);
                }
            }
        }

        /// <summary>
        /// Deserialize options from XML.
        /// </summary>
        public void DeserializeOptions(string xml)
        {
            // If the XML does not deserialize to ExportOptions, the options fall back to defaults
            // instead of staying null.
            _options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;

            if (_options is null)
                _options = new ExportOptions();
        }

        /// <summary>
        /// Serializes the options to XML.
        /// </summary>
        public string SerializeOptions()
        {
            // Serializes whatever options are current, including a SetupProperty set by an earlier
            // Run.
            return LinkDllLoader.Serialize(_options);
        }

        #endregion
    }
}
