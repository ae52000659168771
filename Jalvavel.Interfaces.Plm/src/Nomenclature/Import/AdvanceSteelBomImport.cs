/*
 * Loads an Advance Steel bill of materials from an XML file into a Cam3D model and, when enabled,
 * reports problems part by part. The constructor takes the DSTV import feature entry from Manager
 * if Manager is initialized, and CheckLicense needs that entry to exist and be valid before the
 * options dialog opens. Options are held as AdvanceSteelBomImportOptions and can be replaced,
 * edited in a form, or round-tripped as XML through LinkDllLoader. SetOptions and
 * DeserializeOptions both replace the unit with Param.Unite when Param.UniteDefaut is false.
 * ComputeBomCam3d deserializes and converts the file, and CheckErrors checks a Cam3D's parts
 * against the profile, material and treatment tables.
 */
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Import.Nomenclature.AdvanceSteel;
using NormeLin.Base.Material;
using NormeLin.Base.Treatment;
using Jalvavel.Forms;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.Nomenclature.Import
{
    using Cam3D = ValvoNia.Cad.Cam3D.Cam3D;

    [LinkObjectInfo(32)]
    public class AdvanceSteelBomImport : Import
    {
        public override string Name => ih.ffq(58168);
        protected override string GetAdditionnalFilePath => ih.ffq(58367);

        /// <summary>
        /// softProtect stays unset when Manager is not initialized, so CheckLicense then returns
        /// false and ShowDialogOptions throws ProtectException.
        /// </summary>
        public AdvanceSteelBomImport()
        {
            if (Manager.Initialized)
            {
                softProtect = Manager.CompleteFeatureInfoList[Features.DSTVImport];
            }

            // Default options exist from construction, so GetOptions and SerializeOptions have an
            // object before any SetOptions or DeserializeOptions call.
            this.options = new AdvanceSteel.AdvanceSteelBomImportOptions();
        }

        public override string GetFileFilter()
        {
            return ih.ffq(58242);
        }

        public override DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
                throw new ProtectException();

            DialogResult dr = DialogResult.None;

            // Load runs before the modal ShowDialog, and the using block disposes the form once
            // the dialog closes.
            using (FormImportOptionsManager f = new FormImportOptionsManager(options, readOnly))
            {
                f.Load();
                dr = f.ShowDialog();
            }

            return dr;
        }

        /// <summary>
        /// A null argument is ignored and the current options are kept; any LinkOptions of another
        /// type throws ArgumentOutOfRangeException.
        /// </summary>
        public override void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                var os = options as AdvanceSteel.AdvanceSteelBomImportOptions;
                if (os == null)
                    throw new ArgumentOutOfRangeException();

                this.options = os;

                // When the application is not on its default unit, its unit overrides whatever
                // unit the incoming options carried.
                if (Param.UniteDefaut == false)
                    this.options.Unit = Param.Unite;
            }
        }

        public override LinkOptions GetOptions()
        {
            return this.options;
        }

        public override void DeserializeOptions(string xml)
        {
            options = LinkDllLoader.Deserialize(xml,
                    typeof(AdvanceSteel.AdvanceSteelBomImportOptions)) as AdvanceSteel.AdvanceSteelBomImportOptions;

            // If the result is not an AdvanceSteelBomImportOptions, the as cast yields null and
            // fresh defaults are used instead.
            if (options == null)
                options = new AdvanceSteel.AdvanceSteelBomImportOptions();

            if (Param.UniteDefaut == false)
                options.Unit = Param.Unite;
        }

        public override bool CheckLicense()
        {
            return (softProtect != null && softProtect.IsValid);
        }

        public override string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }

        protected override Cam3D ComputeBomCam3d(string filePath)
        {
            // An empty or missing path fails here, before any reading starts.
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
                throw new FileNotFoundException(ih.ffq(58259), filePath);

            var serializer = new XmlSerializer(typeof(AdvanceSteelFile));

            AdvanceSteelFile bi = null;
            using (StreamReader str = new StreamReader(filePath, System.Text.Encoding.UTF8))
            {
                // Malformed XML makes XmlSerializer throw InvalidOperationException, and a null
                // result raises the same exception type, so the converter only ever gets a
                // non-null file.
                bi = serializer.Deserialize(str) as AdvanceSteelFile;
                if (bi == null)
                    throw new InvalidOperationException(ih.ffq(58296));
            }

            if (bi == null)
                return null;

            return AdvanceSteelConverter.ToCam3D(bi);
        }

        /// <summary>
        /// Returns null when ErrorManagement is off. Otherwise it returns a map from part Id to a
        /// message and a flag for each part with at least one problem. profileToRemove is always a
        /// new list, and a duplicate part Id would make Dictionary.Add throw ArgumentException.
        /// </summary>
        protected override Dictionary<int, Tuple<string, bool>> CheckErrors(Cam3D cam3D,
            out List<int> profileToRemove)
        {
            profileToRemove = new List<int>();
            Dictionary<int, Tuple<string, bool>> dicoFinal = null;

            if (this.options.ErrorManagement)
            {
                // Both tables are loaded once per call, not once per part.
                Material_Table materialTable = Material_Factory.GetAll();
                Treatment_Table treatmentTable = Treatment_Factory.GetAll();

                dicoFinal = new Dictionary<int, Tuple<string, bool>>();

                int index = 0;
                string strmsg = string.Empty;
                bool showMsgError = false;

                // Count is read on every pass, and each path through the body advances index
                // exactly once.
                while (cam3D.ProjectStructure.Parts.Count > index)
                {
                    // Resetting per part keeps one part's messages and flag from carrying into the
                    // next.
                    showMsgError = false;
                    strmsg = string.Empty;

                    var part = cam3D.ProjectStructure.Parts[index];
                    // Only parts whose ProductId is -1 are checked; all others are skipped with no
                    // entry.
                    if (part.ProductId != -1)
                    { index++; continue; }

                    bool removeProfile = false;

                    var profile = part.GetProfile();
                    if (profile != null)
                    {
                        if (profileTable.FindName(profile.Name) == null)
                        {
                            strmsg = strmsg + "-" + ValvoNia.Base.Traduction.TradWord(ih.ffq(58434)) + ih.ffq(58460); showMsgError = false;

                            // An unknown profile with the default SectionType and the FlatBar
                            // subtype is kept; any other unknown profile is marked for removal.
                            if (!(profile.Type == default(SectionType) && profile.SubType == SectionSubType.FlatBar))
                                removeProfile = true;
                        }
                    }
                    else
                    {
                        // A part with no profile at all gets the flag set and is marked for
                        // removal.
                        strmsg = strmsg + "-" + ValvoNia.Base.Traduction.TradWord(ih.ffq(58434)) + ih.ffq(58460); showMsgError = true;
                        removeProfile = true;
                    }

                    // A missing material and an unknown material add the same message text, and
                    // neither affects removal or the flag.
                    var material = part.GetMaterial();
                    if (material == null)
                    {
                        strmsg = strmsg + "-" + ValvoNia.Base.Traduction.TradWord(ih.ffq(58470)) + ih.ffq(58460);
                    }
                    else
                    {
                        if (materialTable.FindName(material.Name) == null)
                        {
                            strmsg = strmsg + "-" + ValvoNia.Base.Traduction.TradWord(ih.ffq(58470)) + ih.ffq(58460);
                        }
                    }

                    var treatment = part.GetTreatment();
                    // A treatment is optional, so only a named treatment missing from the table is
                    // reported.
                    if (treatment != null)
                    {
                        if (treatmentTable.FindName(treatment.Name) == null)
                        {
                            strmsg = strmsg + "-" + ValvoNia.Base.Traduction.TradWord(ih.ffq(58369)) + ih.ffq(58460);
                        }
                    }

                    ValvoNia.Cad.Cam3D.PartData.PartCadFile file = part.GetCadFile();
                    // A CAD file is required only when there is no profile or the profile type is
                    // not the default SectionType.
                    if (profile == null || profile.Type != default(SectionType))
                    {
                        if (file == null)
                        {
                            // The flag is cleared here and set again only when removal was marked.
                            // For example, an unknown angle profile with no CAD file ends with the
                            // flag true and its Id added to the list. A part with no profile and
                            // no file also ends true, but adds nothing because profile is null.
                            strmsg = strmsg + "-" + ValvoNia.Base.Traduction.TradWord(ih.ffq(58407)) + ih.ffq(58460); showMsgError = false;

                            if (removeProfile)
                            {
                                showMsgError = true;

                                if (profile != null)
                                {
                                    profileToRemove.Add(profile.Id);
                                }
                            }
                        }
                    }

                    // Each message segment starts with "-", and parts with an empty message get no
                    // entry.
                    if (!string.IsNullOrEmpty(strmsg))
                        dicoFinal.Add(part.Id, new Tuple<string, bool>(strmsg, showMsgError));

                    index++;
                }
            }
            return dicoFinal;
        }
    }
}
