/*
 * Combines form settings and user options into one XML-serializable object derived from Settings,
 * and also moves the user options to and from an ini file under the user's application data
 * folder. LoadFrom takes state from another instance by cloning each half, so the two objects
 * never share sub-objects, then hands the same flags to the base class. SaveOptions and
 * LoadOptions only delegate to the inherited save and load routines. LoadFromOldSettings and
 * SaveToOldSettings use the same path, sections and key names, so values written by one are read
 * back by the other. Both ini routines log and swallow any exception instead of passing it to the
 * caller.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using QuavoRio.Files;
using QuavoRio.Forms;

namespace QuavoRio.ExportXML
{
    /// <summary>
    /// Plugin Settings
    /// </summary>
    [XmlRoot("Settings")]
    public class ExportXMLSettings : Settings
    {
        /// <summary>
        /// Set to a fresh instance by the constructor; LoadFrom replaces the reference with a clone
        /// rather than copying into the existing object, so a reference taken earlier keeps the old
        /// values.
        /// </summary>
        private ExportXMLFormSettings formSettings;
        [XmlElement("FormSettings", Order = 1)]
        public ExportXMLFormSettings FormSettings
        {
            get { return formSettings; }
            set { formSettings = value; }
        }

        /// <summary>
        /// Both ini routines read or write every option through this field and skip their whole
        /// mapping when it is null.
        /// </summary>
        private ExportXMLUserOptions userOptions;
        [XmlElement("UserOptions", Order = 2)]
        public ExportXMLUserOptions UserOptions
        {
            get { return userOptions; }
            set { userOptions = value; }
        }

        /// <summary>
        /// XmlSerializer builds objects through the parameterless constructor, so creating both
        /// sub-objects here means an XML file that lacks either element still yields non-null
        /// members for LoadFrom's Clone calls.
        /// </summary>
        internal ExportXMLSettings()
        {
            this.formSettings   = new ExportXMLFormSettings();
            this.userOptions    = new ExportXMLUserOptions();
        }

        /// <summary>
        /// Overridable function which takes an object and set all the properties of
        /// the current object using the input object.
        /// </summary>
        protected override void LoadFrom(object obj, Boolean loadSettings = true, Boolean loadOptions = true)
        {
            // Any other type, including null, is ignored entirely: neither these members nor the
            // base class are updated.
            if (obj is ExportXMLSettings)
            {
                ExportXMLSettings SettingsObj = (ExportXMLSettings)obj;

                if (loadSettings == true)
                {
                    // Cloning keeps this instance from sharing the source's mutable sub-object, so
                    // a later change to one does not reach the other; SettingsObj.FormSettings
                    // must be non-null here or the call throws.
                    this.formSettings = (ExportXMLFormSettings)SettingsObj.FormSettings.Clone();
                }

                if (loadOptions == true)
                {
                    // The same cloning applies to user options; because each half has its own
                    // flag, a caller can take either half from the source while keeping its own
                    // copy of the other.
                    this.userOptions = (ExportXMLUserOptions)SettingsObj.UserOptions.Clone();
                }
    
                // The base call comes last, only after the type check passed, and receives the
                // same two flags that selected what was copied above.
                base.LoadFrom(obj, loadSettings, loadOptions);
            }
        }

        /// <summary>
        /// Save options in XML file
        /// </summary>
        public void SaveOptions()
        {
            // Takes no arguments and adds nothing of its own; all persistence work is in the
            // inherited SaveSettings.
            this.SaveSettings();
        }

        /// <summary>
        /// Load options for XML file
        /// </summary>
        public void LoadOptions()
        {
            // Passes false then true; in LoadFrom, which takes the same pair in the order
            // loadSettings, loadOptions, that combination replaces only the user options and
            // leaves the form settings alone.
            this.LoadSettings(false, true);
        }

        /// <summary>
        /// Load Old Settings from IniFile
        /// </summary>
        public void LoadFromOldSettings()
        {
            // The whole import sits in one try block, so a failure on any key stops it at that
            // line: options assigned before it keep their new values and the rest keep whatever
            // they held.
            try
            {
                // Load IniFile
                IniFile oldSettings = new IniFile(System.IO.Path.Combine(
                    System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "NORDEVAN"),
                    "ExportToXML.ini"));

                // Load UserOptions
                if (this.userOptions != null)
                {
                    // The third argument is the fallback handed to the ini reader; Precision gets
                    // 4.0 here, and the other double options use their own fallbacks further down.
                    this.userOptions.Precision                          = oldSettings.GetDblValue("USEROPTIONS", "Hidden_Precision", 4.0d);
                    // Booleans are stored as text and parsed with Boolean.Parse, which accepts
                    // True or False in any letter case with surrounding whitespace. Any other
                    // text, for example yes or 1, throws FormatException and ends the import at
                    // this line.
                    this.userOptions.UseLoad                            = Boolean.Parse(oldSettings.GetValue("USEROPTIONS", "Hidden_UseLoad", Boolean.FalseString));
                    // Boolean fallbacks are not all false: this one, SetFinishAsTreatment,
                    // ExportGUID, DstvExportScribing, ActivateScribing, Export3DAssemblies and
                    // every ExportProfile flag fall back to Boolean.TrueString.
                    this.userOptions.ExportUnknownMaterials             = Boolean.Parse(oldSettings.GetValue("USEROPTIONS", "Hidden_ExportUnknownMaterials", Boolean.TrueString));
                    this.userOptions.SetFinishAsTreatment               = Boolean.Parse(oldSettings.GetValue("USEROPTIONS", "Hidden_SetFinishAsTreatment", Boolean.TrueString));
                    // String options use String.Empty as their fallback, and every line assigns
                    // unconditionally, so the value from the reader replaces the option's current
                    // value even when the key is absent.
                    this.userOptions.UdaAssemblyDescription             = oldSettings.GetValue("USEROPTIONS", "Hidden_UdaAssemblyDescription", String.Empty);
                    this.userOptions.UdaAssemblyComment1                = oldSettings.GetValue("USEROPTIONS", "Hidden_UdaAssemblyComment1", String.Empty);
                    this.userOptions.UdaAssemblyComment2                = oldSettings.GetValue("USEROPTIONS", "Hidden_UdaAssemblyComment2", String.Empty);
                    this.userOptions.UdaPartComment2                    = oldSettings.GetValue("USEROPTIONS", "Hidden_UdaPartComment2", String.Empty);
                    this.userOptions.UdaPartComment3                    = oldSettings.GetValue("USEROPTIONS", "Hidden_UdaPartComment3", String.Empty);
                    this.userOptions.UdaPartPainting                    = oldSettings.GetValue("USEROPTIONS", "Hidden_UdaPartPainting", String.Empty);
                    this.userOptions.UdaPartComment1                    = oldSettings.GetValue("USEROPTIONS", "Hidden_UdaPartComment1", String.Empty);
                    this.userOptions.UdaPartComment2                    = oldSettings.GetValue("USEROPTIONS", "Hidden_UdaPartComment2", String.Empty);
                    this.userOptions.UdaPartComment3                    = oldSettings.GetValue("USEROPTIONS", "Hidden_UdaPartComment3", String.Empty);
                    this.userOptions.UdaProjectContractName             = oldSettings.GetValue("USEROPTIONS", "Hidden_UdaProjectContractName", String.Empty);
                    this.userOptions.UdaProjectContractDescription      = oldSettings.GetValue("USEROPTIONS", "Hidden_UdaProjectContractDescription", String.Empty);
                    this.userOptions.UdaAssemblyName                    = oldSettings.GetValue("USEROPTIONS", "Hidden_UdaAssemblyName", String.Empty);
                    this.userOptions.ExportBolts                        = Boolean.Parse(oldSettings.GetValue("USEROPTIONS", "Hidden_ExportBolts", Boolean.FalseString));
                    this.userOptions.ExportGUID                         = Boolean.Parse(oldSettings.GetValue("USEROPTIONS", "Hidden_ExportGUID", Boolean.TrueString));
                    this.userOptions.NoWeldingCheck                     = Boolean.Parse(oldSettings.GetValue("USEROPTIONS", "Hidden_NoWeldingCheck", Boolean.FalseString));
                    // An empty literal here behaves the same as String.Empty in the neighbouring
                    // lines.
                    this.userOptions.PartDescriptionFilter              = oldSettings.GetValue("USEROPTIONS", "Hidden_PartDescriptionFilter", "");
                    // Language is the one option outside USEROPTIONS: it lives in the LANGUAGE
                    // section under the key English with en as fallback, and SaveToOldSettings
                    // writes the same section and key.
                    this.userOptions.Language                           = oldSettings.GetValue("LANGUAGE", "English", "en");
                    // Read as a double through GetDblValue with 3.0 as fallback; the save routine
                    // passes this and the other doubles to SetValue as numbers, not through
                    // ToString.
                    this.userOptions.PositionningMarkingLength          = oldSettings.GetDblValue("USEROPTIONS", "Hidden_PositionningMarkingLength", 3.0d);
                    this.userOptions.AddDescription                     = Boolean.Parse(oldSettings.GetValue("USEROPTIONS", "Hidden_AddDescription", Boolean.FalseString));
                    this.userOptions.WriteUnicode                       = Boolean.Parse(oldSettings.GetValue("USEROPTIONS", "Hidden_WriteUnicode", Boolean.FalseString));
                    this.userOptions.ScribeSecondaryParts               = Boolean.Parse(oldSettings.GetValue("USEROPTIONS", "Hidden_ScribeSecondaryParts", Boolean.FalseString));
                    this.userOptions.ExportLots                         = Boolean.Parse(oldSettings.GetValue("USEROPTIONS", "Hidden_ExportLots", Boolean.FalseString));
                    this.userOptions.ExportPhasesAsProjects             = Boolean.Parse(oldSettings.GetValue("USEROPTIONS", "Hidden_ExportPhasesAsProjects", Boolean.FalseString));
                    // The three Dstv flags are read independently; here activation and the
                    // all-parts flag fall back to false while DstvExportScribing falls back to
                    // true.
                    this.userOptions.DstvExportActivated                = Boolean.Parse(oldSettings.GetValue("USEROPTIONS", "Hidden_DstvExportActivated", Boolean.FalseString));
                    this.userOptions.DstvExportAllParts                 = Boolean.Parse(oldSettings.GetValue("USEROPTIONS", "Hidden_DstvExportAllParts", Boolean.FalseString));
                    this.userOptions.DstvExportScribing                 = Boolean.Parse(oldSettings.GetValue("USEROPTIONS", "Hidden_DstvExportScribing", Boolean.TrueString));
                    this.userOptions.ActivateScribing                   = Boolean.Parse(oldSettings.GetValue("USEROPTIONS", "Hidden_ActivateScribing", Boolean.TrueString));
                    // ScribingPrecision falls back to 0.5 and PartLengthFilter to 0.0.
                    this.userOptions.ScribingPrecision                  = oldSettings.GetDblValue("USEROPTIONS", "Hidden_ScribingPrecision", 0.5d);
                    this.userOptions.PartLengthFilter                   = oldSettings.GetDblValue("USEROPTIONS", "Hidden_PartLengthFilter", 0.0d);
                    this.userOptions.PartPrefixFilter                   = oldSettings.GetValue("USEROPTIONS", "Hidden_PartPrefixFilter", "");
                    this.userOptions.UdaPartName                        = oldSettings.GetValue("USEROPTIONS", "Hidden_UdaPartName", String.Empty);
                    this.userOptions.UdaPartDescription                 = oldSettings.GetValue("USEROPTIONS", "Hidden_UdaPartDescription", String.Empty);
                    this.userOptions.UdaPartComment1                    = oldSettings.GetValue("USEROPTIONS", "Hidden_UdaPartComment1", String.Empty);
                    this.userOptions.RenameFiles                        = Boolean.Parse(oldSettings.GetValue("USEROPTIONS", "Hidden_RenameFiles", Boolean.FalseString));
                    this.userOptions.UdaProjectName                     = oldSettings.GetValue("USEROPTIONS", "Hidden_UdaProjectName", String.Empty);
                    this.userOptions.UdaProjectDescription              = oldSettings.GetValue("USEROPTIONS", "Hidden_UdaProjectDescription", String.Empty);
                    // MaxBoltAngle falls back to 1.0, the last numeric option in the import.
                    this.userOptions.MaxBoltAngle                       = oldSettings.GetDblValue("USEROPTIONS", "Hidden_MaxBoltAngle", 1.0d);
                    this.userOptions.ExportPLM                          = Boolean.Parse(oldSettings.GetValue("USEROPTIONS", "Hidden_ExportPLM", Boolean.FalseString));
                    this.userOptions.Export3DAssemblies                 = Boolean.Parse(oldSettings.GetValue("USEROPTIONS", "Hidden_Export3DAssemblies", Boolean.TrueString));
                    this.userOptions.UdaAssemblyComment3                = oldSettings.GetValue("USEROPTIONS", "Hidden_UdaAssemblyComment3", String.Empty);
                    this.userOptions.UdaAssemblyPhaseName               = oldSettings.GetValue("USEROPTIONS", "Hidden_UdaAssemblyPhaseName", String.Empty);
                    this.userOptions.UdaAssemblyPhaseDescription        = oldSettings.GetValue("USEROPTIONS", "Hidden_UdaAssemblyPhaseDescription", String.Empty);
                    this.userOptions.UdaAssemblyPhaseComment1           = oldSettings.GetValue("USEROPTIONS", "Hidden_UdaAssemblyPhaseComment1", String.Empty);
                    this.userOptions.UdaAssemblyPhaseComment2           = oldSettings.GetValue("USEROPTIONS", "Hidden_UdaAssemblyPhaseComment2", String.Empty);
                    this.userOptions.UdaAssemblyPhaseComment3           = oldSettings.GetValue("USEROPTIONS", "Hidden_UdaAssemblyPhaseComment3", String.Empty);
                    // The ExportProfile flags C, T, SO, M, R, B, I, U and L are spread over
                    // several lines but all use Boolean.TrueString, so an ini file without any of
                    // them reads every one as true.
                    this.userOptions.ExportProfileC                     = Boolean.Parse(oldSettings.GetValue("USEROPTIONS", "Hidden_ExportProfileC", Boolean.TrueString));
                    this.userOptions.ExportProfileT                     = Boolean.Parse(oldSettings.GetValue("USEROPTIONS", "Hidden_ExportProfileT", Boolean.TrueString));
                    this.userOptions.ExportProfileSO                    = Boolean.Parse(oldSettings.GetValue("USEROPTIONS", "Hidden_ExportProfileSO", Boolean.TrueString));
                    this.userOptions.UdaProjectComment1                 = oldSettings.GetValue("USEROPTIONS", "Hidden_UdaProjectComment1", String.Empty);
                    this.userOptions.UdaProjectComment2                 = oldSettings.GetValue("USEROPTIONS", "Hidden_UdaProjectComment2", String.Empty);
                    this.userOptions.UdaProjectComment3                 = oldSettings.GetValue("USEROPTIONS", "Hidden_UdaProjectComment3", String.Empty);
                    this.userOptions.ExportProfileM                     = Boolean.Parse(oldSettings.GetValue("USEROPTIONS", "Hidden_ExportProfileM", Boolean.TrueString));
                    this.userOptions.ExportProfileR                     = Boolean.Parse(oldSettings.GetValue("USEROPTIONS", "Hidden_ExportProfileR", Boolean.TrueString));
                    this.userOptions.ExportProfileB                     = Boolean.Parse(oldSettings.GetValue("USEROPTIONS", "Hidden_ExportProfileB", Boolean.TrueString));
                    // Both weld flags fall back to false, unlike the profile flags around them.
                    this.userOptions.ExportWelds                        = Boolean.Parse(oldSettings.GetValue("USEROPTIONS", "Hidden_ExportWelds", Boolean.FalseString));
                    this.userOptions.ExportWeldsOldVersions             = Boolean.Parse(oldSettings.GetValue("USEROPTIONS", "Hidden_ExportWeldsOldVersions", Boolean.FalseString));
                    this.userOptions.DoublePositionningMarkings         = Boolean.Parse(oldSettings.GetValue("USEROPTIONS", "Hidden_DoublePositionningMarkings", Boolean.FalseString));
                    this.userOptions.UdaProjectCustomer                 = oldSettings.GetValue("USEROPTIONS", "Hidden_UdaProjectCustomer", String.Empty);
                    this.userOptions.UdaProjectDrawer                   = oldSettings.GetValue("USEROPTIONS", "Hidden_UdaProjectDrawer", String.Empty);
                    this.userOptions.UdaProjectObject                   = oldSettings.GetValue("USEROPTIONS", "Hidden_UdaProjectObject", String.Empty);
                    this.userOptions.UdaPartTreatment                   = oldSettings.GetValue("USEROPTIONS", "Hidden_UdaPartTreatment", String.Empty);
                    this.userOptions.ExportProfileI                     = Boolean.Parse(oldSettings.GetValue("USEROPTIONS", "Hidden_ExportProfileI", Boolean.TrueString));
                    this.userOptions.ExportProfileU                     = Boolean.Parse(oldSettings.GetValue("USEROPTIONS", "Hidden_ExportProfileU", Boolean.TrueString));
                    this.userOptions.ExportProfileL                     = Boolean.Parse(oldSettings.GetValue("USEROPTIONS", "Hidden_ExportProfileL", Boolean.TrueString));
                    this.userOptions.UdaPartExecutionClass              = oldSettings.GetValue("USEROPTIONS", "Hidden_UdaPartExecutionClass", String.Empty);
                    // This is the last option read; the method only changes the in-memory options
                    // and writes nothing, to the ini file or anywhere else.
                    this.userOptions.UdaPartPreparationGrade            = oldSettings.GetValue("USEROPTIONS", "Hidden_UdaPartPreparationGrade", String.Empty);
                }
            }
            catch (Exception Exc)
            {
                // The exception goes to the log with the method name as context and is not
                // rethrown, so the method returns normally whether every option was read or not.
                ValvoNia.Base.Log.WriteLog(Exc, "LoadFromOldSettings", "", false);
            }
        }

        /// <summary>
        /// Save Old Settings to IniFile
        /// </summary>
        public void SaveToOldSettings()
        {
            // Builds the same path as LoadFromOldSettings, so both routines work on one file; only
            // user options are written, and the form settings never reach this file.
            try
            {
                // Load IniFile
                IniFile oldSettings = new IniFile(System.IO.Path.Combine(
                    System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "NORDEVAN"),
                    "ExportToXML.ini"));

                // Save UserOptions
                if (this.userOptions != null)
                {
                    // Doubles such as Precision go to a SetValue overload that takes the number
                    // itself, matching the GetDblValue reads in the import.
                    oldSettings.SetValue("USEROPTIONS", "Hidden_Precision"                            , this.userOptions.Precision);
                    // Booleans are written through ToString, giving True or False, which
                    // Boolean.Parse in LoadFromOldSettings reads back, so a save followed by a
                    // load round-trips these flags.
                    oldSettings.SetValue("USEROPTIONS", "Hidden_ExportWelds"                          , this.userOptions.ExportWelds.ToString());
                    oldSettings.SetValue("USEROPTIONS", "Hidden_DoublePositionningMarkings"           , this.userOptions.DoublePositionningMarkings.ToString());
                    oldSettings.SetValue("USEROPTIONS", "Hidden_ExportWeldsOldVersions"               , this.userOptions.ExportWeldsOldVersions.ToString());
                    oldSettings.SetValue("USEROPTIONS", "Hidden_ExportProfileC"                       , this.userOptions.ExportProfileC.ToString());
                    oldSettings.SetValue("USEROPTIONS", "Hidden_ExportProfileT"                       , this.userOptions.ExportProfileT.ToString());
                    oldSettings.SetValue("USEROPTIONS", "Hidden_ExportProfileSO"                      , this.userOptions.ExportProfileSO.ToString());
                    oldSettings.SetValue("USEROPTIONS", "Hidden_ExportProfileI"                       , this.userOptions.ExportProfileI.ToString());
                    oldSettings.SetValue("USEROPTIONS", "Hidden_ExportProfileU"                       , this.userOptions.ExportProfileU.ToString());
                    oldSettings.SetValue("USEROPTIONS", "Hidden_ExportProfileL"                       , this.userOptions.ExportProfileL.ToString());
                    oldSettings.SetValue("USEROPTIONS", "Hidden_RenameFiles"                          , this.userOptions.RenameFiles.ToString());
                    // Key names match the import exactly, so the order of these calls, which
                    // differs from the read order, does not matter.
                    oldSettings.SetValue("USEROPTIONS", "Hidden_UdaProjectName"                       , this.userOptions.UdaProjectName);
                    oldSettings.SetValue("USEROPTIONS", "Hidden_UdaProjectDescription"                , this.userOptions.UdaProjectDescription);
                    oldSettings.SetValue("USEROPTIONS", "Hidden_PartDescriptionFilter"                , this.userOptions.PartDescriptionFilter);
                    // Written to the separate LANGUAGE section under the key English, the same
                    // place the import reads it from.
                    oldSettings.SetValue("LANGUAGE"   , "English"                                     , this.userOptions.Language);
                    oldSettings.SetValue("USEROPTIONS", "Hidden_PositionningMarkingLength"            , this.userOptions.PositionningMarkingLength);
                    oldSettings.SetValue("USEROPTIONS", "Hidden_UdaPartTreatment"                     , this.userOptions.UdaPartTreatment);
                    oldSettings.SetValue("USEROPTIONS", "Hidden_UdaPartExecutionClass"                , this.userOptions.UdaPartExecutionClass);
                    oldSettings.SetValue("USEROPTIONS", "Hidden_UdaPartPreparationGrade"              , this.userOptions.UdaPartPreparationGrade);
                    oldSettings.SetValue("USEROPTIONS", "Hidden_UdaProjectContractName"               , this.userOptions.UdaProjectContractName);
                    oldSettings.SetValue("USEROPTIONS", "Hidden_UdaProjectContractDescription"        , this.userOptions.UdaProjectContractDescription);
                    oldSettings.SetValue("USEROPTIONS", "Hidden_UdaAssemblyName"                      , this.userOptions.UdaAssemblyName);
                    oldSettings.SetValue("USEROPTIONS", "Hidden_UdaAssemblyDescription"               , this.userOptions.UdaAssemblyDescription);
                    oldSettings.SetValue("USEROPTIONS", "Hidden_UdaAssemblyComment1"                  , this.userOptions.UdaAssemblyComment1);
                    oldSettings.SetValue("USEROPTIONS", "Hidden_UdaAssemblyComment2"                  , this.userOptions.UdaAssemblyComment2);
                    oldSettings.SetValue("USEROPTIONS", "Hidden_UdaAssemblyComment3"                  , this.userOptions.UdaAssemblyComment3);
                    oldSettings.SetValue("USEROPTIONS", "Hidden_UdaAssemblyPhaseName"                 , this.userOptions.UdaAssemblyPhaseName);
                    oldSettings.SetValue("USEROPTIONS", "Hidden_UdaAssemblyPhaseDescription"          , this.userOptions.UdaAssemblyPhaseDescription);
                    oldSettings.SetValue("USEROPTIONS", "Hidden_AddDescription"                       , this.userOptions.AddDescription.ToString());
                    oldSettings.SetValue("USEROPTIONS", "Hidden_WriteUnicode"                         , this.userOptions.WriteUnicode.ToString());
                    oldSettings.SetValue("USEROPTIONS", "Hidden_ScribeSecondaryParts"                 , this.userOptions.ScribeSecondaryParts.ToString());
                    oldSettings.SetValue("USEROPTIONS", "Hidden_UseLoad"                              , this.userOptions.UseLoad.ToString());
                    oldSettings.SetValue("USEROPTIONS", "Hidden_SetFinishAsTreatment"                 , this.userOptions.SetFinishAsTreatment.ToString());
                    oldSettings.SetValue("USEROPTIONS", "Hidden_ExportUnknownMaterials"               , this.userOptions.ExportUnknownMaterials.ToString());
                    oldSettings.SetValue("USEROPTIONS", "Hidden_ExportBolts"                          , this.userOptions.ExportBolts.ToString());
                    oldSettings.SetValue("USEROPTIONS", "Hidden_ExportGUID"                           , this.userOptions.ExportGUID.ToString());
                    oldSettings.SetValue("USEROPTIONS", "Hidden_NoWeldingCheck"                       , this.userOptions.NoWeldingCheck.ToString());
                    oldSettings.SetValue("USEROPTIONS", "Hidden_DstvExportScribing"                   , this.userOptions.DstvExportScribing.ToString());
                    oldSettings.SetValue("USEROPTIONS", "Hidden_ExportPhasesAsProjects"               , this.userOptions.ExportPhasesAsProjects.ToString());
                    oldSettings.SetValue("USEROPTIONS", "Hidden_ActivateScribing"                     , this.userOptions.ActivateScribing.ToString());
                    // ScribingPrecision and PartLengthFilter go through the numeric overload like
                    // the other doubles.
                    oldSettings.SetValue("USEROPTIONS", "Hidden_ScribingPrecision"                    , this.userOptions.ScribingPrecision);
                    oldSettings.SetValue("USEROPTIONS", "Hidden_PartLengthFilter"                     , this.userOptions.PartLengthFilter);
                    oldSettings.SetValue("USEROPTIONS", "Hidden_PartPrefixFilter"                     , this.userOptions.PartPrefixFilter);
                    oldSettings.SetValue("USEROPTIONS", "Hidden_UdaPartComment2"                      , this.userOptions.UdaPartComment2);
                    oldSettings.SetValue("USEROPTIONS", "Hidden_UdaPartComment3"                      , this.userOptions.UdaPartComment3);
                    oldSettings.SetValue("USEROPTIONS", "Hidden_UdaPartPainting"                      , this.userOptions.UdaPartPainting);
                    oldSettings.SetValue("USEROPTIONS", "Hidden_UdaPartName"                          , this.userOptions.UdaPartName);
                    oldSettings.SetValue("USEROPTIONS", "Hidden_UdaPartDescription"                   , this.userOptions.UdaPartDescription);
                    oldSettings.SetValue("USEROPTIONS", "Hidden_UdaPartComment1"                      , this.userOptions.UdaPartComment1);
                    oldSettings.SetValue("USEROPTIONS", "Hidden_ExportLots"                           , this.userOptions.ExportLots.ToString());
                    oldSettings.SetValue("USEROPTIONS", "Hidden_DstvExportActivated"                  , this.userOptions.DstvExportActivated.ToString());
                    oldSettings.SetValue("USEROPTIONS", "Hidden_DstvExportAllParts"                   , this.userOptions.DstvExportAllParts.ToString());
                    oldSettings.SetValue("USEROPTIONS", "Hidden_UdaAssemblyPhaseComment1"             , this.userOptions.UdaAssemblyPhaseComment1);
                    oldSettings.SetValue("USEROPTIONS", "Hidden_UdaAssemblyPhaseComment2"             , this.userOptions.UdaAssemblyPhaseComment2);
                    oldSettings.SetValue("USEROPTIONS", "Hidden_UdaAssemblyPhaseComment3"             , this.userOptions.UdaAssemblyPhaseComment3);
                    oldSettings.SetValue("USEROPTIONS", "Hidden_UdaProjectCustomer"                   , this.userOptions.UdaProjectCustomer);
                    oldSettings.SetValue("USEROPTIONS", "Hidden_UdaProjectDrawer"                     , this.userOptions.UdaProjectDrawer);
                    oldSettings.SetValue("USEROPTIONS", "Hidden_UdaProjectObject"                     , this.userOptions.UdaProjectObject);
                    // MaxBoltAngle is the last double written; the remaining lines are strings and
                    // booleans.
                    oldSettings.SetValue("USEROPTIONS", "Hidden_MaxBoltAngle"                         , this.userOptions.MaxBoltAngle);
                    oldSettings.SetValue("USEROPTIONS", "Hidden_ExportPLM"                            , this.userOptions.ExportPLM.ToString());
                    oldSettings.SetValue("USEROPTIONS", "Hidden_Export3DAssemblies"                   , this.userOptions.Export3DAssemblies.ToString());
                    oldSettings.SetValue("USEROPTIONS", "Hidden_UdaPartComment1"                      , this.userOptions.UdaPartComment1);
                    oldSettings.SetValue("USEROPTIONS", "Hidden_UdaPartComment2"                      , this.userOptions.UdaPartComment2);
                    oldSettings.SetValue("USEROPTIONS", "Hidden_UdaPartComment3"                      , this.userOptions.UdaPartComment3);
                    oldSettings.SetValue("USEROPTIONS", "Hidden_UdaProjectComment1"                   , this.userOptions.UdaProjectComment1);
                    oldSettings.SetValue("USEROPTIONS", "Hidden_UdaProjectComment2"                   , this.userOptions.UdaProjectComment2);
                    oldSettings.SetValue("USEROPTIONS", "Hidden_UdaProjectComment3"                   , this.userOptions.UdaProjectComment3);
                    oldSettings.SetValue("USEROPTIONS", "Hidden_ExportProfileM"                       , this.userOptions.ExportProfileM.ToString());
                    oldSettings.SetValue("USEROPTIONS", "Hidden_ExportProfileR"                       , this.userOptions.ExportProfileR.ToString());
                    oldSettings.SetValue("USEROPTIONS", "Hidden_ExportProfileB"                       , this.userOptions.ExportProfileB.ToString());
                    // Save is reached only when userOptions is non-null and every SetValue above
                    // succeeded; if any earlier call throws, control jumps to the catch and Save
                    // is skipped.
                    oldSettings.Save();
                }
            }
            catch (Exception Exc)
            {
                // Any error is logged under the method name and not rethrown, so the caller gets
                // no signal that the file was not written.
                ValvoNia.Base.Log.WriteLog(Exc, "SaveToOldSettings", "", false);
            }
        }
    }
}
