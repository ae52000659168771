/*
 * Converts an IFC 2x3 model into a Cam3D model of type IfcModelExport, either into a new object,
 * from a file path, or into an existing IfcModelExport object. ExportIfcToCam3D reads the model
 * into an IfcData through LoadIfcFileModelData, then ToCam3DData fills the Cam3D in a fixed order:
 * base data, project structure, elements, beams, beam profiles, assembly attributes, parts and
 * welds. When enabled, a .cam copy carrying IFC header details is saved into the temp directory.
 * Conversion errors are appended to the IfcFile log and written to the global Log instead of being
 * thrown. FindSubType separately maps a profile name to a section subtype through the prefix list
 * in the options.
 */
using Xbim.Ifc2x3.ActorResource;
using Xbim.Ifc2x3.Kernel;
using Xbim.Ifc2x3.MaterialResource;
using Xbim.Ifc2x3.ProductExtension;
using Xbim.Ifc2x3.ProfileResource;
using Xbim.Ifc2x3.PropertyResource;
using Xbim.Ifc2x3.QuantityResource;
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.File;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Ifc.Ifc2x3;
using ValvoNia.Cad.Macro.MacroManager;
using System;
using System.ComponentModel;
using System.IO;

namespace ValvoNia.Cad.Ifc.Ifc2x3
{
    public static partial class IfcConverter
    {
        #region Convert
        public static Cam3D.Cam3D ToCam3D(IfcFile ifc, IfcConverterOptions options = null)
        {
            // A null file is rejected before anything is built; after this point, exceptions
            // during conversion are logged rather than thrown, so a partly filled result can still
            // be returned.
            if (ifc == null) throw new ArgumentNullException("ifc");
            Cam3D.Cam3D result = new Cam3D.Cam3D(Cam3DType.IfcModelExport);
            ExportIfcToCam3D(ref result, ifc, options);
            // The Parts getter is evaluated and its value discarded, so whatever work that getter
            // does runs before the result is handed back.
            _ = result.ProjectStructure.Parts;
            return result;
        }
        public static Cam3D.Cam3D ToCam3D(string ifcPath, IfcConverterOptions options = null)
        {
            // A path that does not exist yields null rather than an exception, so callers must
            // check the result.
            if (!File.Exists(ifcPath)) return null;

            // The using block disposes the file even if reading or conversion throws; the explicit
            // Close runs only on the success path.
            using (IfcFile ifc = new IfcFile(ifcPath))
            {
                ifc.Read();
                Cam3D.Cam3D result = ToCam3D(ifc, options);
                ifc.Close();
                return result;
            }
        }
        /// <summary>
        /// Fills a caller-supplied Cam3D in place; one whose Type is anything other than
        /// IfcModelExport is left unchanged without an error.
        /// </summary>
        public static void ToCam3D(ref Cam3D.Cam3D cam3D, IfcFile ifc, IfcConverterOptions options = null)
        {
            if (cam3D == null) throw new ArgumentNullException("cam3D");
            if (ifc == null) throw new ArgumentNullException("ifc");

            if (ifc is not null)
                if (cam3D != null && cam3D.Type == Cam3DType.IfcModelExport)
                    ExportIfcToCam3D(ref cam3D, ifc, options);
        }
        /// <summary>
        /// Returns Unknown when options is null, its prefix list is null or empty, or profileName
        /// is null. Otherwise the list is walked in order and the first entry whose category is one
        /// of the six handled ones and whose prefix matches decides the result; entries with other
        /// categories are skipped.
        /// </summary>
        public static SectionSubType FindSubType(string profileName = null, IfcConverterOptions options = null)
        {
            SectionSubType result = SectionSubType.Unknown;
            if (options is not null && options.PrefixCategoryLinkIfcList is not null && options.PrefixCategoryLinkIfcList.Count > 0)
                if (profileName is not null)
                {
                    int i;
                    var find = false;
                    Profile_Category category;

                    // Order matters because the first match wins: with entries "HE" (category C)
                    // and then "HEA" (category B), "HEA200" matches "HE" and yields I1, never I2.
                    for (i = 0; i < options.PrefixCategoryLinkIfcList.Count; i++)
                    {
                        category = options.PrefixCategoryLinkIfcList[i].ProfileCategory;

                        switch (category)
                        {
                            case Profile_Category.C:
                                // The match result is stored in find, so the check after the
                                // switch can end the loop as soon as one entry matches.
                                if ((find = MatchesPrefix(profileName, options.PrefixCategoryLinkIfcList[i].ProfilePrefix)))
                                    result = SectionSubType.I1;
                                break;
                            case Profile_Category.B:
                                if ((find = MatchesPrefix(profileName, options.PrefixCategoryLinkIfcList[i].ProfilePrefix)))
                                    result = SectionSubType.I2;
                                break;
                            case Profile_Category.A:
                                if ((find = MatchesPrefix(profileName, options.PrefixCategoryLinkIfcList[i].ProfilePrefix)))
                                    result = SectionSubType.U2;
                                break;
                            case Profile_Category.T:
                                if ((find = MatchesPrefix(profileName, options.PrefixCategoryLinkIfcList[i].ProfilePrefix)))
                                    result = SectionSubType.U1;
                                break;
                            case Profile_Category.D:
                                if ((find = MatchesPrefix(profileName, options.PrefixCategoryLinkIfcList[i].ProfilePrefix)))
                                    result = SectionSubType.L1;
                                break;
                            case Profile_Category.L:
                                if ((find = MatchesPrefix(profileName, options.PrefixCategoryLinkIfcList[i].ProfilePrefix)))
                                    result = SectionSubType.L2;
                                break;
                            default:
                                break;
                        }

                        // Stopping here keeps a later entry from overwriting a subtype that has
                        // already been found.
                        if (find)
                            break;
                    }
                }

            return result;
        }
        private static bool MatchesPrefix(string profileName, string prefix)
        {
            // The length check runs first so Substring never reads past the end of the name; both
            // sides are upper-cased, so "hea200" matches the prefix "HEA". A null prefix throws
            // here.
            return profileName.Length >= prefix.Length && prefix.ToUpper() == profileName.Substring(0, prefix.Length).ToUpper();
        }
        #endregion

        #region Export Ifc to Cam3D
        /// <summary>
        /// Null arguments throw before the try block; every later failure, including one from the
        /// conversion stages, is caught and logged below, so the caller gets back the Cam3D in
        /// whatever state it reached.
        /// </summary>
        private static void ExportIfcToCam3D(ref Cam3D.Cam3D cam3D, IfcFile ifc, IfcConverterOptions options = null)
        {
            string path;
            if (cam3D == null) throw new ArgumentNullException(nameof(cam3D));
            if (ifc is null) throw new ArgumentNullException(nameof(ifc));
            try
            {
                var ifcData = LoadIfcFileModelData(ifc, options);
                ToCam3DData(ref cam3D, ifc, ifcData, options);

                // The copy with header details is written only when the debug-tech mode flag is
                // off and WriteCam3D is set; options is dereferenced here, so a null options
                // object throws and is caught and logged by the catch below.
                if (!Variables.IsModeDebugTech)
                    if (options.WriteCam3D)
                    {
                        path = (string)ifc.FileName.Clone();
                        // For example, a model named frame.ifc becomes frame.cam; only that file
                        // name is kept and is placed in the temp directory.
                        path = Path.ChangeExtension(path, "cam");

                        // If the temp directory does not exist, no copy is written and no error is
                        // raised.
                        if (System.IO.Directory.Exists(Variables.TempDirectory))
                        {
                            path = Path.Combine(Variables.TempDirectory, Path.GetFileName(path));
                            // Any earlier copy with the same name is deleted before the new one is
                            // saved.
                            if (File.Exists(path))
                                File.Delete(path);

                            Cam3DFile cam3DFile = new Cam3DFile(cam3D);
                            if (ifc.Model.Header is not null)
                            {
                                // Each header value is stored as text; a null value becomes an
                                // empty string, and for list values only the first entry is kept.
                                cam3DFile.ProgramData = new ProgramData();

                                if (ifc.Model.Header.FileDescription is not null)
                                {
                                    // nameof yields just the member name, so the key stored here
                                    // is "Description", not the full expression.
                                    cam3DFile.ProgramData.Parameters.Add(
                                        nameof(ifc.Model.Header.FileDescription.Description),
                                        ifc.Model.Header.FileDescription.Description is not null && ifc.Model.Header.FileDescription.Description.Count > 0 ? ifc.Model.Header.FileDescription.Description[0] : string.Empty);
                                    cam3DFile.ProgramData.Parameters.Add(
                                        nameof(ifc.Model.Header.FileDescription.EntityCount),
                                        ifc.Model.Header.FileDescription.EntityCount.ToString());
                                    cam3DFile.ProgramData.Parameters.Add(
                                        nameof(ifc.Model.Header.FileDescription.ImplementationLevel),
                                        ifc.Model.Header.FileDescription.ImplementationLevel is not null ? ifc.Model.Header.FileDescription.ImplementationLevel : string.Empty);
                                }

                                if (ifc.Model.Header.FileName is not null)
                                {
                                    cam3DFile.ProgramData.Parameters.Add(
                                        nameof(ifc.Model.Header.FileName.Name),
                                        ifc.Model.Header.FileName.Name is not null ? ifc.Model.Header.FileName.Name : string.Empty);
                                    cam3DFile.ProgramData.Parameters.Add(
                                        nameof(ifc.Model.Header.FileName.Organization),
                                        ifc.Model.Header.FileName.Organization is not null && ifc.Model.Header.FileName.Organization.Count > 0 ? ifc.Model.Header.FileName.Organization[0] : string.Empty);
                                    cam3DFile.ProgramData.Parameters.Add(
                                        nameof(ifc.Model.Header.FileName.OriginatingSystem),
                                        ifc.Model.Header.FileName.OriginatingSystem is not null ? ifc.Model.Header.FileName.OriginatingSystem : string.Empty);
                                    cam3DFile.ProgramData.Parameters.Add(
                                        nameof(ifc.Model.Header.FileName.PreprocessorVersion),
                                        ifc.Model.Header.FileName.PreprocessorVersion is not null ? ifc.Model.Header.FileName.PreprocessorVersion : string.Empty);
                                    cam3DFile.ProgramData.Parameters.Add(
                                        nameof(ifc.Model.Header.FileName.TimeStamp),
                                        ifc.Model.Header.FileName.TimeStamp is not null ? ifc.Model.Header.FileName.TimeStamp : string.Empty);
                                    // These two keys are literal labels rather than nameof
                                    // results, unlike the entries above.
                                    cam3DFile.ProgramData.Parameters.Add(
                                        "Author (Creator)",
                                        ifc.Model.Header.FileName.AuthorName is not null && ifc.Model.Header.FileName.AuthorName.Count > 0 ? ifc.Model.Header.FileName.AuthorName[0] : string.Empty);
                                    cam3DFile.ProgramData.Parameters.Add(
                                        "Copyright by",
                                        ifc.Model.Header.FileName.AuthorizationName is not null ? ifc.Model.Header.FileName.AuthorizationName : string.Empty);
                                }

                                if (ifc.Model.Header.FileSchema is not null)
                                {
                                    // This key is the literal expression text, not a nameof
                                    // result, so it reads "ifc.Model.Header.FileSchema.Schemas".
                                    cam3DFile.ProgramData.Parameters.Add(
                                        "ifc.Model.Header.FileSchema.Schemas",
                                        ifc.Model.Header.FileSchema.Schemas is not null && ifc.Model.Header.FileSchema.Schemas.Count > 0 ? ifc.Model.Header.FileSchema.Schemas[0] : string.Empty);
                                }
                            }

                            cam3DFile.SaveToDebug(path, Cam3DObjectType.Default, false);
                        }
                    }
            }
            catch (Exception ex)
            {
                // Each failure is recorded twice: as a short line in the IfcFile's own log and as
                // a full exception in the global Log.
                ifc.AppendLog(ex.GetType() + " > ERROR: " + ex.Message);
                Log.WriteLog(ex, "Exception | ExportIfcToCam3D > ", "UTT | Error", false);
            }
        }
        /// <summary>
        /// A missing file or a file without a Model throws ArgumentNullException. IfcData is built
        /// outside the try block, so a failure in its constructor still reaches the caller, while
        /// failures in ReadModel are only logged and the IfcData is returned anyway.
        /// </summary>
        private static IfcData LoadIfcFileModelData(IfcFile ifcFile, IfcConverterOptions options)
        {
            if (ifcFile == null || ifcFile.Model == null) throw new ArgumentNullException(nameof(ifcFile));

            IfcData result = new IfcData(ifcFile.Model, ifcFile.FilePath, options);
            try
            {
                string error = string.Empty;
                // Loading exists model in file
                result.ReadModel(out error);
                if (!string.IsNullOrEmpty(error))
                {
                    ifcFile.AppendLog("(Error) Read Exists Model");
                    ifcFile.AppendLog(error + " - Continuing.");
                }
            }
            catch (Exception ex)
            {
                ifcFile.AppendLog(ex.GetType() + " > ERROR: " + ex.Message);
                Log.WriteLog(ex, "Exception | LoadIfcFileModelData > ", "UTT | Error", false);
            }

            return result;
        }
        /// <summary>
        /// Each stage fills the same Cam3D in turn. Nothing is caught at this level, so a stage
        /// that throws skips all the stages after it, and the exception is logged by
        /// ExportIfcToCam3D.
        /// </summary>
        private static void ToCam3DData(ref Cam3D.Cam3D cam3D, IfcFile ifcFile, IfcData ifcData, IfcConverterOptions options)
        {
            ToCam3DBaseData(ref cam3D, ifcFile, ifcData, options);

            ToCam3DProjectStructure(ref cam3D, ifcFile, ifcData, options);
            ConvertElements(ref cam3D, ifcFile, ifcData, options);
            ConvertIfcBeams(ref cam3D, ifcFile, ifcData, options);
            ConvertIfcBeamsProfiles(ref cam3D, ifcFile, ifcData, options);
            SetupAssemblyAttributes(ref cam3D, ifcFile, ifcData, options);
            WriteParts(ref cam3D, ifcFile, ifcData, options);
            AddWeld(ref cam3D, ifcFile, ifcData, options);
        }
        /// <summary>
        /// Customer and address are handled in separate try blocks, so a failure while building the
        /// customer does not stop the country and address from being added.
        /// </summary>
        private static void ToCam3DBaseData(ref Cam3D.Cam3D cam3D, IfcFile ifcFile, IfcData ifcData, IfcConverterOptions options)
        {
            if (cam3D == null) throw new ArgumentNullException(nameof(cam3D));
            if (ifcData == null) throw new ArgumentNullException(nameof(ifcData));
            try
            {
                var customer = Customer(ifcData, options);
                if (customer != null)
                    cam3D.BaseData.Customers.Add(customer);
            }
            catch (Exception ex)
            {
                ifcFile.AppendLog(ex.GetType() + " > ERROR: " + ex.Message);
                Log.WriteLog(ex, "IfcFile.ToCam3DBaseData_CustomerAndAddress", "UTT | Error", false);
            }

            try
            {
                Country country = null;
                // Address also returns a country through its out parameter. The country is added
                // on its own whenever it exists, but it is linked through CountryId only when an
                // address was built as well.
                var address = Address(ifcData, options, out country);
                if (country != null) cam3D.BaseData.Countries.Add(country);
                if (address != null)
                {
                    cam3D.BaseData.Addresses.Add(address);
                    if (country != null)
                        address.CountryId = country.Id;
                }
            }
            catch (Exception ex)
            {
                ifcFile.AppendLog(ex.GetType() + " > ERROR: " + ex.Message);
                Log.WriteLog(ex, "IfcFile.ToCam3DBaseData_Country", "UTT | Error", false);
            }
        }
        #endregion
    }
}
