/*
 * Exposes production-feedback data through two repositories that are built from the same optional
 * token. The first repository reads and saves companies, workstations, parts, bars, bundles,
 * operations, reference data and documents. The second starts, pauses, resumes, stops and cancels
 * time tracking. Many read methods fetch entities from the first repository and then hand them to
 * the second, so tracking info is added before they are returned. Three methods turn an assembly,
 * a part or a nest bar into WebGL text by running a converter that writes into a memory stream.
 * One method renders a plate nesting EMF file into a Base64 PNG, and the constructor makes sure a
 * shared LocalSettings instance exists.
 */
using ValvoNia.Base;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Part;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Plm.WebGL;
using Jalvavel.Rest.FeedbackMobile.Model;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback.TimeTracking;
using Jalvavel.Rest.FeedbackMobile.Model.Shipping;
using Part = Jalvavel.Rest.FeedbackMobile.Model.Feedback.Part;
using AssemblyPart = Jalvavel.Rest.FeedbackMobile.Model.Feedback.AssemblyPart;
using Jalvavel.Rest.FeedbackMobile.Repository;
using System;
using Core = ValvoNia;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace Jalvavel.Rest.FeedbackMobile.Service
{
    /// <summary>
    /// Holds no state besides the two repositories, so each instance works with the token it was
    /// built with; methods add no validation or exception handling of their own, so repository
    /// errors reach the caller.
    /// </summary>
    public class FeedbackMobileService
    {

        #region Private declaration

        /// <summary>
        /// Reads and saves production entities, workstations, operations, reference data and
        /// documents.
        /// </summary>
        private FeedbackMobileRepository feedbackMobileRepository;
        /// <summary>
        /// Adds tracking info to fetched entities and operations, and runs the start, pause,
        /// resume, stop, cancel and partial production calls.
        /// </summary>
        private TimeTrackingRepository timeTrackingRepository;

        #endregion

        #region Constructor

        /// <summary>
        /// The token is handed unchanged to both repositories, so the default null reaches both as
        /// null.
        /// </summary>
        public FeedbackMobileService(string token = null)
        {
            // Variables.LocalSettings is static state shared by every instance; it is created only
            // when absent, so an existing instance is never replaced, and it is set before either
            // repository is constructed.
            if (Variables.LocalSettings == null)
            {
                Variables.LocalSettings = new LocalSettings();
            }
            feedbackMobileRepository = new FeedbackMobileRepository(token);
            timeTrackingRepository = new TimeTrackingRepository(token);
        }

        #endregion

        #region Public methods

        public Company GetCompany(int cpyId)
        {
            return feedbackMobileRepository.GetCompany(cpyId);
        }

        public List<Company> GetCompaniesByEmployeeId(int empId)
        {
            return feedbackMobileRepository.GetCompaniesByEmployeeId(empId);
        }

        /// <summary>
        /// withLastActivity defaults to false and is forwarded unchanged along with the employee
        /// and company ids.
        /// </summary>
        public List<Workstation> GetWorkstations(int empId, int cpyId, bool withLastActivity = false)
        {
            return feedbackMobileRepository.GetWorkstationsByEmployeeIdCompanyId(empId, cpyId, withLastActivity);
        }

        public Workstation GetProcessingForWorkstation(int empId, int cpyId, int wsId)
        {
            return feedbackMobileRepository.GetProcessingForWorkstation(empId, cpyId, wsId);
        }

        public List<GuidPart> GetGuidPartsForAssembly(int pcsId, int jobId)
        {
            return feedbackMobileRepository.GetGuidPartsForAssembly(pcsId, jobId);
        }

        public List<GuidPart> GetGuidPartsForSubAssembly(int pcsId, int jobId)
        {
            return feedbackMobileRepository.GetGuidPartsForSubAssembly(pcsId, jobId);
        }

        /// <summary>
        /// Writes through to the repository with the job and part as given; nothing is returned, so
        /// a failure surfaces only as an exception.
        /// </summary>
        public void SaveGuidsForChecking(int empId, int jobId, Part part)
        {
            feedbackMobileRepository.SaveGuidsForChecking(empId, jobId, part);
        }

        public OfflineDatas GetOfflineData(int empId, int cpyId, int wsId)
        {
            return feedbackMobileRepository.GetOfflineData(empId, cpyId, wsId);
        }

        /// <summary>
        /// Counterpart of GetOfflineData: the same OfflineDatas type is read per employee, company
        /// and workstation, but written back with the employee id alone.
        /// </summary>
        public void SaveOfflineData(int empId, OfflineDatas offlineDatas)
        {
            feedbackMobileRepository.SaveOfflineData(empId, offlineDatas);
        }

        public List<WsNextPrev> GetWorkstationsNextProcess(int employeeId, int cpyId, int pcsId)
        {
            return feedbackMobileRepository.GetWorkstationsNextProcess(employeeId, cpyId, pcsId);
        }

        public List<WsNextPrev> GetWorkstationsPreviousProcess(int employeeId, int cpyId, int pcsId)
        {
            return feedbackMobileRepository.GetWorkstationsPreviousProcess(employeeId, cpyId, pcsId);
        }

        /// <summary>
        /// The public name differs from the repository call GetCompanyConfiguration; only the
        /// company id selects the configuration.
        /// </summary>
        public ConfigurationFbk GetConfiguration(int cpyId)
        {
            return feedbackMobileRepository.GetCompanyConfiguration(cpyId);
        }

        /// <summary>
        /// Fetches the parts for the workstation, passes them to the tracking repository as
        /// ProductionEntity items in a new list built by Cast and ToList, then returns the list it
        /// fetched rather than the cast list; bars, bundles and the processing lookups below repeat
        /// this fetch-then-enrich pattern.
        /// </summary>
        public List<Part> GetParts(int employeeId, int cpyId, int wsId)
        {
            var parts = feedbackMobileRepository.GetParts(employeeId, cpyId, wsId);
            timeTrackingRepository.AddTrackingInfoToProdEntities(employeeId, parts.Cast<ProductionEntity>().ToList());
            return parts;

        }

        /// <summary>
        /// Same enrichment as GetParts, but the parts are selected by mefId and workstation instead
        /// of company and workstation.
        /// </summary>
        public List<Part> GetPartsByMefIdWsId(int empId, int mefId, int wsId)
        {
            var parts = feedbackMobileRepository.GetPartsByMefIdWsId(empId, mefId, wsId);
            timeTrackingRepository.AddTrackingInfoToProdEntities(empId, parts.Cast<ProductionEntity>().ToList());
            return parts;
        }

        /// <summary>
        /// A single part goes through AddTrackingInfoToProdEntity, and the repository result is
        /// passed on without a null check.
        /// </summary>
        public Part GetPart(int employeeId, int cpyId, int wsId, int pcsId)
        {
            var part = feedbackMobileRepository.GetPart(employeeId, cpyId, wsId, pcsId);
            timeTrackingRepository.AddTrackingInfoToProdEntity(employeeId, part);
            return part;
        }

        /// <summary>
        /// Unlike the other part lookups, parts found by keydiId are returned without tracking
        /// info.
        /// </summary>
        public List<Part> GetPartsByKeydiId(int employeeId, int cpyId, int keydiId)
        {
            return feedbackMobileRepository.GetPartsByKeydiId(employeeId, cpyId, keydiId);
        }

        /// <summary>
        /// Returns the WebGL output for the assembly as text, or an empty string when no assembly
        /// row is found or the converter writes nothing.
        /// </summary>
        public string GetAssembly3D(int assId)
        {
            var result = String.Empty;
            using (var toMemoryStream = new MemoryStream())
            {
                // The second argument, false, is passed to the factory as is; a null or empty
                // result skips conversion and leaves result empty.
                var assembly = Assembly_Factory.GetById(assId, false);
                if (assembly != null && assembly.Count > 0)
                {
                    // The stream is read only after this block ends, so anything the converter
                    // writes while being disposed is already in the stream by then.
                    using (var processor = new ConvertAssemblyToWebGL(assembly, null))
                    {
                        processor.Run(toMemoryStream);
                    }

                    if (toMemoryStream != null && toMemoryStream.Length > 0)
                    {
                        // Writing leaves the position at the end; without rewinding to 0,
                        // ReadToEnd would return an empty string.
                        toMemoryStream.Position = 0;
                        // StreamReader decodes with its default UTF-8 encoding and detects a byte
                        // order mark if one is present; disposing it also closes the memory
                        // stream.
                        using (StreamReader reader = new StreamReader(toMemoryStream))
                            result = reader.ReadToEnd();
                        toMemoryStream.Close();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same flow as GetAssembly3D for a single part: look up by id, convert to WebGL in memory,
        /// rewind, read as text, and return an empty string when nothing is found or written.
        /// </summary>
        public string GetPart3D(int pceId)
        {
            var result = String.Empty;
            using (var toMemoryStream = new MemoryStream())
            {
                // Part_Factory.GetById takes only the id here, unlike the assembly and nest bar
                // lookups.
                var part = Part_Factory.GetById(pceId);
                if (part != null && part.Count > 0)
                {
                    using (var processor = new ConvertPartToWebGL(part, null))
                    {
                        processor.Run(toMemoryStream);
                    }

                    if (toMemoryStream != null && toMemoryStream.Length > 0)
                    {
                        toMemoryStream.Position = 0;
                        using (StreamReader reader = new StreamReader(toMemoryStream))
                            result = reader.ReadToEnd();
                        toMemoryStream.Close();
                    }
                }
            }
            return result;
        }

        public string GetBar3D(int nesBarId)
        {
            var result = String.Empty;
            using (var toMemoryStream = new MemoryStream())
            {
                // The factory gets true as its second argument, unlike the assembly lookup;
                // GetPlateNesting2D uses the same call.
                var barNesting = NestBar_Factory.GetById(nesBarId, true);
                if (barNesting != null && barNesting.Count > 0)
                {
                    using (var processor = new ConvertNestbarToWebGL(barNesting, null))
                    {
                        processor.Run(toMemoryStream);
                    }

                    if (toMemoryStream != null && toMemoryStream.Length > 0)
                    {
                        toMemoryStream.Position = 0;
                        using (StreamReader reader = new StreamReader(toMemoryStream))
                            result = reader.ReadToEnd();
                        toMemoryStream.Close();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Finds the nest bar, picks its plate nesting EMF file, rasterizes it to PNG and returns
        /// the PNG bytes as Base64. Returns an empty string when no nest bar is found, and throws
        /// when neither EMF file exists.
        /// </summary>
        public string GetPlateNesting2D(int nesBarId)
        {
            var result = String.Empty;
            var barNesting = NestBar_Factory.GetById(nesBarId, true);
            if (barNesting != null && barNesting.Count > 0)
            {
                // Only the first row is used, even if the factory returns several.
                var nestBar = barNesting[0];
                // cpyId is fixed at -1 and passed, together with 0, to both path lookups, so the
                // two paths differ only in the file name.
                int cpyId = -1;
                // The plate reference from which both EMF file names are derived.
                var refPlate = nestBar[Fields.NESBAR_REFPLATE].ToString();

                string emfPlateProtoPathFront = Core.Base.PlateHelper.GetEmfPlateNestingPath(refPlate, 0, cpyId);
                // The back name inserts _B before the extension: P12.emf gives P12_B.emf, and P12
                // with no extension gives P12_B. Any directory in the reference is dropped for
                // this name, while the front lookup gets the reference unchanged.
                string emfPlateProtoPathBack = Core.Base.PlateHelper.GetEmfPlateNestingPath(Path.GetFileNameWithoutExtension(refPlate) + "_B" + Path.GetExtension(refPlate), 0, cpyId);

                // Creating a FileInfo does not check whether the file exists; existence and
                // last-write time are read in the query below.
                var emfPlateProtoPaths = new List<FileInfo>()
                {
                    new FileInfo(emfPlateProtoPathFront),
                    new FileInfo(emfPlateProtoPathBack),
                };
                
                // When both the front file and the "_B" back file exist, the one with the later
                // last-write time is shown. Files that do not exist are dropped first, so an
                // empty list gives null and takes the exception branch below.
                var emfPlateProtoFile =
                    emfPlateProtoPaths
                    .Where(fi => fi != null && fi.Exists)
                    .OrderByDescending(fi => fi.LastWriteTime)
                    .FirstOrDefault();

                if (emfPlateProtoFile != null)
                {
                    // The file stream and the PNG buffer are both disposed when the block ends,
                    // after the Base64 string has been built.
                    using (var emfPlateProtoStream = emfPlateProtoFile.OpenRead())
                    using (var pngMemoryStream = new MemoryStream())
                    {
                        // Uses scale 0.2, a white background and PNG output; ReasterizeEmf shows
                        // how the pixel size follows from the scale.
                        ReasterizeEmf(emfPlateProtoStream, pngMemoryStream, 0.2f, Color.White, ImageFormat.Png);
                        // ToArray copies the whole buffer whatever the stream position is, so no
                        // rewind is needed before encoding.
                        result = Convert.ToBase64String(pngMemoryStream.ToArray());
                    }
                }
                else
                    throw new Exception("Le fichier d'imbrication 2D n'a pas\u00a0pu\u00a0\u00eatre\u00a0trouv\u00e9 pour la plaque " + refPlate + ".");
            }
            return result;
        }

        /// <summary>
        /// Loads a metafile from source, draws it onto a new bitmap and saves the bitmap to
        /// destination in the chosen format. Defaults are scale 4 and PNG when format is null. When
        /// no background is given, GIF, PNG, WMF and EMF get a transparent background and other
        /// formats get white.
        /// </summary>
        private static void ReasterizeEmf(Stream source, Stream destination, float scale = 4f, Color? backgroundColor = null, ImageFormat format = null, EncoderParameters parameters = null)
        {
            // Null streams fail at once with ArgumentNullException, before any GDI+ object is
            // created.
            if (source == null) throw new ArgumentNullException(nameof(source));
            if (destination == null) throw new ArgumentNullException(nameof(destination));

            using (var metafileSource = new Metafile(source))
            {
                var finalFormat = format ?? ImageFormat.Png;

                if (!backgroundColor.HasValue)
                {
                    var formatWithAlphaSupport = new[] { ImageFormat.Gif, ImageFormat.Png, ImageFormat.Wmf, ImageFormat.Emf };
                    // Contains relies on ImageFormat.Equals, which compares the format Guids, so
                    // formats from the ImageFormat properties match reliably.
                    var containsAlphaSupport = formatWithAlphaSupport.Contains(finalFormat);
                    backgroundColor = containsAlphaSupport ? Color.Transparent : Color.White;
                }

                var metafileHeader = metafileSource.GetMetafileHeader();
                // The pixel size is scale times the metafile width, divided by the horizontal DPI,
                // times 100, rounded half to even. With scale 0.2, a width of 2000 and DpiX 96,
                // this gives 0.2 * 2000 / 96 * 100 = 416.67, so 417 pixels. The height uses DpiY
                // the same way.
                var destinationWidth = (int)Math.Round(scale * metafileSource.Width / metafileHeader.DpiX * 100, 0, MidpointRounding.ToEven);
                var destinationHeight = (int)Math.Round(scale * metafileSource.Height / metafileHeader.DpiY * 100, 0, MidpointRounding.ToEven);

                // If either size rounds to 0, the Bitmap constructor throws ArgumentException.
                using (var bitmapDestination = new Bitmap(destinationWidth, destinationHeight))
                {
                    using (var graphics = System.Drawing.Graphics.FromImage(bitmapDestination))
                    {
                        // Clearing first puts the background colour under any area the metafile
                        // leaves undrawn.
                        graphics.Clear(backgroundColor.Value);
                        // The metafile is stretched to fill the whole bitmap, so the scale sets
                        // the output size and nothing is cropped.
                        graphics.DrawImage(metafileSource, 0, 0, bitmapDestination.Width, bitmapDestination.Height);
                    }

                    // The encoder is the installed codec whose FormatID matches the format Guid;
                    // parameters may be null, in which case the codec uses its defaults.
                    var encoder = ImageCodecInfo.GetImageEncoders().FirstOrDefault(c => c.FormatID == finalFormat.Guid);
                    bitmapDestination.Save(destination, encoder, parameters);
                }
            }
        }

        /// <summary>
        /// Saves go straight to the repository; unlike the matching reads, they do no tracking
        /// work.
        /// </summary>
        public void SaveParts(int employeeId, int cpyId, int wsId, Parts parts)
        {
            feedbackMobileRepository.SaveParts(employeeId, cpyId, wsId, parts);
        }

        public void SavePart(int employeeId, int cpyId, int wsId, Part part)
        {
            feedbackMobileRepository.SavePart(employeeId, cpyId, wsId, part);
        }

        /// <summary>
        /// Bars follow the same fetch-then-enrich pattern as GetParts.
        /// </summary>
        public List<Bar> GetBars(int employeeId, int cpyId, int wsId)
        {
            var bars = feedbackMobileRepository.GetBars(employeeId, cpyId, wsId);
            timeTrackingRepository.AddTrackingInfoToProdEntities(employeeId, bars.Cast<ProductionEntity>().ToList());
            return bars;
        }

        public List<Bar> GetBarsByMefIdWsId(int empId, int mefId, int wsId)
        {
            var bars = feedbackMobileRepository.GetBarsByMefIdWsId(empId, mefId, wsId);
            timeTrackingRepository.AddTrackingInfoToProdEntities(empId, bars.Cast<ProductionEntity>().ToList());
            return bars;
        }

        public void SaveBars(int employeeId, int cpyId, int wsId, Bars bars)
        {
            feedbackMobileRepository.SaveBars(employeeId, cpyId, wsId, bars);
        }

        public Bar GetBar(int employeeId, int cpyId, int wsId, int pcsId)
        {
            var bar = feedbackMobileRepository.GetBar(employeeId, cpyId, wsId, pcsId);
            timeTrackingRepository.AddTrackingInfoToProdEntity(employeeId, bar);
            return bar;
        }

        public void SaveBar(int employeeId, int cpyId, int wsId, Bar bar)
        {
            feedbackMobileRepository.SaveBar(employeeId, cpyId, wsId, bar);
        }

        public List<Bundle> GetBundles(int employeeId, int cpyId, int wsId)
        {
            var bundles = feedbackMobileRepository.GetBundles(employeeId, cpyId, wsId);
            timeTrackingRepository.AddTrackingInfoToProdEntities(employeeId, bundles.Cast<ProductionEntity>().ToList());
            return bundles;
        }


        /// <summary>
        /// Bundles are selected by mefId and workstation and enriched the same way.
        /// </summary>
        public List<Bundle> GetBundlesByMefIdWsId(int empId, int mefId, int wsId)
        {
            var bundles = feedbackMobileRepository.GetBundlesByMefIdWsId(empId, mefId, wsId);
            timeTrackingRepository.AddTrackingInfoToProdEntities(empId, bundles.Cast<ProductionEntity>().ToList());
            return bundles;
        }

        public void SaveBundles(int employeeId, int cpyId, int wsId, Bundles bundles)
        {
            feedbackMobileRepository.SaveBundles(employeeId, cpyId, wsId, bundles);
        }

        public Bundle GetBundle(int employeeId, int cpyId, int wsId, int pcsId)
        {
            var bundle = feedbackMobileRepository.GetBundle(employeeId, cpyId, wsId, pcsId);
            timeTrackingRepository.AddTrackingInfoToProdEntity(employeeId, bundle);
            return bundle;
        }

        public void SaveBundle(int employeeId, int cpyId, int wsId, Bundle bundle)
        {
            feedbackMobileRepository.SaveBundle(employeeId, cpyId, wsId, bundle);
        }

        /// <summary>
        /// Tracking info is added to at most one entity: the bar if present, otherwise the part,
        /// otherwise the bundle. When several are set, only the bar is enriched.
        /// </summary>
        public Processing GetProcessing(int empId, int pcsId)
        {
            var processing = feedbackMobileRepository.GetProcessing(empId, pcsId);
            if (processing.Bar != null)
                timeTrackingRepository.AddTrackingInfoToProdEntity(empId, processing.Bar);
            else if (processing.Part != null)
                timeTrackingRepository.AddTrackingInfoToProdEntity(empId, processing.Part);
            else if (processing.Bundle != null)
                timeTrackingRepository.AddTrackingInfoToProdEntity(empId, processing.Bundle);
            return processing;
        }

        /// <summary>
        /// Only the first element of the first non-empty collection, checked in the order bars,
        /// parts, bundles, is enriched. For example, with two bars and three parts, only the first
        /// bar gets tracking info, and the rest are returned as the repository gave them.
        /// </summary>
        public Processings GetProcessings(int empId, int pcsId)
        {
            var processing = feedbackMobileRepository.GetProcessings(empId, pcsId);
            if (processing.Bars.Count > 0 && processing.Bars.First() != null)
                timeTrackingRepository.AddTrackingInfoToProdEntity(empId, processing.Bars.First());
            else if (processing.Parts.Count > 0 && processing.Parts.First() != null)
                timeTrackingRepository.AddTrackingInfoToProdEntity(empId, processing.Parts.First());
            else if (processing.Bundles.Count > 0 && processing.Bundles.First() != null)
                timeTrackingRepository.AddTrackingInfoToProdEntity(empId, processing.Bundles.First());
            return processing;
        }

        /// <summary>
        /// Here the whole first non-empty collection is enriched, in the same bars, parts, bundles
        /// order. With two bars and three parts, both bars get tracking info and none of the parts
        /// do. pdeTyp is only forwarded to the repository.
        /// </summary>
        public Processings GetProcessingsByMefIdWsId(int empId, int mefId, int wsId, int pdeTyp)
        {
            var processing = feedbackMobileRepository.GetProcessingsByMefIdWsId(empId, mefId, wsId, pdeTyp);
            if (processing.Bars.Count > 0)
                timeTrackingRepository.AddTrackingInfoToProdEntities(empId, processing.Bars.Cast<ProductionEntity>().ToList());
            else if (processing.Parts.Count > 0)
                timeTrackingRepository.AddTrackingInfoToProdEntities(empId, processing.Parts.Cast<ProductionEntity>().ToList());
            else if (processing.Bundles.Count > 0)
                timeTrackingRepository.AddTrackingInfoToProdEntities(empId, processing.Bundles.Cast<ProductionEntity>().ToList());
            return processing;
        }

        /// <summary>
        /// Composition lookups return the repository results unchanged, without tracking info.
        /// </summary>
        public List<AssemblyPart> GetCompositionAssembly(int selectedAssembly)
        {
            return feedbackMobileRepository.GetCompositionAssembly(selectedAssembly);
        }
        public List<BarParts> GetCompositionBar(int nestBarId)
        {
            return feedbackMobileRepository.GetCompositionBar(nestBarId);
        }

        public List<BundleParts> GetCompositionBundle(int nestBundleId, int bundleBdlId)
        {
            return feedbackMobileRepository.GetCompositionBundle(nestBundleId, bundleBdlId);
        }

        /// <summary>
        /// The workstation lookups for a part, a drawing and assembly, a bar, a nesting or a bundle
        /// are plain pass-throughs; the Win variants key on comName and partName, or on nesBond and
        /// barIDT.
        /// </summary>
        public List<Workstation> GetWorkstationForPart(int employeeId, int pceId)
        {
            return feedbackMobileRepository.GetWorkstationForPart(employeeId, pceId);
        }

        public List<Workstation> GetWorkstationForDwgIdAssId(int employeeId, int dwgId, int assId)
        {
            return feedbackMobileRepository.GetWorkstationForDwgIdAssId(employeeId, dwgId, assId);
        }

        public List<Workstation> GetWinWorkstationForPart(int employeeId, string comName, string partName)
        {
            return feedbackMobileRepository.GetWinWorkstationForPart(employeeId, comName, partName);
        }

        public List<Workstation> GetWorkstationForBar(int employeeId, int barId)
        {
            return feedbackMobileRepository.GetWorkstationForBar(employeeId, barId);
        }

        public List<Workstation> GetWinWorkstationForBar(int employeeId, int nesBond, int barIDT)
        {
            return feedbackMobileRepository.GetWinWorkstationForBar(employeeId, nesBond, barIDT);
        }

        public List<Workstation> GetWinWorkstationForNesting(int employeeId, int nesBond)
        {
            return feedbackMobileRepository.GetWinWorkstationForNesting(employeeId, nesBond);
        }

        /// <summary>
        /// Unlike the processing lookups below, these bars are returned without tracking info.
        /// </summary>
        public List<Bar> GetWinProcessingsForWorkstationAndNesting(int employeeId, int workstationId, int nesBond)
        {
            return feedbackMobileRepository.GetWinProcessingsForWorkstationAndNesting(employeeId, workstationId, nesBond);
        }

        public List<Workstation> GetWorkstationForBundle(int employeeId, int bundleId)
        {
            return feedbackMobileRepository.GetWorkstationForBundle(employeeId, bundleId);
        }

        /// <summary>
        /// Processing lookups per workstation and entity add tracking info before returning, as
        /// GetParts does.
        /// </summary>
        public List<Part> GetProcessingsForWorkstationAndPart(int employeeId, int wsId, int pceId)
        {
            var partProcessings = feedbackMobileRepository.GetProcessingsForWorkstationAndPart(employeeId, wsId, pceId);
            timeTrackingRepository.AddTrackingInfoToProdEntities(employeeId, partProcessings.Cast<ProductionEntity>().ToList());
            return partProcessings;
        }

        public List<Part> GetProcessingsForWorkstationByDwgIdAndAssId(int employeeId, int wsId, int dwgId, int assId)
        {
            var partProcessings = feedbackMobileRepository.GetProcessingsForWorkstationByDwgIdAndAssId(employeeId, wsId, dwgId, assId);
            timeTrackingRepository.AddTrackingInfoToProdEntities(employeeId, partProcessings.Cast<ProductionEntity>().ToList());
            return partProcessings;
        }

        public List<Part> GetWinProcessingsForWorkstationAndPart(int employeeId, int workstationId, string comName, string partName)
        {
            var partProcessings = feedbackMobileRepository.GetWinProcessingsForWorkstationAndPart(employeeId, workstationId, comName, partName);
            timeTrackingRepository.AddTrackingInfoToProdEntities(employeeId, partProcessings.Cast<ProductionEntity>().ToList());
            return partProcessings;
        }

        public List<Bar> GetProcessingsForWorkstationAndBar(int employeeId, int wsId, int barId)
        {
            var barProcessings = feedbackMobileRepository.GetProcessingsForWorkstationAndBar(employeeId, wsId, barId);
            timeTrackingRepository.AddTrackingInfoToProdEntities(employeeId, barProcessings.Cast<ProductionEntity>().ToList());
            return barProcessings;
        }

        public List<Bar> GetWinProcessingsForWorkstationAndBar(int employeeId, int workstationId, int nesBond, int barIDT)
        {
            var barProcessings = feedbackMobileRepository.GetWinProcessingsForWorkstationAndBar(employeeId, workstationId, nesBond, barIDT);
            timeTrackingRepository.AddTrackingInfoToProdEntities(employeeId, barProcessings.Cast<ProductionEntity>().ToList());
            return barProcessings;
        }

        public List<Bundle> GetProcessingsForWorkstationAndBundle(int employeeId, int wsId, int bundleId)
        {
            var bundleProcessings = feedbackMobileRepository.GetProcessingsForWorkstationAndBundle(employeeId, wsId, bundleId);
            timeTrackingRepository.AddTrackingInfoToProdEntities(employeeId, bundleProcessings.Cast<ProductionEntity>().ToList());
            return bundleProcessings;
        }

        public List<OperationType> GetAllOperationTypes(int empId)
        {
            return feedbackMobileRepository.GetAllOperationTypes();
        }

        /// <summary>
        /// Operations get tracking info through AddTrackingInfoToOperations, which, unlike the
        /// entity variants, also receives the workstation id.
        /// </summary>
        public List<Operation> GetAllOperationsWithTracking(int empId, int wsId)
        {
            var operations = feedbackMobileRepository.GetAllOperationsWithTracking(empId, wsId);
            timeTrackingRepository.AddTrackingInfoToOperations(empId, wsId, operations);
            return operations;
        }

        /// <summary>
        /// Today's operation details are returned without tracking enrichment.
        /// </summary>
        public List<Operation> GetTodayOperationDetails(int empId, int wsId)
        {
            return feedbackMobileRepository.GetTodayOperationDetails(empId, wsId);
        }

        public void SaveOperation(int empId, Operation operation)
        {
            feedbackMobileRepository.SaveOperation(empId, operation);
        }

        /// <summary>
        /// Projects, phases, jobs, storages and locations are plain lookups: phases take comId and
        /// jobId, jobs take comId and fasId, and locations take cpyId and strId.
        /// </summary>
        public List<Project> GetProjects(int empId, int cpyId)
        {
            return feedbackMobileRepository.GetProjects(empId, cpyId);
        }

        public List<Phase> GetPhases(int comId, int jobId)
        {
            return feedbackMobileRepository.GetPhases(comId, jobId);
        }
        public List<Job> GetJobs(int comId, int fasId)
        {
            return feedbackMobileRepository.GetJobs(comId, fasId);
        }
        public List<Storage> GetStorages(int cpyId)
        {
            return feedbackMobileRepository.GetStorages(cpyId);
        }
        public List<Location> GetLocations(int cpyId, int strId)
        {
            return feedbackMobileRepository.GetLocations(cpyId, strId);
        }

        #region Time tracking

        /// <summary>
        /// Each start call forwards createNew unchanged and returns the collection that the
        /// tracking repository gives back, not the argument that was passed in.
        /// </summary>
        public Parts StartTrackingForParts(int empId, int cpyId, int wsId, Parts parts, bool createNew)
        {
            return timeTrackingRepository.StartTrackingForParts(empId, cpyId, wsId, parts, createNew);
        }

        public Bars StartTrackingForBars(int empId, int cpyId, int wsId, Bars bars, bool createNew)
        {
            return timeTrackingRepository.StartTrackingForBars(empId, cpyId, wsId, bars, createNew);
        }

        public Bundles StartTrackingForBundles(int empId, int cpyId, int wsId, Bundles bundles, bool createNew)
        {
            return timeTrackingRepository.StartTrackingForBundles(empId, cpyId, wsId, bundles, createNew);
        }

        /// <summary>
        /// Starting and stopping operation tracking are separate calls; stopping returns a string
        /// from the repository and cancelling returns a bool.
        /// </summary>
        public Operation StartTrackingForOperation(int empId, int cpyId, Operation operation)
        {
            return timeTrackingRepository.StartTrackingForOperation(empId, cpyId, operation);
        }

        public string StopTrackingForOperation(int empId, Operation operation)
        {
            return timeTrackingRepository.StopTrackingForOperation(empId, operation);
        }


        public bool CancelTrackingForOperation(Operation operation)
        {
            return timeTrackingRepository.CancelTrackingForOperation(operation);
        }

        public TimeTrackingJobs GetEmployeeJobsDetails(int empId)
        {
            return timeTrackingRepository.GetEmployeeJobsDetails(empId);
        }

        /// <summary>
        /// breakId is nullable and is passed on as is, null included.
        /// </summary>
        public void PauseTracking(int prodId, int? breakId)
        {
            timeTrackingRepository.PauseTracking(prodId, breakId);
        }

        /// <summary>
        /// Resuming returns the production entities that the repository reports for this employee
        /// and production id.
        /// </summary>
        public ProductionEntities ResumeTracking(int empId, int prodId)
        {
            return timeTrackingRepository.ResumeTracking(empId, prodId);
        }

        /// <summary>
        /// Stops for parts, bars and bundles all take the job id; only parts also have a partial
        /// stop.
        /// </summary>
        public void StopTrackingForParts(int empId, int jobId, Parts parts)
        {
            timeTrackingRepository.StopTrackingForParts(empId, jobId, parts);
        }

        public void StopTrackingForBars(int empId, int jobId, Bars bars)
        {
            timeTrackingRepository.StopTrackingForBars(empId, jobId, bars);
        }

        public void StopTrackingForBundles(int empId, int jobId, Bundles bundles)
        {
            timeTrackingRepository.StopTrackingForBundles(empId, jobId, bundles);
        }

        public void StopPartialTrackingForParts(int empId, int jobId, Parts parts)
        {
            timeTrackingRepository.StopPartialTrackingForParts(empId, jobId, parts);
        }

        /// <summary>
        /// Each cancel returns the Employee that the repository gives back for the employee and
        /// job.
        /// </summary>
        public Employee CancelTrackingForParts(int empId, int jobId)
        {
            return timeTrackingRepository.CancelTrackingForParts(empId, jobId);
        }

        public Employee CancelTrackingForBars(int empId, int jobId)
        {
            return timeTrackingRepository.CancelTrackingForBars(empId, jobId);
        }

        public Employee CancelTrackingForBundles(int empId, int jobId)
        {
            return timeTrackingRepository.CancelTrackingForBundles(empId, jobId);
        }

        /// <summary>
        /// The repository result carries a ProductionEntityList, which is enriched with jobId as a
        /// scope, and a PartsList, which is what gets returned.
        /// </summary>
        public List<Part> GetPartsFromJob(int empId, int jobId)
        {
            var partsJob = timeTrackingRepository.GetPartsFromJob(empId, jobId);
            timeTrackingRepository.AddTrackingInfoToProdEntities(empId, partsJob.ProductionEntityList, jobId: jobId);
            return partsJob.PartsList;
        }

        /// <summary>
        /// Unlike GetPartsFromJob, no jobId is passed to the tracking call for bars or bundles.
        /// </summary>
        public List<Bar> GetBarsFromJob(int empId, int jobId)
        {
            var barsJob = timeTrackingRepository.GetBarsFromJob(empId, jobId);
            timeTrackingRepository.AddTrackingInfoToProdEntities(empId, barsJob.ProductionEntityList);
            return barsJob.BarsList;
        }

        public List<Bundle> GetBundlesFromJob(int empId, int jobId)
        {
            var bundlesJob = timeTrackingRepository.GetBundlesFromJob(empId, jobId);
            timeTrackingRepository.AddTrackingInfoToProdEntities(empId, bundlesJob.ProductionEntityList);
            return bundlesJob.BundlesList;
        }

        public Operation GetOperationForTracking(int empId, int opId)
        {
            return timeTrackingRepository.GetOperationForTracking(empId, opId);
        }

        public TimeTrackingJobs GetTimeTrackingJobs(int empId, int cpyId, ProductionEntities pdEntities)
        {
            return timeTrackingRepository.GetTimeTrackingJobs(empId, cpyId, pdEntities);
        }

        /// <summary>
        /// Parts, bars and bundles each have a Join and a Get variant that take the employee and
        /// job and differ only in which repository method runs.
        /// </summary>
        public Parts JoinTrackingJobParts(int empId, int jobId)
        {
            return timeTrackingRepository.JoinTrackingJobParts(empId, jobId);
        }

        public Parts GetTrackingJobParts(int empId, int jobId)
        {
            return timeTrackingRepository.GetTrackingJobParts(empId, jobId);
        }

        public Bars JoinTrackingJobBars(int empId, int jobId)
        {
            return timeTrackingRepository.JoinTrackingJobBars(empId, jobId);
        }

        public Bars GetTrackingJobBars(int empId, int jobId)
        {
            return timeTrackingRepository.GetTrackingJobBars(empId, jobId);
        }

        public Bundles JoinTrackingJobBundles(int empId, int jobId)
        {
            return timeTrackingRepository.JoinTrackingJobBundles(empId, jobId);
        }

        public Bundles GetTrackingJobBundles(int empId, int jobId)
        {
            return timeTrackingRepository.GetTrackingJobBundles(empId, jobId);
        }

        public List<TimeTrackingBreak> GetTimeTrackingBreaks()
        {
            return timeTrackingRepository.GetTimeTrackingBreaks();
        }
        #endregion

        #region Partial production

        /// <summary>
        /// Partial production jobs are looked up by the processing id alone.
        /// </summary>
        public PartialProductionJobs GetPartialProductionJobs(int pcsId)
        {
            return timeTrackingRepository.GetPartialProductionJobs(pcsId);
        }

        public void SavePartialProduction(int empId, ProductionEntity productionEntity)
        {
            timeTrackingRepository.SavePartialProduction(productionEntity);
        }

        /// <summary>
        /// Parts use a dedicated repository method, while SavePartialProduction accepts any
        /// ProductionEntity.
        /// </summary>
        public void SavePartialProductionForPart(int empId, Part part)
        {
            timeTrackingRepository.SavePartialProductionForPart(part);
        }

        #endregion

        #region GetRepoRGP Login

        /// <summary>
        /// Reference data for languages, rounds and units: the All methods list entries, and the
        /// single forms select one by a culture string or an int.
        /// </summary>
        public List<Language> GetAllVisibleLanguages()
        {
            return feedbackMobileRepository.GetAllVisibleLanguages();
        }

        public Language GetLanguage(string culture)
        {
            return feedbackMobileRepository.GetLanguage(culture);
        }

        public List<Round> GetAllRounds()
        {
            return feedbackMobileRepository.GetAllRounds();
        }

        public Round GetRound(int round)
        {
            return feedbackMobileRepository.GetRound(round);
        }

        public List<Unit> GetAllUnits()
        {
            return feedbackMobileRepository.GetAllUnits();
        }

        public Unit GetUnit(int unit)
        {
            return feedbackMobileRepository.GetUnit(unit);
        }

        #endregion

        #region GetRepoRGP Shipping

        /// <summary>
        /// The arguments are reordered for the repository, which takes company, table name, id and
        /// document types; docTypes defaults to null and is forwarded unchanged.
        /// </summary>
        public List<Document> GetDocument(int id, int cpyId, string tableName, string[] docTypes = null)
        {
            return feedbackMobileRepository.GetDocuments(cpyId, tableName, id, docTypes);
        }

        /// <summary>
        /// Nesting documents need no table name and pass company, id and document types.
        /// </summary>
        public List<Document> GetNestingDocument(int id, int cpyId, string[] docTypes = null)
        {
            return feedbackMobileRepository.GetNestingDocument(cpyId, id, docTypes);
        }

        #endregion

        #endregion

    }
}
