/*
 * Writes one ".ke" text file per distinct IJK head value found in a temporary CAM file, once the
 * license check passes. Run first reads the CAM file to collect the distinct IJK values in the
 * order they first appear. For each value it then reopens and rescans the whole file, writing a
 * header and a JOB line at the first match and one OPER line for each matching entity. Options are
 * stored, serialized and restored through the LinkOptions methods, but this export has no options
 * dialog. Cancellation is rethrown, while any other error is logged to the threading manager
 * instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using ElnoRa;

using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.WorkstationType;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Import;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;


namespace Jalvavel.Interfaces.Plm.Kiss
{
    [LinkObjectInfo(3)]
    public class Export : IProjectExport
    {
        #region Variables

        /// <summary>
        /// Set only when Manager is initialized; if it stays null, CheckLicense returns false and
        /// Run throws ProtectException.
        /// </summary>
        private FeatureInfo featureInfo;
        private ExportOptions options;

        /// <summary>
        /// Taken from Run's folder argument; output names are appended by plain string
        /// concatenation, so the folder must already end with a directory separator for files to be
        /// created inside it.
        /// </summary>
        private string fileFullPath;
        #endregion

        #region Propriétés

        public bool HasOptions
        {
            get
            {
                return false;
            }
        }

        public string Name
        {
            get
            {
                return "Directory KISS";
            }
        }

        public List<WsType> Workstations
        {
            get { return null; }
        }

        public bool CreateCAM
        {
            get { return true; }
        }

        public bool IsMixedWSType
        {
            get { return false; }
        }

        #endregion

        #region Constructeurs

        public Export()
        {
            if (Manager.Initialized)
            {
                featureInfo = Manager.CompleteFeatureInfoList[Features.FABTROLInterface];
            }

            options = new ExportOptions();
        }
        #endregion

        #region Méthodes

        /// <summary>
        /// Precondition: the CAM file at Variables.TempDirectory combined with
        /// TempExportCamFileName must exist, or FileNotFoundException is thrown before anything is
        /// written. Progress is reported once, with 0.
        /// </summary>
        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            if (!CheckLicense()) { throw new ProtectException(); }

            string fileFullName = Path.Combine(Variables.TempDirectory, Variables.TempExportCamFileName);

            if (!System.IO.File.Exists(fileFullName)) { throw new FileNotFoundException(); }

            fileFullPath = exportFolderPath;

            CCam cCam = null;
            try
            {
                cCam = new CCam(fileFullName);
                cCam.Compte_Entites();
                int nbPoints = 0;

                exportThreading.ReportProgress(nbPoints);

                cCam.SetPos(0);
                cCam.Open();

                // Distinct IJK values in first-seen order, e.g. entities with IJK A, B, A give
                // ["A", "B"] and therefore two output files.
                List<string> listeKessel = new List<string>() ;

                while (cCam.LitNextEntite())
                {
                    if (!listeKessel.Contains(cCam.ReadHead("IJK")))
                    {
                        listeKessel.Add(cCam.ReadHead("IJK"));
                    }
                }

                foreach (string i in listeKessel)
                {
                    // StreamWriter(path) overwrites any existing file, so each run replaces the
                    // previous ".ke" file for the same cleaned IJK value.
                    using (StreamWriter sw = new StreamWriter(fileFullPath + ValvoNia.Base.Tools.StringFunctions.ReplaceInvalidFileChars(i) + ".ke"))
                    {
                    bool first = false;
                    // The file is closed and reopened at position 0 so each group gets a full
                    // pass; with N distinct values the CAM file is read N + 1 times in all.
                    cCam.CloseFile();
                    cCam.SetPos(0);
                    cCam.Open();
                    while (cCam.LitNextEntite())
                    {
                        if (cCam.ReadHead("IJK") == i)
                        {
                            string bevelReference = "";

                            // The header is written only at the first matching entity, so each
                            // file starts with "kessel_preds" followed by one JOB line built from
                            // that entity's LF99 and Group heads.
                            if (first == false)
                            {
                                first = true;
                                bevelReference = "kessel_preds";
                                sw.WriteLine(bevelReference);

                                // The escaped "/" and ":" are written literally, so the date and
                                // time keep these separators whatever the current culture is.
                                bevelReference = string.Format(@"[JOB,0={0},1={1},2={2},3={3},4={4}]", i, cCam.ReadHead("LF99"), cCam.ReadHead("Group"), DateTime.Now.ToString(@"dd\/MM\/yyyy"), DateTime.Now.ToString(@"HH\:mm\:ss"), cCam.Shape.Unit == Unite.Millimeter ? "MM" : "INCH");
                                sw.WriteLine(bevelReference);

                            }

                            int j = 0;
                            string blockName = cCam.ReadHead("BLOCK_NUMBER");
                            // An entity without a block number gets no operation line; the rest
                            // of the group and later groups are still written.
                            if (string.IsNullOrEmpty(blockName))
                            {
                                continue;
                            }

                            // Extraire la partie alphabétique et numérique
                            string firstHalf;
                            string secondHalf;

                            // Only ASCII A to Z count as letters. Leading letters: "AB123" stops
                            // at j = 2, so firstHalf is "AB" and secondHalf is "123".
                            if (blockName[0] >= 'A' && blockName[0] <= 'Z')
                            {
                                // Si la première lettre est une majuscule, parcourir tant que les lettres sont des majuscules
                                for (; j < blockName.Length && blockName[j] >= 'A' && blockName[j] <= 'Z'; j++)
                                {
                                }

                                // Extraire les parties alphabétique et numérique
                                firstHalf = blockName.Substring(0, j);
                                secondHalf = blockName.Substring(j);
                            }
                            else
                            {
                                // Sinon, parcourir depuis la fin tant que les lettres sont des majuscules
                                j = blockName.Length - 1;
                                // Trailing letters: "123AB" starts at j = 4 and stops at 2, giving
                                // "AB" and "123"; "12a" gives "" and "12a". The scan cannot pass
                                // index 0, because this branch runs only when blockName[0] is not
                                // an uppercase letter.
                                for (; blockName[j] >= 'A' && blockName[j] <= 'Z'; j--)
                                {
                                }

                                // Extraire les parties alphabétique et numérique
                                firstHalf = blockName.Substring(j + 1);
                                secondHalf = blockName.Substring(0, j + 1);
                            }

                            // For tubes the numeric part is replaced by width x height rounded to
                            // whole numbers, e.g. 60.4 and 40 give "60x40".
                            if (cCam.Shape.Category == Profile_Category.Tube)
                            {
                                secondHalf = string.Format("{0:0}x{1:0}", ConversionFunctions.StringToDouble(cCam.ReadHead("PROFIL_WIDTH")), ConversionFunctions.StringToDouble(cCam.ReadHead("PROFIL_HEIGHT")));
                            }

                            // Ajouter chaque opération de machinage
                            string blocObjectsString = "";
                            // Machining names are joined with " / ", e.g. "Drill / Cut"; the field
                            // stays empty when the entity has no machining.
                            foreach (CamMachining machining in cCam.Machining)
                            {
                                if (blocObjectsString == "")
                                {
                                    blocObjectsString = machining.Name;
                                }
                                else
                                {
                                    blocObjectsString = blocObjectsString + " / " + machining.Name;
                                }
                            }

                            // Field 1 is always "0"; field 4 is PROD01 parsed as an integer,
                            // falling back to 0; fields 5 and 6 are the split block name.
                            bevelReference = string.Format(@"[OPER,0={0},1={1},2={2},3={3},4={4},5={5},6={6},7={7},8={8},9={9},10={10}]",
                                cCam.ReadHead("IJK"),
                                "0",
                                cCam.ReadHead("TLID"),
                                cCam.ReadHead("AN00"),
                                ObjectExtensions.ToInt32(cCam.ReadHead("PROD01"), 0),
                                firstHalf,
                                secondHalf,
                                cCam.ReadHead("RTO1"),
                                cCam.ReadHead("PRESTO"),
                                cCam.ReadHead("LF06"),
                                blocObjectsString
                                );

                            sw.WriteLine(bevelReference);
                        }
                    }
                    }
                }
                
                // On success the CAM file is closed after all groups are written.
                cCam.CloseFile();
                cCam = null;


            }
            catch (UserCanceledOperationException)
            {
                // Closes the CAM file before rethrowing, so the caller still sees the
                // cancellation.
                if (cCam != null)
                {
                    cCam.CloseFile();
                    cCam = null;
                }

                throw;
            }
            catch (Exception ex)
            {
                // Run then returns normally and the caller gets no exception. Files already
                // written stay on disk, including the one in progress up to the failure, which its
                // using block closes.
                if (cCam != null)
                {
                    cCam.CloseFile();
                    cCam = null;
                }

                if (exportThreading != null)
                {
                    exportThreading.AddLogMessage(ex);
                }
            }
        }

        /// <summary>
        /// Shows an information message only and always returns DialogResult.None.
        /// </summary>
        public DialogResult ShowDialogOptions()
        {
            int result = (int)DialogResult.None;

            // Il s'agit d'un export sans option.
            ElnoRa.MessageBox.Show(Traduction.TradWord("Importation of data from SPLM Files file is not configured."), Traduction.TradWord("Configuration"), SP_Message_Image.Information);

            return (DialogResult)result;
        }

        public void SetOptions(LinkOptions options)
        {
            // A null argument keeps the current options; an argument of any other LinkOptions type
            // throws.
            if (options != null)
            {
                ExportOptions linkOptions = options as ExportOptions;

                if(linkOptions == null) { throw new ArgumentOutOfRangeException();}

                this.options = linkOptions;
            }
        }

        public LinkOptions GetOptions()
        {
            return options;
        }

        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }

        public void DeserializeOptions(string xml)
        {
            // Falls back to defaults when deserialization yields null or an object that is not an
            // ExportOptions.
            options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;

            if (options == null)
            {
                options = new ExportOptions();
            }
        }

        public bool CheckLicense()
        {
            // Both conditions are needed: a missing feature entry and an invalid one both fail the
            // check.
            return featureInfo != null && featureInfo.IsValid;
        }
        #endregion
    }
}
