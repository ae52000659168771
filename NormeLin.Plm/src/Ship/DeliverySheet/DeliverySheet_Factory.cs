/*
 * Builds delivery sheets for a carriage from database rows and converts them to and from UTF-16
 * XML text or files. TakeSnapshot loads the carriage's shipments, their details, packages, package
 * details and status rows in bulk, then walks each shipment row to build a DeliverySheet with its
 * composition lines, parts, packages, drawings, assemblies and status history. Names are resolved
 * through lazily loaded static lookup tables; the per-project ones are dictionaries keyed by
 * project id, and ResetUniqueTables clears them after each snapshot. Each finished sheet is
 * serialized back into its shipment row's SHP_XML, and when a new status is given, shipment and
 * package rows are updated too.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base.Country;
using NormeLin.Base.Employee;
using NormeLin.Base.Material;
using NormeLin.Base.Painting;
using NormeLin.Base.Profile;
using NormeLin.Base.Project;
using NormeLin.Base.Treatment;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.GrpFab;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageDet;
using NormeLin.Plm.Ship.PackageStatus;
using NormeLin.Plm.Ship.PackageType;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.ShipmentDet;
using NormeLin.Plm.Ship.ShipmentStatus;
using NormeLin.Plm.Ws;
using Encoding = System.Text.Encoding;

namespace NormeLin.Plm.Ship.DeliverySheet
{
    /// <summary>
    /// Contains methods to manipulate DeliverySheet objects
    /// </summary>
    public static class DeliverySheet_Factory
    {
        // #########################################################

        #region Private members

        /// <summary>
        /// Drawing table collection
        /// </summary>
        private static Dictionary<int, Drawing_Table> _dictDrawing;

        /// <summary>
        /// Assembly table collection
        /// </summary>
        private static Dictionary<int, Assembly_Table> _dictAssembly;

        /// <summary>
        /// Part table collection
        /// </summary>
        private static Dictionary<int, NormeLin.Plm.Part.Part_Table> _dictPart;

        /// <summary>
        /// Phase table collection
        /// </summary>
        private static Dictionary<int, NormeLin.Plm.Phase.Phase_Table> _dictPhase;

        /// <summary>
        /// Job table collection
        /// </summary>
        private static Dictionary<int, NormeLin.Plm.Job.Job_Table> _dictJob;

        /// <summary>
        /// Workstation table
        /// </summary>
        private static Ws_Table _tabWorkstation;

        /// <summary>
        /// Material table
        /// </summary>
        private static NormeLin.Base.Material.Material_Table _tabMaterial;

        /// <summary>
        /// Treatment table
        /// </summary>
        private static NormeLin.Base.Treatment.Treatment_Table _tabTreatment;

        /// <summary>
        /// Painting table
        /// </summary>
        private static NormeLin.Base.Painting.Painting_Table _tabPainting;

        /// <summary>
        /// Profile table.
        /// </summary>
        private static NormeLin.Base.Profile.Profile_Table _tabProfile;

        /// <summary>
        /// Profile group table.
        /// </summary>
        private static NormeLin.Plm.GrpFab.GrpFab_Table _tabGroup;

        /// <summary>
        /// Package type table
        /// </summary>
        private static NormeLin.Plm.Ship.PackageType.PackageType_Table _tabPackageType;

        /// <summary>
        /// Employee table
        /// </summary>
        private static Employee_Table _tabEmployee;

        /// <summary>
        /// Gets the namespaces for deliverySheet serialization.
        /// </summary>
        /// <returns>The namespaces for deliverySheet serialization.</returns>
        static XmlSerializerNamespaces GetNamespacesForSerialisation()
        {
            // Mapping the empty prefix to the empty namespace stops XmlSerializer from adding its
            // default xsi and xsd namespace declarations to the root element, so the output
            // carries only the elements of the sheet.
            XmlSerializerNamespaces nmspaces = new XmlSerializerNamespaces();
            nmspaces.Add(string.Empty, string.Empty);
            return nmspaces;
        }

        /// <summary>
        /// Gets the XML writer settings for serialization.
        /// </summary>
        /// <returns>The XML writer settings.</returns>
        static XmlWriterSettings GetWriterSettings()
        {
            // UTF-16 output matches the UnicodeEncoding used to turn the bytes back into a string
            // in Serialize; the XML declaration is omitted, so the text starts with the header
            // comments, and indentation makes stored snapshots readable.
            XmlWriterSettings xmlSettings = new XmlWriterSettings()
            {
                Encoding = Encoding.Unicode,
                OmitXmlDeclaration = true,
                Indent = true
            };
            return xmlSettings;
        }

        /// <summary>
        /// Adds common header to the current deliverySheet.
        /// </summary>
        static void AddDeliverySheetHeader(XmlWriter xmlWriter)
        {
            // Three XML comments are written before the root element: the company name, the
            // current local time formatted with Variables.Culture, and the product name with its
            // version, so every serialized sheet records where and when it was produced.
            xmlWriter.WriteComment(Application.CompanyName);
            xmlWriter.WriteComment(DateTime.Now.ToString(Variables.Culture));
            xmlWriter.WriteComment(string.Format("{0}, version {1:n01}.", Application.ProductName, Application.ProductVersion));
        }

        #endregion

        // #########################################################

        #region Serialization

        /// <summary>
        /// Serializes the specified delivery sheet.
        /// </summary>
        /// <typeparam name="T">The type of the member.</typeparam>
        /// <param name="deliverySheet">The delivery sheet.</param>
        /// <returns>The delivery sheet serialiazed as a string.</returns>
        public static string Serialize<T>(T deliverySheet) where T : ShipElement
        {
            // Stays null if anything fails, so callers such as TakeSnapshot receive null instead
            // of an exception and must treat null as "not serialized".
            string xml = null;

            try
            {
                // The serializer is built for the static type T, so the root element and the
                // mapped members follow T rather than the runtime type of the object passed in.
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));

                // Must match the Encoding.Unicode set in GetWriterSettings; decoding the bytes
                // with another encoding would garble the text.
                UnicodeEncoding encoding = new UnicodeEncoding();

                // Write the xml
                using (MemoryStream stream = new MemoryStream())
                using (XmlWriter xmlWriter = XmlWriter.Create(stream, GetWriterSettings()))
                {
                    // The header comments go first so they sit above the root; XmlSerializer skips
                    // comments when reading, so Deserialize is not affected by them.
                    AddDeliverySheetHeader(xmlWriter);
                    xmlSerializer.Serialize(xmlWriter, deliverySheet, GetNamespacesForSerialisation());
                    // Closing the writer flushes its buffered output into the memory stream;
                    // reading the bytes before this could yield incomplete XML.
                    xmlWriter.Close();

                    stream.Close();
                    // MemoryStream.ToArray still returns the full buffer after the stream has been
                    // closed, which is why the bytes can be read here after Close.
                    xml = encoding.GetString(stream.ToArray());
                }
            }
            catch (Exception ex)
            {
                // Any failure while building the serializer or writing is logged and turned into a
                // null result.
                Log.WriteLog(ex, "On DeliverySheet_Factory.Serialize", "", false);
                xml = null;
            }

            return xml;
        }

        /// <summary>
        /// Serializes the specified delivery sheet.
        /// </summary>
        /// <typeparam name="T">The element type.</typeparam>
        /// <param name="deliverySheet">The delivery sheet.</param>
        /// <param name="filename">The filename.</param>
        public static void Serialize<T>(T deliverySheet, string filename) where T : ShipElement
        {
            // Declared outside the try so the file stream can be created first and then handed to
            // the using block below.
            FileStream stream = null;

            try
            {
                // Unlike the string overload, this builds the serializer from the runtime type, so
                // a derived sheet passed as a base T is written with its own root element; a null
                // sheet throws here and ends up in the catch.
                var serializer = new XmlSerializer(deliverySheet.GetType());
                // FileMode.Create replaces any existing file of that name, so writing a sheet to
                // an existing path overwrites it.
                stream = new FileStream(filename, FileMode.Create);

                using (stream)
                using (XmlWriter writer = XmlWriter.Create(stream, GetWriterSettings()))
                {
                    // Same layout as the string overload: header comments first, then the sheet
                    // without namespace declarations.
                    AddDeliverySheetHeader(writer);
                    serializer.Serialize(writer, deliverySheet, GetNamespacesForSerialisation());
                    writer.Close();

                    stream.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged; the method returns normally, so a caller cannot tell
                // from the return whether the file was written.
                Log.WriteLog(ex, "On DeliverySheet_Factory.Serialize (with filename)", "", false);
            }
        }

        /// <summary>
        /// Deserializes a ShipElement from a file.
        /// </summary>
        /// <typeparam name="T">The type of the deliverySheet (T must derive from ShipElement).</typeparam>
        /// <param name="filePath">The file path.</param>
        public static T DeserializeFromFile<T>(string filePath) where T : ShipElement
        {
            // Remains null when reading or deserializing fails; Deserialize also returns null on
            // its own failures, so both paths give null.
            T deliverySheet = null;

            try
            {
                // StreamReader picks the encoding from a byte order mark when present and
                // otherwise reads UTF-8; the text is then re-encoded as UTF-16 by Deserialize, so
                // files written by either encoding can be read.
                using (StreamReader reader = new StreamReader(filePath))
                {
                    // The whole file is read into one string, so the file size bounds memory use.
                    deliverySheet = DeliverySheet_Factory.Deserialize<T>(reader.ReadToEnd());
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "On DeliverySheet_Factory.DeserializeFromFile", "", false);
            }

            return deliverySheet;
        }

        /// <summary>
        /// Deserializes a ShipElement from a string.
        /// </summary>
        /// <typeparam name="T">The type of the deliverySheet (T must derive from ShipElement).</typeparam>
        /// <param name="xml">The string.</param>
        public static T Deserialize<T>(string xml) where T : ShipElement
        {
            // Stays null when xml is null, malformed or does not match T; callers get null rather
            // than an exception.
            T deliverySheet = null;

            try
            {

                // The serializer is built for T, so the root element in the text must be the one
                // XmlSerializer maps for T.
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));

                // The string is converted to UTF-16 bytes to match how Serialize produced it;
                // XmlSerializer then reads the XML from this stream.
                using (MemoryStream stream = new MemoryStream(new UnicodeEncoding().GetBytes(xml)))
                {
                    XmlTextWriter writer = new XmlTextWriter(stream, Encoding.Unicode);
                    // The cast to T is needed because XmlSerializer.Deserialize returns object.
                    deliverySheet = (T)xmlSerializer.Deserialize(stream);
                    stream.Close();
                }
            }
            catch (Exception ex)
            {
                // Deserialization errors, including a null xml argument, are logged here and the
                // null default is returned.
                Log.WriteLog(ex, "On DeliverySheet_Factory.Deserialize", "", false);
            }

            return deliverySheet;
        }

        #endregion

        // #########################################################

        #region Snapshot

        /// <summary>
        /// Gets a drawing from the assembly infos.
        /// </summary>
        /// <param name="ass">The assembly.</param>
        /// <param name="assDrawingId">The id of the drawing.</param>
        /// <returns>The drawing.</returns>
        static Drawing GetDrawing(ShipElement ass, int assDrawingId)
        {
            // Returns the Drawing with this id from the element's Drawings list, creating and
            // appending it on first request, so each drawing id appears at most once per element.
            Drawing assDrawing;

            // Linear search of the list; for example, three composition lines all pointing to
            // drawing 12 find the entry added by the first line and add nothing more.
            assDrawing = ass.Drawings.Find(dwg => dwg.Id == assDrawingId);
            if (assDrawing == null)
            {
                assDrawing = new Drawing();
                assDrawing.Id = assDrawingId;
                // Filling uses the element's ProjectId, so the drawing must belong to that
                // project's cached drawing table; when no row is found, the new Drawing keeps only
                // its Id.
                FillFromDrawing(assDrawing, ass.ProjectId, assDrawingId);

                // Added to the list even if the lookup found no row, so later calls for the same
                // id return this entry instead of querying again.
                ass.Drawings.Add(assDrawing);
            }
            return assDrawing;
        }

        //-------------------------------------------------------------

        /// <summary>
        /// Gets an assembly from the DWG infos.
        /// </summary>
        /// <param name="dwg">The drawing.</param>
        /// <param name="dwgAssemblyId">The id of the assembly.</param>
        /// <returns>The assembly.</returns>
        static Assembly GetAssembly(ShipElement dwg, int dwgAssemblyId)
        {
            // Same pattern as GetDrawing for assemblies: find by id in the element's Assemblies
            // list, or create, fill from the project's assembly table and append, so each assembly
            // id is listed once.
            Assembly dwgAssembly;

            dwgAssembly = dwg.Assemblies.Find(ass => ass.Id == dwgAssemblyId);
            if (dwgAssembly == null)
            {
                dwgAssembly = new Assembly();
                dwgAssembly.Id = dwgAssemblyId;
                // The assembly is filled from the table of the element's own project; when the row
                // is missing, only the Id is set.
                FillFromAssembly(dwgAssembly, dwg.ProjectId, dwgAssemblyId);

                dwg.Assemblies.Add(dwgAssembly);
            }
            return dwgAssembly;
        }

        //-------------------------------------------------------------

        /// <summary>
        /// Useful to get drawing tables.
        /// </summary>
        /// <param name="projectId">The id of the project.</param>
        /// <returns>The drawing.</returns>
        static Drawing_Table Drawings(int projectId)
        {
            // The dictionary itself is created lazily, because ResetUniqueTables sets it back to
            // null after each snapshot.
            if (_dictDrawing == null)
                _dictDrawing = new Dictionary<int, Drawing_Table>();

            // The first request for a project loads that project's whole drawing table once; for
            // example, many lookups for project 7 in one snapshot cause one load, and later calls
            // return the same table until the cache is reset.
            if (_dictDrawing.ContainsKey(projectId) == false)
                _dictDrawing.Add(projectId, Drawing_Factory.GetByProjectId(projectId));

            return _dictDrawing[projectId];
        }

        /// <summary>
        /// Useful to get assembly tables.
        /// </summary>
        /// <param name="projectId">The id of the project.</param>
        /// <returns>The assembly.</returns>
        static Assembly_Table Assemblies(int projectId)
        {
            // Same per-project caching as Drawings, for assembly tables, so every assembly lookup
            // in a snapshot reuses one table per project.
            if (_dictAssembly == null)
                _dictAssembly = new Dictionary<int, Assembly_Table>();

            if (_dictAssembly.ContainsKey(projectId) == false)
                _dictAssembly.Add(projectId, Assembly_Factory.GetByProjectId(projectId));

            return _dictAssembly[projectId];
        }

        /// <summary>
        /// Useful to get part tables.
        /// </summary>
        /// <param name="projectId">The id of the project.</param>
        /// <returns>The parts.</returns>
        static NormeLin.Plm.Part.Part_Table Parts(int projectId)
        {
            // Per-project cache of part tables; each project id is loaded on its first request and
            // reused until ResetUniqueTables runs.
            if (_dictPart == null)
                _dictPart = new Dictionary<int, NormeLin.Plm.Part.Part_Table>();

            if (_dictPart.ContainsKey(projectId) == false)
                _dictPart.Add(projectId, NormeLin.Plm.Part.Part_Factory.GetByProjectId(projectId));

            return _dictPart[projectId];
        }

        /// <summary>
        /// Useful to get phase tables.
        /// </summary>
        /// <param name="projectId">The project id.</param>
        /// <returns>The phases.</returns>
        static NormeLin.Plm.Phase.Phase_Table Phases(int projectId)
        {
            // Per-project cache of phase tables, keyed by the project id the caller passes
            // (TakeSnapshot uses the detail row's COM_ID).
            if (_dictPhase == null)
                _dictPhase = new Dictionary<int, NormeLin.Plm.Phase.Phase_Table>();

            if (_dictPhase.ContainsKey(projectId) == false)
                _dictPhase.Add(projectId, NormeLin.Plm.Phase.Phase_Factory.GetByProjectId(projectId));

            return _dictPhase[projectId];
        }

        /// <summary>
        /// Useful to get job tables.
        /// </summary>
        /// <param name="projectId">The id of the project.</param>
        /// <returns>The jobs.</returns>
        static NormeLin.Plm.Job.Job_Table Jobs(int projectId)
        {
            // Per-project cache of job tables, keyed like Phases by the project id given by the
            // caller.
            if (_dictJob == null)
                _dictJob = new Dictionary<int, NormeLin.Plm.Job.Job_Table>();

            if (_dictJob.ContainsKey(projectId) == false)
                _dictJob.Add(projectId, NormeLin.Plm.Job.Job_Factory.GetByProjectId(projectId));

            return _dictJob[projectId];
        }

        /// <summary>
        /// Fills the name of the workstation.
        /// </summary>
        /// <param name="id">The workstation id.</param>
        /// <returns>The workstation.</returns>
        static string FillWorkstationName(int id)
        {
            // All workstations of the current company are loaded on first use and kept until
            // ResetUniqueTables, so repeated names cost one table load.
            if (_tabWorkstation == null)
                _tabWorkstation = Ws_Factory.GetByCpyId(CurrentCompany.ID);

            // The name is read from the matching row and trimmed before it is returned.
            return _tabWorkstation.FindPrimaryKey(id).WS_NAM.ToString().Trim();
        }

        /// <summary>
        /// Fills the name of the material.
        /// </summary>
        /// <param name="id">The material id.</param>
        /// <returns>The material.</returns>
        static string FillMaterialName(int id)
        {
            // The full material table is loaded once and reused for every material name looked up
            // during a snapshot.
            if (_tabMaterial == null)
                _tabMaterial = Material_Factory.GetAll();

            return _tabMaterial.FindPrimaryKey(id).MAT_NAM.ToString().Trim();
        }

        /// <summary>
        /// Fills the name of the treatment.
        /// </summary>
        /// <param name="id">The id of the treatment.</param>
        /// <returns>The treatment.</returns>
        static string FillTreatmentName(int id)
        {
            // The full treatment table is loaded once on first use and kept until
            // ResetUniqueTables clears it.
            if (_tabTreatment == null)
                _tabTreatment = Treatment_Factory.GetAll();

            return _tabTreatment.FindPrimaryKey(id).TRT_NOM.ToString().Trim();
        }

        /// <summary>
        /// Fills the name of the package type.
        /// </summary>
        /// <param name="id">The package type id.</param>
        /// <returns>The package type.</returns>
        private static string FillPackageType(int id)
        {
            // Package types of the current company are loaded once, then each type name is read
            // from the cached table and trimmed.
            if (_tabPackageType == null)
                _tabPackageType = PackageType_Factory.GetByCpyId(CurrentCompany.ID);

            return _tabPackageType.FindPrimaryKey(id).PKG_TYP_NAM.ToString().Trim();
        }

        /// <summary>
        /// Fills the drawing.
        /// </summary>
        /// <param name="dwg">The drawing.</param>
        /// <param name="projectId">The id of the project.</param>
        /// <param name="drawingId">The id of the drawing.</param>
        static void FillFromDrawing(Drawing dwg, int projectId, int drawingId)
        {
            // The drawing row comes from the cached table of the given project; if no row is
            // returned, the Drawing is left unchanged.
            Drawing_Row dwgRow = Drawings(projectId).FindPrimaryKey(drawingId);
            if (dwgRow != null)
            {
                dwg.Name = dwgRow.DWG_NAM.ToString();

                dwg.Comment2 = Convert.ToString(dwgRow.DWG_CMT2);
                // Nullable properties are set only when the column is neither null nor DBNull, so
                // an unset value stays null instead of becoming a default date or zero.
                if (CompareFunctions.NullOrDbNull(dwgRow.DATC) == false)
                    dwg.CreationDate = new DateTime?(dwgRow.DATC.ToDateTime());

                if (CompareFunctions.NullOrDbNull(dwgRow.DATM) == false)
                    dwg.ModificationDate = new DateTime?(dwgRow.DATM.ToDateTime());

                dwg.Comment3 = Convert.ToString(dwgRow.DWG_CMT3);
                dwg.Comment1 = Convert.ToString(dwgRow.DWG_CMT1);

                if (CompareFunctions.NullOrDbNull(dwgRow.USR_IDC) == false)
                    dwg.CreationUserId = new int?(dwgRow.USR_IDC.ToInt32(0));

                if (CompareFunctions.NullOrDbNull(dwgRow.USR_IDM) == false)
                    dwg.ModificationUserId = new int?(dwgRow.USR_IDM.ToInt32(0));

                dwg.Description = Convert.ToString(dwgRow.DWG_DES);

                if (CompareFunctions.NullOrDbNull(dwgRow.DWG_PRI) == false)
                    dwg.Priority = new int?(dwgRow.DWG_PRI.ToInt32(0));

                // Non-nullable fields fall back to 0 through ToInt32(0) when the column gives no
                // usable value.
                dwg.RevisionNumber = dwgRow.DWG_REV.ToInt32(0);
                // Only the value 1 counts as a construction drawing; 0, null or any other number
                // gives false.
                dwg.IsConstructionDrawing = dwgRow.DWG_CON.ToInt32(0) == 1;

                dwg.Status = dwgRow.DWG_CATint;

                dwg.Designer = Convert.ToString(dwgRow.DWG_RES);

                // The CAM creation date is always assigned, with no null check, unlike the other
                // dates in this method.
                dwg.CamCreationDate = new DateTime?(dwgRow.DWG_CRE.ToDateTime());

                if (CompareFunctions.NullOrDbNull(dwgRow.DWG_LIV) == false)
                    dwg.DeliveryDate = new DateTime?(dwgRow.DWG_LIV.ToDateTime());

                // Material and treatment are stored as names resolved from their ids through the
                // cached lookup tables, not as ids.
                if (CompareFunctions.NullOrDbNull(dwgRow.MAT_ID) == false)
                    dwg.Material = FillMaterialName(dwgRow.MAT_ID.ToInt32(0));

                if (CompareFunctions.NullOrDbNull(dwgRow.TRT_ID) == false)
                    dwg.Treatment = FillTreatmentName(dwgRow.TRT_ID.ToInt32(0));

                // A Painting object exists only when the row has a painting id; FillFromPainting
                // then fills its name, id and thickness.
                if (CompareFunctions.NullOrDbNull(dwgRow.PNT_ID) == false)
                {
                    dwg.Painting = new Painting();
                    FillFromPainting(dwg.Painting, dwgRow.PNT_ID.ToInt32(0));
                }

                dwg.SourceProject = Convert.ToString(dwgRow.COM_SRC);
            }
        }

        /// <summary>
        /// Fills the assembly.
        /// </summary>
        /// <param name="ass">The assembly.</param>
        /// <param name="projectId">The project id.</param>
        /// <param name="assemblyId">The assembly id.</param>
        static void FillFromAssembly(Assembly ass, int projectId, int assemblyId)
        {
            // Looked up in the cached assembly table of the given project; when no row is
            // returned, the Assembly keeps what it had.
            Assembly_Row assRow = Assemblies(projectId).FindPrimaryKey(assemblyId);
            if (assRow != null)
            {
                // Fields are copied the same way as in FillFromDrawing: nullable values only when
                // present, others defaulting to 0 or the converted string.
                ass.Name = assRow.ASS_NAM.ToString();

                ass.Manual = assRow.ASS_MAN.ToInt32(0);

                ass.Comment3 = Convert.ToString(assRow.ASS_CMT3);

                if (CompareFunctions.NullOrDbNull(assRow.DATC) == false)
                    ass.CreationDate = new DateTime?(assRow.DATC.ToDateTime());

                // The two comment slots take ASS_TYP and ASS_ENC rather than comment columns, so
                // Comment1 and Comment2 of an assembly carry those values.
                ass.Comment1 = Convert.ToString(assRow.ASS_TYP);
                ass.Comment2 = Convert.ToString(assRow.ASS_ENC);

                if (CompareFunctions.NullOrDbNull(assRow.DATM) == false)
                    ass.ModificationDate = new DateTime?(assRow.DATM.ToDateTime());

                if (CompareFunctions.NullOrDbNull(assRow.USR_IDC) == false)
                    ass.CreationUserId = new int?(assRow.USR_IDC.ToInt32(0));

                if (CompareFunctions.NullOrDbNull(assRow.USR_IDM) == false)
                    ass.ModificationUserId = new int?(assRow.USR_IDM.ToInt32(0));

                ass.Description = Convert.ToString(assRow.ASS_DES);

                if (CompareFunctions.NullOrDbNull(assRow.ASS_LIV) == false)
                    ass.DeliveryDate = new DateTime?(assRow.ASS_LIV.ToDateTime());

                // Like the drawing's CAM date, this is assigned without a null check.
                ass.CamCreationDate = new DateTime?(assRow.ASS_DATC.ToDateTime());

                if (CompareFunctions.NullOrDbNull(assRow.MAT_ID) == false)
                    ass.Material = FillMaterialName(assRow.MAT_ID.ToInt32(0));

                if (CompareFunctions.NullOrDbNull(assRow.TRT_ID) == false)
                    ass.Treatment = FillTreatmentName(assRow.TRT_ID.ToInt32(0));

                // Painting is created only for a present painting id and then filled from the
                // cached painting table.
                if (CompareFunctions.NullOrDbNull(assRow.PNT_ID) == false)
                {
                    ass.Painting = new Painting();
                    FillFromPainting(ass.Painting, assRow.PNT_ID.ToInt32(0));
                }

                ass.SourceProject = Convert.ToString(assRow.COM_SRC);
            }
        }

        /// <summary>
        /// Fills the part.
        /// </summary>
        /// <param name="part">The part.</param>
        /// <param name="partRow">The part row.</param>
        static void FillFromPart(Part part, NormeLin.Plm.Part.Part_Row partRow)
        {
            // The caller looks up the part row, so this method needs a non-null row; every field
            // below is read from it.
            part.Name = partRow.PCE_NAM.ToString();

            if (CompareFunctions.NullOrDbNull(partRow.DATC) == false)
                part.CreationDate = new DateTime?(partRow.DATC.ToDateTime());

            part.Comment3 = Convert.ToString(partRow.PCE_CMT3);

            if (CompareFunctions.NullOrDbNull(partRow.DATM) == false)
                part.ModificationDate = new DateTime?(partRow.DATM.ToDateTime());

            part.Comment1 = Convert.ToString(partRow.PCE_CMT1);
            part.Comment2 = Convert.ToString(partRow.PCE_CMT2);

            if (CompareFunctions.NullOrDbNull(partRow.USR_IDC) == false)
                part.CreationUserId = new int?(partRow.USR_IDC.ToInt32(0));

            if (CompareFunctions.NullOrDbNull(partRow.USR_IDM) == false)
                part.ModificationUserId = new int?(partRow.USR_IDM.ToInt32(0));

            part.Description = Convert.ToString(partRow.PCE_DES);

            // The CAM creation date is set unconditionally, while creation and modification dates
            // are set only when present.
            part.CamCreationDate = new DateTime?(partRow.PCE_DATC.ToDateTime());
            part.RevisionNumber = partRow.PCE_REV.ToInt32(0);

            if (CompareFunctions.NullOrDbNull(partRow.MAT_ID) == false)
                part.Material = FillMaterialName(partRow.MAT_ID.ToInt32(0));

            if (CompareFunctions.NullOrDbNull(partRow.TRT_ID) == false)
                part.Treatment = FillTreatmentName(partRow.TRT_ID.ToInt32(0));

            if (CompareFunctions.NullOrDbNull(partRow.PNT_ID) == false)
            {
                part.Painting = new Painting();
                FillFromPainting(part.Painting, partRow.PNT_ID.ToInt32(0));
            }

            part.SourceProject = Convert.ToString(partRow.COM_SRC);

            if (CompareFunctions.NullOrDbNull(partRow.PCE_CAT) == false)
                part.Category = new int?(partRow.PCE_CAT.ToInt32(0));

            // Dimensions, surface and weight default to 0 when the column is empty; these values
            // are copied as stored, with no unit conversion.
            part.Length = partRow.PCE_LEN.ToDouble(0);
            part.ManualGroup = partRow.PCE_MAN.ToInt32(0);
            part.Width = partRow.PCE_WDT.ToDouble(0);
            part.Surface = partRow.PCE_SUR.ToDouble(0);
            part.Weight = partRow.PCE_PDS.ToDouble(0);

            // A Profile is attached only when the part has a profile id; the profile table is
            // loaded once and reused for later parts.
            if (CompareFunctions.NullOrDbNull(partRow.PRF_ID) == false)
            {
                if (_tabProfile == null)
                    _tabProfile = Profile_Factory.GetAll();

                part.Profile = new Profile();
                part.Profile.Id = partRow.PRF_ID.ToInt32(0);
                // The name comes from the cached profile table row for that id.
                part.Profile.Name = _tabProfile.FindPrimaryKey(part.Profile.Id).PRF_NAM.ToString();
            }

            part.Stock = partRow.PCE_DORREVIK.ToInt32(0);
            part.Unity = partRow.PCE_UNI.ToInt32(0);

            // The profile group works like the profile: group table for the current company loaded
            // once, then id and name copied into a new ProfileGroup.
            if (CompareFunctions.NullOrDbNull(partRow.GRP_ID) == false)
            {
                if (_tabGroup == null)
                    _tabGroup = GrpFab_Factory.GetForCompany(CurrentCompany.ID);

                part.ProfileGroup = new ProfileGroup();
                part.ProfileGroup.Id = partRow.GRP_ID.ToInt32(0);
                part.ProfileGroup.Name = _tabGroup.FindPrimaryKey(part.ProfileGroup.Id).GRP_NAM.ToString();
            }
        }

        /// <summary>
        /// Fills the painting.
        /// </summary>
        /// <param name="painting">The painting.</param>
        /// <param name="id">The painting id.</param>
        static void FillFromPainting(Painting painting, int id)
        {
            // All paintings are loaded once and reused by drawings, assemblies and parts until
            // ResetUniqueTables runs.
            if (_tabPainting == null)
                _tabPainting = Painting_Factory.GetAll();

            // When no row is returned, the Painting created by the caller keeps its default
            // values, including its Id.
            Painting_Row pntRow = _tabPainting.FindPrimaryKey(id);
            if (pntRow != null)
            {
                painting.Name = pntRow.PNT_NOM.ToString().Trim();
                painting.Id = id;

                // Thickness stays null when the column is empty, so a missing thickness is not
                // shown as 0.
                if (CompareFunctions.NullOrDbNull(pntRow.PNT_THK) == false)
                    painting.Thickness = new double?(pntRow.PNT_THK.ToDouble(0));
            }
        }

        /// <summary>
        /// Fills the employee.
        /// </summary>
        /// <param name="ss">The ship status.</param>
        static void FillEmployee(ShipStatus ss)
        {
            // Employees of the current company are loaded on first use and kept in the static
            // field.
            if (_tabEmployee == null)
                _tabEmployee = Employee_Factory.GetByCpyId(CurrentCompany.ID);

            // The status entry's EmployeeId must be set before this call, because it is the key
            // used for the lookup; callers set it just before calling.
            Employee_Row emplRow = _tabEmployee.FindPrimaryKey(ss.EmployeeId);
            if (emplRow != null)
            {
                ss.EmployeeNumber = emplRow.EMP_REG_NUM.ToString();
                ss.EmployeeName = emplRow.EMP_NAME.ToString();
                ss.EmployeeFirstName = emplRow.EMP_1ST_NAME.ToString();
                ss.EmployeeBadge = emplRow.EMP_BADGE_NUM.ToString();
                // The date in is always copied, while the date out is set only when present, so an
                // employee still employed keeps a null EmployeeDateOut.
                ss.EmployeeDateIn = emplRow.EMP_DAT_IN.ToDateTime();

                if (CompareFunctions.NullOrDbNull(emplRow.EMP_DAT_OUT) == false)
                    ss.EmployeeDateOut = new DateTime?(emplRow.EMP_DAT_OUT.ToDateTime());
            }
        }

        /// <summary>
        /// Resets the unique tables.
        /// </summary>
        static void ResetUniqueTables()
        {
            // Sets the cached lookup fields and per-project dictionaries to null; each accessor
            // reloads its table on the next request, so the next snapshot sees current data.
            _tabWorkstation = null;
            _tabMaterial = null;
            _tabTreatment = null;
            _tabPainting = null;
            _tabProfile = null;
            _tabGroup = null;
            _tabPackageType = null;
            _dictPart = null;
            _dictDrawing = null;
            _dictPhase = null;
            _dictJob = null;
            _dictAssembly = null;
        }

        //-------------------------------------------------------------

        /// <summary>
        /// Takes a snapshot of the project: Every informations about shipments, packages, parts, assemblies, drawings.
        /// </summary>
        /// <param name="carId">The id of the carriage.</param>
        /// <param name="spDatabase">The database.</param>
        /// <param name="shipmentTable">The shipment table (can be NULL).</param>
        /// <param name="newStatus">Specifies a package status to apply to the delivery sheet snapshot.</param>
        public static List<DeliverySheet> TakeSnapshot(int carId, SP_Database spDatabase, Shipment_Table shipmentTable = null, ValvoNia.Base.Enums.PackageStatus? newStatus = null)
        {
            // Returned even when an error occurs, holding the sheets finished before the failure.
            List<DeliverySheet> deliverySheetList = new List<DeliverySheet>();

            try
            {
                // Local rather than static, so countries are loaded at most once per call and only
                // when a shipment has a country id.
                Country_Table tabCountries = null;

                // Reloading the shipments
                if (shipmentTable == null)
                    shipmentTable = Shipment_Factory.GetByCarId(carId);

                // Get the projects
                if (shipmentTable != null
                && shipmentTable.Count > 0)
                {
                    // The shipment table is registered with spDatabase once, so the status and
                    // SHP_XML changes made to its rows below are on a table that spDatabase holds.
                    if (shipmentTable.Count > 0
                    && spDatabase.Contains(shipmentTable) == false)
                        spDatabase.Add(shipmentTable);

                    // Project rows are needed only to resolve each sheet's project name from its
                    // COM_ID.
                    NormeLin.Base.Project.Project_Table tabProject = NormeLin.Base.Project.Project_Factory.GetProjectWithoutStandardWithPri(CurrentCompany.ID, false);

                    // Optimize get shipment details
                    ShipmentDet_Table shipmentDetTab = ShipmentDet_Factory.GetByCarId(carId);

                    // Optimize get ShipmentStatus
                    ShipmentStatus_Table itemStatus = null;
                    // Status rows for the whole carriage are fetched in one call and filtered per
                    // shipment in memory below.
                    itemStatus = ShipmentStatus_Factory.GetByCarId(carId);

                    // The ids of all shipments in the table are collected so packages and package
                    // details are fetched in one call each, not once per shipment.
                    var shipmentIds = shipmentTable.AsEnumerable().Select(sr => sr.SHP_ID.ToInt32(0)).ToList();

                    // Optimize get Package
                    Package_Table packageTable = Package_Factory.GetByShpIds(shipmentIds);

                    // Optimize get Package detail
                    PackageDet_Table packageDetTab = PackageDet_Factory.GetByShpIds(shipmentIds);

                    // Optimize get PackageStatus
                    PackageStatus_Table packageStatus = null;
                    // Package statuses are loaded only when the carriage has packages; otherwise
                    // packageStatus stays null and the status loop below is skipped.
                    if (packageTable.Count > 0)
                        packageStatus = PackageStatus_Factory.GetByCarId(carId);

                    // The package table is registered with spDatabase so that the status changes
                    // made to package rows below are on a table it holds.
                    if (packageTable.Count > 0)
                        spDatabase.Add(packageTable);

                    // One DeliverySheet is built per shipment row; an exception in any row ends
                    // the whole loop and goes to the outer catch.
                    foreach (Shipment_Row shipmentRow in shipmentTable)
                    {
                        DeliverySheet deliverySheet = new DeliverySheet();

                        // The new status is written into the shipment row before it is read, so
                        // the sheet's Status below already shows the new value.
                        if (newStatus != null)
                            shipmentRow.SHP_STA_Int = (int)newStatus;

                        // The sheet id is the shipment id; it is used below to filter status rows
                        // and shipment details for this shipment.
                        deliverySheet.Id = shipmentRow.SHP_ID.ToInt32(0);
                        deliverySheet.Name = shipmentRow.SHP_NAM.ToString().Trim();
                        deliverySheet.ProjectId = shipmentRow.COM_ID.ToInt32(0);
                        // The project row for the shipment's COM_ID is cast to its base row type
                        // to read the project name, which is trimmed.
                        deliverySheet.ProjectName = ((NormeLin.Base.Project.Project_Base_Row)tabProject.FindPrimaryKey(deliverySheet.ProjectId)).COM_NAM.ToString().Trim();

                        // Read from the row after the optional update above, so it equals the new
                        // status whenever one was passed.
                        deliverySheet.Status = shipmentRow.SHP_STA_Int;
                        deliverySheet.GrossWeight = shipmentRow.SHP_GRS_WGT.ToDouble(0);
                        deliverySheet.NetWeight = shipmentRow.SHP_NET_WGT.ToDouble(0);

                        // The shipment type is nullable and set only when the column holds a
                        // value.
                        if (CompareFunctions.NullOrDbNull(shipmentRow.SHP_TYP) == false)
                            deliverySheet.ShipmentType = new int?(shipmentRow.SHP_TYP.ToInt32(0));

                        // Workstation id and name are set together, the name being resolved
                        // through the cached workstation table.
                        if (CompareFunctions.NullOrDbNull(shipmentRow.WS_ID) == false)
                        {
                            deliverySheet.WorkstationId = new int?(shipmentRow.WS_ID.ToInt32(0));
                            deliverySheet.WorkstationName = FillWorkstationName(deliverySheet.WorkstationId.Value);
                        }

                        deliverySheet.Comment1 = Convert.ToString(shipmentRow.SHP_CMT1);
                        deliverySheet.Comment2 = Convert.ToString(shipmentRow.SHP_CMT2);
                        deliverySheet.Comment3 = Convert.ToString(shipmentRow.SHP_CMT3);

                        if (CompareFunctions.NullOrDbNull(shipmentRow.DATC) == false)
                            deliverySheet.CreationDate = new DateTime?(shipmentRow.DATC.ToDateTime());

                        if (CompareFunctions.NullOrDbNull(shipmentRow.DATM) == false)
                            deliverySheet.ModificationDate = new DateTime?(shipmentRow.DATM.ToDateTime());

                        if (CompareFunctions.NullOrDbNull(shipmentRow.USR_IDC) == false)
                            deliverySheet.CreationUserId = new int?(shipmentRow.USR_IDC.ToInt32(0));

                        if (CompareFunctions.NullOrDbNull(shipmentRow.USR_IDM) == false)
                            deliverySheet.ModificationUserId = new int?(shipmentRow.USR_IDM.ToInt32(0));

                        // Address fields are copied from columns of the shipment row itself, so no
                        // separate address lookup is done.
                        deliverySheet.Address.Id = shipmentRow.ADR_ID.ToInt32(0);
                        deliverySheet.Address.ZipCode = Convert.ToString(shipmentRow.ADR_ZIP);
                        deliverySheet.Address.Address2 = Convert.ToString(shipmentRow.ADR_AD2);
                        deliverySheet.Address.City = Convert.ToString(shipmentRow.ADR_CIT);
                        deliverySheet.Address.Phone = Convert.ToString(shipmentRow.ADR_TEL);
                        deliverySheet.Address.Email = Convert.ToString(shipmentRow.ADR_EML);
                        deliverySheet.Address.Fax = Convert.ToString(shipmentRow.ADR_FAX);
                        deliverySheet.Address.Address1 = Convert.ToString(shipmentRow.ADR_AD1);
                        // The country is stored only as its name, found in the country table that
                        // is loaded on the first shipment needing it.
                        if (CompareFunctions.NullOrDbNull(shipmentRow.CTY_ID) == false)
                        {
                            if (tabCountries == null)
                                tabCountries = Country_Factory.GetAll();

                            deliverySheet.Address.CountryName = Convert.ToString(tabCountries.FindPrimaryKey(shipmentRow.CTY_ID.ToInt32(0)).CTY_NAM);
                        }

                        deliverySheet.Address.Contact = Convert.ToString(shipmentRow.ADR_CNT);

                        // Optimize get ShipmentStatus             
                        if (itemStatus != null && itemStatus.Count > 0)
                            foreach (var ssRow in itemStatus.AsEnumerable().Where(ssRow => ssRow.SHP_ID.ToInt32(0) == deliverySheet.Id))
                            {
                                // Each status row of this shipment becomes one history entry, in
                                // the order the rows appear in the status table.
                                ShipStatus si = new ShipStatus();
                                si.Status = ssRow.SHS_STA.ToInt32(0);
                                si.CheckDate = ssRow.SHS_DAT.ToDateTime();

                                // Employee details are filled only when the status row has an
                                // employee id, which FillEmployee then uses as its lookup key.
                                if (CompareFunctions.NullOrDbNull(ssRow.EMP_ID) == false)
                                {
                                    si.EmployeeId = new int?(ssRow.EMP_ID.ToInt32(0));
                                    FillEmployee(si);
                                }

                                deliverySheet.StatusHistory.Add(si);
                            }

                        // Optimize get shipment details     
                        ShipmentDet_Row[] shipmentDetails = shipmentDetTab.GetByShpId(deliverySheet.Id, false);
                        // Each shipment detail row gives one composition line; it can also add a
                        // part or a package to the sheet.
                        foreach (var shipmentDet in shipmentDetails)
                        {
                            // A composition line holds ids and resolved names of its drawing,
                            // assembly, part, package, workstation, job or phase and fabrication
                            // detail, plus quantity, validity and revision.
                            CompositionDet composition = new CompositionDet();
                            // Drawing names are read from the table of the sheet's project, so the
                            // detail's drawing must belong to that project.
                            if (CompareFunctions.NullOrDbNull(shipmentDet.DWG_ID) == false)
                            {
                                composition.DrawingId = shipmentDet.DWG_ID.ToInt32(0);
                                Drawing_Row dwg = Drawings(deliverySheet.ProjectId).FindPrimaryKey(shipmentDet.DWG_ID.ToInt32(0));
                                composition.DrawingName = dwg.DWG_NAM.ToString();
                                // The return value is not used; the call adds the drawing once to
                                // the sheet's Drawings list.
                                GetDrawing(deliverySheet, composition.DrawingId);
                            }

                            if (CompareFunctions.NullOrDbNull(shipmentDet.ASS_ID) == false)
                            {
                                composition.AssemblyId = shipmentDet.ASS_ID.ToInt32(0);
                                Assembly_Row assRow = Assemblies(deliverySheet.ProjectId).FindPrimaryKey(shipmentDet.ASS_ID.ToInt32(0));

                                composition.AssemblyName = assRow.ASS_NAM.ToString();
                                // Same as for drawings: called only so the assembly is added once
                                // to the sheet's Assemblies list.
                                GetAssembly(deliverySheet, composition.AssemblyId);
                            }

                            // Only the part's id and name go on the composition line; the full
                            // Part is built further down when the detail is a part.
                            if (CompareFunctions.NullOrDbNull(shipmentDet.PCE_ID) == false)
                            {
                                composition.PartId = shipmentDet.PCE_ID.ToInt32(0);
                                NormeLin.Plm.Part.Part_Row pcRow = Parts(deliverySheet.ProjectId).FindPrimaryKey(shipmentDet.PCE_ID.ToInt32(0));

                                composition.PartName = pcRow.PCE_NAM.ToString();
                            }

                            if (CompareFunctions.NullOrDbNull(shipmentDet.PKG_ID) == false)
                            {
                                composition.PackageId = shipmentDet.PKG_ID.ToInt32(0);
                                // The package name is taken from the package table loaded for all
                                // shipments of the carriage.
                                composition.PackageName = packageTable.FindPrimaryKey(composition.PackageId).PKG_NUM.ToString();
                            }

                            if (CompareFunctions.NullOrDbNull(shipmentDet.WS_ID) == false)
                                composition.WorkstationId = new int?(shipmentDet.WS_ID.ToInt32(0));

                            if (CompareFunctions.NullOrDbNull(shipmentDet.WS_ID) == false)
                            {
                                composition.WorkstationId = new int?(shipmentDet.WS_ID.ToInt32(0));
                                composition.WorkstationName = FillWorkstationName(composition.WorkstationId.Value);
                            }

                            // Job and phase tables are looked up with the detail row's own COM_ID
                            // rather than the sheet's project id.
                            if (CompareFunctions.NullOrDbNull(shipmentDet.JOB_ID) == false)
                            {
                                var job = Jobs(shipmentDet.COM_ID.ToInt32(0)).FindPrimaryKey(shipmentDet.JOB_ID.ToInt32(0));
                                composition.JobName = job.JOB_NAM.ToString();
                            }

                            // The phase name is also stored in JobName; when a row has both a job
                            // and a phase, the phase name is written last.
                            if (CompareFunctions.NullOrDbNull(shipmentDet.FAS_ID) == false)
                            {
                                var job = Phases(shipmentDet.COM_ID.ToInt32(0)).FindPrimaryKey(shipmentDet.FAS_ID.ToInt32(0));
                                composition.JobName = job.FAS_NAM.ToString();
                            }

                            // Fabrication detail id and MEF_NAM are copied together only when
                            // LMF_ID is present.
                            if (CompareFunctions.NullOrDbNull(shipmentDet.LMF_ID) == false)
                            {
                                composition.FabdetId = new int?(shipmentDet.LMF_ID.ToInt32(0));
                                composition.MefName = shipmentDet.MEF_NAM.ToString();
                            }

                            // Quantity, validity and revision fall back to 0 when empty.
                            composition.Quantity = shipmentDet.SHP_DET_QTY.ToInt32(0);
                            composition.Validity = shipmentDet.SHP_DET_CHK.ToInt32(0);
                            composition.RevisionNumber = shipmentDet.SHP_DET_REV.ToInt32(0);

                            deliverySheet.Composition.Add(composition);

                            // A detail row that IsPart reports as a part adds a full Part to the
                            // sheet; one that IsPackage reports as a package adds a full Package
                            // with its own contents.
                            if (shipmentDet.IsPart() == true)
                            {
                                Part part = new Part();
                                part.Id = shipmentDet.PCE_ID.ToInt32(0);
                                var pce = Parts(deliverySheet.ProjectId).FindPrimaryKey(part.Id);
                                // The part row comes from the sheet project's cached part table
                                // and is passed to FillFromPart, which reads every field from it.
                                FillFromPart(part, pce);
                                deliverySheet.Parts.Add(part);
                            }

                            else if (shipmentDet.IsPackage() == true)
                            {
                                // The package is built from the carriage-wide package table using
                                // the detail row's PKG_ID.
                                var package = new Package();
                                package.Id = shipmentDet.PKG_ID.ToInt32(0);
                                // With a new status, the package row's status is changed before it
                                // is read, so package.Status below shows the new value and the row
                                // in spDatabase carries it.
                                var pkgRow = packageTable.FindPrimaryKey(package.Id);

                                // New status
                                if (newStatus != null)
                                    pkgRow.PKG_STA_Int = (int)newStatus;

                                package.Name = pkgRow.PKG_NUM.ToString().Trim();

                                package.MaximalWeight = pkgRow.PKG_MAX_WGT.ToDouble(0);
                                package.Validity = pkgRow.PKG_CHK.ToInt32(0);
                                package.TareWeight = pkgRow.PKG_TAR_WGT.ToDouble(0);
                                package.NetLength = pkgRow.PKG_NET_LEN.ToDouble(0);
                                package.CompositionType = pkgRow.PKG_CMP.ToInt32(0);
                                package.ProjectName = deliverySheet.ProjectName;
                                package.PackageDescription = Convert.ToString(pkgRow.PKG_DES);
                                package.Status = pkgRow.PKG_STA_Int;
                                package.GrossHeight = pkgRow.PKG_GRS_HGT.ToDouble(0);

                                // Type id and type name are set together, the name coming from the
                                // cached package-type table.
                                if (CompareFunctions.NullOrDbNull(pkgRow.PKG_TYP_ID) == false)
                                {
                                    package.TypeId = new int?(pkgRow.PKG_TYP_ID.ToInt32(0));
                                    package.TypeName = FillPackageType(package.TypeId.Value);
                                }

                                package.GrossLength = pkgRow.PKG_GRS_LEN.ToDouble(0);
                                package.GrossWidth = pkgRow.PKG_GRS_WGT.ToDouble(0);
                                package.NetHeight = pkgRow.PKG_NET_HGT.ToDouble(0);
                                package.ProjectId = deliverySheet.ProjectId;
                                package.NetWidth = pkgRow.PKG_NET_WGT.ToDouble(0);

                                // Package detail rows are taken from the table loaded for all
                                // shipment ids, filtered to this package.
                                PackageDet_Row[] pkgDetRows = packageDetTab.GetByPkgId(package.Id, true);

                                // Each package detail becomes a composition line of the package,
                                // resolved like the shipment's lines but against the package's
                                // project id, which equals the sheet's.
                                for (int i = 0; i < pkgDetRows.Length; i++)
                                {
                                    var pkgDet = pkgDetRows[i];

                                    CompositionDet pkgCd = new CompositionDet();

                                    if (CompareFunctions.NullOrDbNull(pkgDet.DWG_ID) == false)
                                    {
                                        pkgCd.DrawingId = pkgDet.DWG_ID.ToInt32(0);
                                        var dwg = Drawings(package.ProjectId).FindPrimaryKey(pkgDet.DWG_ID.ToInt32(0));
                                        pkgCd.DrawingName = dwg.DWG_NAM.ToString();
                                        // Drawings and assemblies found inside packages are also
                                        // added to the sheet's own lists, still once per id.
                                        GetDrawing(deliverySheet, pkgCd.DrawingId);
                                    }

                                    if (CompareFunctions.NullOrDbNull(pkgDet.ASS_ID) == false)
                                    {
                                        pkgCd.AssemblyId = pkgDet.ASS_ID.ToInt32(0);
                                        var assRow = Assemblies(package.ProjectId).FindPrimaryKey(pkgDet.ASS_ID.ToInt32(0));
                                        pkgCd.AssemblyName = assRow.ASS_NAM.ToString();
                                        GetAssembly(deliverySheet, pkgCd.AssemblyId);
                                    }

                                    if (CompareFunctions.NullOrDbNull(pkgDet.PCE_ID) == false)
                                    {
                                        pkgCd.PartId = pkgDet.PCE_ID.ToInt32(0);
                                        var pce = Parts(package.ProjectId).FindPrimaryKey(pkgDet.PCE_ID.ToInt32(0));
                                        pkgCd.PartName = pce.PCE_NAM.ToString();
                                    }

                                    if (CompareFunctions.NullOrDbNull(pkgDet.WS_ID) == false)
                                        pkgCd.WorkstationId = new int?(pkgDet.WS_ID.ToInt32(0));

                                    if (CompareFunctions.NullOrDbNull(pkgDet.WS_ID) == false)
                                    {
                                        pkgCd.WorkstationId = new int?(pkgDet.WS_ID.ToInt32(0));
                                        pkgCd.WorkstationName = FillWorkstationName(pkgCd.WorkstationId.Value);
                                    }


                                    // As for shipment details, job and phase lookups use the
                                    // package detail's COM_ID, and a phase name replaces a job
                                    // name.
                                    if (CompareFunctions.NullOrDbNull(pkgDet.JOB_ID) == false)
                                    {
                                        var job = Jobs(pkgDet.COM_ID.ToInt32(0)).FindPrimaryKey(pkgDet.JOB_ID.ToInt32(0));
                                        pkgCd.JobName = job.JOB_NAM.ToString();
                                    }

                                    if (CompareFunctions.NullOrDbNull(pkgDet.FAS_ID) == false)
                                    {
                                        var job = Phases(pkgDet.COM_ID.ToInt32(0)).FindPrimaryKey(pkgDet.FAS_ID.ToInt32(0));
                                        pkgCd.JobName = job.FAS_NAM.ToString();
                                    }

                                    pkgCd.Quantity = pkgDet.PKG_DET_QTY.ToInt32(0);
                                    pkgCd.Validity = pkgDet.PKG_DET_CHK.ToInt32(0);
                                    pkgCd.RevisionNumber = pkgDet.PKG_DET_REV.ToInt32(0);

                                    // Fabrication detail id and MEF_NAM are set only when LMF_ID
                                    // is present, as for shipment lines.
                                    if (CompareFunctions.NullOrDbNull(pkgDet.LMF_ID) == false)
                                    {
                                        pkgCd.FabdetId = new int?(pkgDet.LMF_ID.ToInt32(0));
                                        pkgCd.MefName = pkgDet.MEF_NAM.ToString();
                                    }

                                    package.Composition.Add(pkgCd);

                                    // A part found inside a package is added to the sheet only
                                    // when no part with that id is listed yet; for example, part
                                    // 40 present in two packages is added once.
                                    if (pkgDet.IsPart() == true)
                                        if (deliverySheet.Parts.Find(pce => pce.Id == pkgCd.PartId) == null)
                                        {
                                            // Built from the sheet project's part table, same as
                                            // parts listed directly on the shipment.
                                            Part part = new Part();
                                            part.Id = pkgDet.PCE_ID.ToInt32(0);
                                            var pce = Parts(deliverySheet.ProjectId).FindPrimaryKey(part.Id);
                                            FillFromPart(part, pce);

                                            deliverySheet.Parts.Add(part);
                                        }
                                }

                                // Optimize get PackageStatus             
                                if (packageStatus != null && packageStatus.Count > 0)
                                    foreach (var psRow in packageStatus.AsEnumerable().Where(psRow => psRow.PKG_ID.ToInt32(0) == package.Id))
                                    {
                                        // Each package status row for this package becomes one
                                        // entry of the package's history, with employee details
                                        // when an employee id is present.
                                        ShipStatus si = new ShipStatus();
                                        si.Status = psRow.PKS_STA.ToInt32(0);
                                        si.CheckDate = psRow.PKS_DAT.ToDateTime();

                                        if (CompareFunctions.NullOrDbNull(psRow.EMP_ID) == false)
                                        {
                                            si.EmployeeId = new int?(psRow.EMP_ID.ToInt32(0));
                                            FillEmployee(si);
                                        }

                                        package.StatusHistory.Add(si);
                                    }

                                // The package is added after its contents and history, so the
                                // sheet holds it fully built.
                                deliverySheet.Packages.Add(package);
                            }
                        }

                        // The sheet is added before serialization, so it is returned even if
                        // storing its XML fails.
                        deliverySheetList.Add(deliverySheet);

                        try
                        {
                            // Serialize logs and returns null on its own failures, so in that case
                            // SHP_XML receives null instead of the snapshot text.
                            shipmentRow.SHP_XML = DeliverySheet_Factory.Serialize(deliverySheet);
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(ex, "Serialize deliverySheet for save", "", false);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // An error here stops the remaining shipments; the list returned holds only the
                // sheets completed before it, and rows already changed keep their changes.
                Log.WriteLog(ex, "On DeliverySheet_Factory.TakeSnapshot", "", false);
            }
            finally
            {
                // The lookup caches are static and survive between calls, so they are cleared
                // after every snapshot, even one that failed, to make the next snapshot reload
                // current data.
                ResetUniqueTables();
            }

            // Never null: with no shipments for the carriage the list is empty.
            return deliverySheetList;
        }

        #endregion
    }
}
