/*
 * Reads each selected file through CFnc, adds any part profile the file lacks from the global
 * profile table, converts the parts to CAM entities and writes them all into one temporary CAM
 * file. Import runs this as a background job: it checks the licence, reports progress per entity,
 * logs each failing file and moves on to the next, and can delete each source file once it has
 * been converted. ImportOptions holds four naming choices, which ToFncOptions turns into the
 * CamConvertOptions passed to ConvertToCam. The same options object is shown in the options
 * dialog, replaced by SetOptions or DeserializeOptions, and serialized back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Tools;

using VelviLor;

using NormeLin;
using NormeLin.Base.Profile;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;

using Jalvavel.Fnc;
using Jalvavel.Fnc.Entity;
using Core = ValvoNia;

namespace Jalvavel.Interfaces.Plm.Fnc.Import
{
    /// <summary>
    /// Classe décrivant l'import Jalvavel.Fnc.
    /// </summary>
    [LinkObjectInfo(5)]
    public class Import : BackgroundImport, IProjectImport, ILinkImport, ILinkDataImport, ILinkObject
    {
        #region Attributs Privés

        /// <summary>
        /// Options de l'import Jalvavel.Fnc.
        /// </summary>
        private ImportOptions impotOptions;

        /// <summary>
        /// Informations relatives à la licence.
        /// </summary>
        private FeatureInfo featureInfo;

        /// <summary>
        /// Mode d'affichage du manager des options
        /// </summary>
        private bool readOnly;

        #endregion

        #region Accesseur

        /// <summary>
        /// Infos personnalisées
        /// </summary>
        public override bool HasOptions
        {
            // Always true, which matches ShowDialogOptions below.
            get { return true; }
        }

        /// <summary>
        /// Retourne le nom de l'import.
        /// </summary>
        public override string Name
        {
            get { return Fnc_Interfaces_Str._1; }
        }
        /// <summary>
        /// Neither is restricted: BgwImportDoWork loops over every entry of filePath.
        /// </summary>
        public override  bool SingleFile { get { return false; } }
        public override bool LookInSubFolders { get { return false; } }
        #endregion

        /// <summary>
        /// initialise une nouvelle instance de la classe <see cref="Import"/>.
        /// </summary>
        public Import() 
        {
            // featureInfo is fetched only when the manager is initialized; otherwise it stays
            // null, CheckLicense returns false, and both the import and the options dialog throw
            // ProtectException.
            if (Manager.Initialized)
                featureInfo = Manager.CompleteFeatureInfoList[Features.FNCImport];
            // Starts with default options; every later assignment in this class replaces them with
            // a non-null object or leaves them unchanged.
            impotOptions = new ImportOptions();
        }

        public override string GetFileFilter()
        {
            return Fnc_Interfaces_Str._3;
        }
        #region Import
        /// <summary>
        /// Import de background.
        /// </summary>
        /// <param name="sender">L'expéditeur.</param>
        /// <param name="e">Evènement associé.</param>
        protected override void BgwImportDoWork(
            object sender,
            DoWorkEventArgs e)
        {
            // Loaded lazily, at most once per run, and only when a part names a profile its own
            // file lacks; all files in the run share it.
            Profile_Table profileLookup = null;

            #region Vérification de la licence
            bgwImport.LogEnabled = true;
            // The licence is checked before any progress report or file access, and failure throws
            // instead of being logged.
            if (CheckLicense() == false)
                throw new ProtectException();
            #endregion

            bgwImport.ReportProgress(0, null);

            // The temporary CAM file is removed once before the loop, so every file in this run
            // writes into the same freshly started file.
            string tmpFileCamPath = Path.Combine(Variables.TempDirectory, Variables.TempImportCamFileName);
            File.Delete(tmpFileCamPath);

            for (int i = 0; i < filePath.Length; i++)
            {
                // Cancellation is checked before each file and between CAM entities. It returns at
                // once, so the final 100% report is skipped.
                if (bgwImport.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // Each file has its own try block, so one failing file is logged and the loop goes
                // on with the next.
                try
                {
                    string sFile = filePath[i];

                    if (File.Exists(sFile) == false)
                    {
                        // A missing file is turned into an exception so it is logged by the catch
                        // below like any other failure.
                        throw new FileNotFoundException();
                    }

                    // The index is shown 1-based: the second of five files is reported with 2 and
                    // 5.
                    string message = string.Format(Fnc_Interfaces_Str.Msg_1106,
                        i + 1,
                        filePath.Length,
                        Path.GetFileNameWithoutExtension(sFile));

                    bgwImport.ReportProgress(0, message);


                    // Ouvre le fichier ODF
                    CFnc odf = new CFnc(sFile);
                    // Read must run before Parts and Profiles are used below.
                    odf.Read();

                    foreach (PartEntity partODF in odf.Parts)
                    {
                        // A part whose profile name is not found in the file is looked up by name
                        // in the global table. Only the first matching row is used; if nothing
                        // matches, the part is left without a profile.
                        if (odf.GetProfile(partODF.Head.Profil) == null)
                        {
                            if(profileLookup == null)
                                profileLookup = Profile_Factory.GetAll(null);
                            // The profile name goes through StringToRowFilter before it is placed
                            // in the filter expression.
                            Profile_Row[] rowPrf = profileLookup.Select(string.Format(Fnc_Interfaces_Str.Filter_1136,
                                StringFunctions.StringToRowFilter(partODF.Head.Profil)));
                            if (rowPrf.Length > 0)
                            {
                                Profile_Row row = rowPrf[0];
                                PrfEntity prf = new PrfEntity();
                                // Dimensions are copied as PRF_A to TA, PRF_E to TB, PRF_H to SA
                                // and PRF_B to SB, while the profile code comes from the part
                                // head.
                                prf.P = row.PRF_NAM.ToString();
                                prf.TA = ConversionFunctions.ToDouble(row.PRF_A);
                                prf.TB = ConversionFunctions.ToDouble(row.PRF_E);
                                prf.SA = ConversionFunctions.ToDouble(row.PRF_H);
                                prf.SB = ConversionFunctions.ToDouble(row.PRF_B);
                                prf.CP = partODF.Head.ProfilCode;
                                odf.Profiles.Add(prf);
                            }
                        }

                    }

                    // The options are mapped again for each file. An unmapped naming choice throws
                    // InvalidOperationException here, which is logged for that file.
                    List<ValvoNia.Cad.Cam.CCam> bradavanCCam = odf.ConvertToCam(impotOptions.ToFncOptions());

                    // Marquage en cours pour la pièce
                    int j = bradavanCCam.Count;
                    int k = 0;
                    foreach (Core.Cad.Cam.CCam ccam in bradavanCCam)
                    {
                        if (bgwImport.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }

                        // Each entity is written into the shared temporary file named above.
                        ccam.Ecrire_Entite_In_File(tmpFileCamPath, true);

                        k++;
                        int iPct = (int)System.Math.Round(((double)k / j) * 100.0);
                        bgwImport.ReportProgress(iPct, message);
                    }

                    // The source file is deleted only after all its entities are written. Any
                    // earlier exception jumps to the catch and keeps the file.
                    if(impotOptions!=null)
                        if(impotOptions.DeleteImportedFiles)
                            File.Delete(sFile);
                }
                catch (Exception exc)
                {
                    bgwImport.AddLogMessage(exc);
                }
            }
            // The run always ends at 100% unless it was cancelled or the licence check threw.
            bgwImport.ReportProgress(100, Traduction.TradWord(Fnc_Interfaces_Str.End_1));
        }

      

        #endregion
        #region Options

        /// <summary>
        /// Affiche la boîte de dialogue des options de l'import Jalvavel.Fnc.
        /// </summary>
        /// <returns>
        /// Le résultat de l'affichage
        /// de la boîte de dialogue.
        /// </returns>
        public override DialogResult ShowDialogOptions()
        {
            #region Vérification de la licence
            if (CheckLicense() == false)
                throw new ProtectException();
            #endregion
            DialogResult dr = DialogResult.None;
            // The dialog edits the current options object directly and gets the read-only flag.
            // Load runs before ShowDialog, and the form is disposed afterwards.
            using (FormImportOptionsManager manager = new FormImportOptionsManager(impotOptions, readOnly))
            {
                manager.Load();
                dr = manager.ShowDialog();
            }
            return dr;
        }

        /// <summary>
        /// Affecte les options
        /// </summary>
        /// <param name="options">Options à affecter.</param>
        public override void SetOptions(LinkOptions options)
        {
            // A null argument leaves the current options in place. An object of another options
            // type throws instead of being ignored.
            if (options != null)
            {
                ImportOptions importOptions = options as ImportOptions;
                if (importOptions == null)
                    throw new ArgumentOutOfRangeException();

                impotOptions = importOptions;
            }
        }

        /// <summary>
        /// Retourne les options
        /// </summary>
        public override LinkOptions GetOptions()
        {
            return impotOptions;
        }

        /// <summary>
        /// Sérialise les options
        /// </summary>
        public override string SerializeOptions()
        {
            // Serializes the same object that GetOptions returns and the import uses.
            return LinkDllLoader.Serialize(impotOptions);
        }

        /// <summary>
        /// Désérialise les options
        /// </summary>
        /// <param name="xml">Options sérialisées.</param>
        public override void DeserializeOptions(string xml)
        {
            // Falls back to default options when the XML yields null or an object of another type.
            impotOptions = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
            if (impotOptions == null)
                impotOptions = new ImportOptions();
        }

        #endregion

        #region Licence

        /// <summary>
        /// Vérifie si la licence de l'import est valide
        /// </summary>
        /// <returns>
        /// <b>true</b>, si la licence de l'import
        /// est valide, <b>false</b> sinon.
        /// </returns>
        public override bool CheckLicense()
        {
            // Valid only when the constructor obtained featureInfo and it reports itself valid.
            return (featureInfo != null
                && featureInfo.IsValid);
        }
        #endregion

        #region ProjectImport

        /// <summary>
        /// Donne le mode de restitution de l'import.
        /// </summary>
        public bool Restitution
        {
            // Always false; GetResult likewise always returns null.
            get { return false; }
        }

        /// <summary>
        /// Retourne le résultat de l'import.
        /// </summary>
        public ILinkImportResult GetResult()
        {
            return null;
        }
        #endregion

        #region ISupportReadOnly
        /// <summary>
        /// Définit le mode lecture seule du manager des options.
        /// </summary>
        /// <param name="value">Mode lecture seule.</param>
        public void SetReadOnly(bool value)
        {
            // Only read when ShowDialogOptions builds the form.
            this.readOnly = value;
        }
        #endregion
    }

    /// <summary>
    /// Classe décrivant les options d'import Jalvavel.Fnc.
    /// </summary>
    [Serializable]
    public class ImportOptions : ElnoRa.Link.LinkImportFilesOptions
    {
        /// <summary>
        /// Has no initializer, so it takes the enum's default value, unlike the three fields below.
        /// </summary>
        public FncpropertyName projectName;
        /// <summary>
        /// The int wrappers are excluded from XML and cast back without a range check. An
        /// out-of-range int is stored, and ToFncOptions throws on it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int ProjectNameBindable
        {
            get { return (int)ProjectName; }
            set { ProjectName = (FncpropertyName)value; }
        }
        /// <summary>
        /// The defaults are Drawing for the drawing, Mark for the assembly and Pos for the part.
        /// </summary>
        public FncpropertyName drawingName = FncpropertyName.Drawing;
        [System.Xml.Serialization.XmlIgnore]
        public int DrawingNameBindable
        {
            get { return (int)DrawingName; }
            set { DrawingName = (FncpropertyName)value; }
        }
        public FncpropertyName assemblyName = FncpropertyName.Mark;
        [System.Xml.Serialization.XmlIgnore]
        public int AssemblyNameBindable
        {
            get { return (int)AssemblyName; }
            set { AssemblyName = (FncpropertyName)value; }
        }
        public FncpropertyName partName = FncpropertyName.Pos;
        [System.Xml.Serialization.XmlIgnore]
        public int PartNameBindable
        {
            get { return (int)PartName; }
            set { PartName = (FncpropertyName)value; }
        }

        #region Accesseurs

        public FncpropertyName ProjectName { get => projectName; set => projectName = value; }
        public FncpropertyName DrawingName { get => drawingName; set => drawingName = value; }
        public FncpropertyName AssemblyName { get => assemblyName; set => assemblyName = value; }
        public FncpropertyName PartName { get => partName; set => partName = value; }

        /// <summary>
        /// Allows DeleteImportedFiles to be used, which BgwImportDoWork honours after each file.
        /// </summary>
        public override bool CanDeleteImportedFiles { get { return true; } }
        #endregion

        /// <summary>
        /// Retourne la représentation des options de l'import sous forme de Jalvavel.Fnc.CamConvertOptions
        /// </summary>
        public CamConvertOptions ToFncOptions()
        {
            // Four identical switches map each choice to the CamConvertPartPropertyName member of
            // the same name. For example, the defaults give Drawing, Mark and Pos. Any other value
            // throws InvalidOperationException, so one bad choice fails the whole conversion.
            CamConvertOptions result = new CamConvertOptions();

            switch (ProjectName)
            {
                case FncpropertyName.Contract:
                    result.ProjectProperty = CamConvertPartPropertyName.Contract;
                    break;
                case FncpropertyName.Drawing:
                    result.ProjectProperty = CamConvertPartPropertyName.Drawing;
                    break;
                case FncpropertyName.Mark:
                    result.ProjectProperty = CamConvertPartPropertyName.Mark;
                    break;
                case FncpropertyName.Pos:
                    result.ProjectProperty = CamConvertPartPropertyName.Pos;
                    break;
                default:
                    throw new System.InvalidOperationException();
            }

            switch (DrawingName)
            {
                case FncpropertyName.Contract:
                    result.DrawingProperty = CamConvertPartPropertyName.Contract;
                    break;
                case FncpropertyName.Drawing:
                    result.DrawingProperty = CamConvertPartPropertyName.Drawing;
                    break;
                case FncpropertyName.Mark:
                    result.DrawingProperty = CamConvertPartPropertyName.Mark;
                    break;
                case FncpropertyName.Pos:
                    result.DrawingProperty = CamConvertPartPropertyName.Pos;
                    break;
                default:
                    throw new System.InvalidOperationException();
            }

            switch (AssemblyName)
            {
                case FncpropertyName.Contract:
                    result.AssemblyProperty = CamConvertPartPropertyName.Contract;
                    break;
                case FncpropertyName.Drawing:
                    result.AssemblyProperty = CamConvertPartPropertyName.Drawing;
                    break;
                case FncpropertyName.Mark:
                    result.AssemblyProperty = CamConvertPartPropertyName.Mark;
                    break;
                case FncpropertyName.Pos:
                    result.AssemblyProperty = CamConvertPartPropertyName.Pos;
                    break;
                default:
                    throw new System.InvalidOperationException();
            }

            switch (PartName)
            {
                case FncpropertyName.Contract:
                    result.PartProperty = CamConvertPartPropertyName.Contract;
                    break;
                case FncpropertyName.Drawing:
                    result.PartProperty = CamConvertPartPropertyName.Drawing;
                    break;
                case FncpropertyName.Mark:
                    result.PartProperty = CamConvertPartPropertyName.Mark;
                    break;
                case FncpropertyName.Pos:
                    result.PartProperty = CamConvertPartPropertyName.Pos;
                    break;
                default:
                    throw new System.InvalidOperationException();
            }

            // The four properties are set independently, so two choices may map to the same
            // property.
            return result;
        }
    }
}
