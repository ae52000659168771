/*
 * Imports SDS2 XML model files as CAM entities. BgwImportDoWork runs on the background worker and
 * deserializes each selected file into SDS2ModelData. It hands that to convertionSDS2, which
 * caches contract and phase values in fields and passes each phase's assemblies (or the model's
 * own assemblies when it has no phases) to convertionAssemblies. That method builds one CCam per
 * part, optionally from the part's embedded DSTV text, adds orientation and placement matrices for
 * every assembly sharing the name, fills the header tags and writes the entity to the shared
 * temporary CAM file. A valid license is required both before importing and before showing the
 * options dialog.
 */
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Dstv;
using ValvoNia.Cad.Geometry.Array;
using NormeLin;
using NormeLin.Plm;
using Jalvavel.Forms.Data.Link;
using VelviLor;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Jalvavel.Interfaces.Plm.Sds2.Objects;

namespace Jalvavel.Interfaces.Plm.Sds2.Import
{
    /// <summary>
    /// A failure inside one file is logged on the worker instead of thrown, so the batch goes on.
    /// The failed license check and a pending cancellation are the only ways BgwImportDoWork stops
    /// early.
    /// </summary>
    [LinkObjectInfo(LinkObjectInformationId.SDS2Import)]
    public class Import : BackgroundImport, IProjectImport, SOLVEVANReadOnly
    {
        #region Constructors

        /// <summary>
        /// Constructeur.
        /// </summary>
        public Import()
        {
            // Licence
            if (Manager.Initialized)
                this.featureInfo = Manager.CompleteFeatureInfoList[Features.SDS2Import];

            // Options
            this.options = new ImportOptions();
        }

        #endregion

        #region Properties

        public override bool HasOptions
        {
            get { return true; }
        }

        public override string Name
        {
            get { return "SDS2"; }
        }

        public override bool SingleFile
        {
            get { return false; }
        }

        public override bool LookInSubFolders
        {
            get { return false; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Relance l'erreur de sauvegarde en base.
        /// </summary>
        private void dataBaseSaveError(object sender, NormeLinBaseSaveErrorEventArgs e)
        {
            throw e.Exception;
        }

        #endregion

        #region IProjectImport

        public override string GetFileFilter()
        {
            return Resources.FILE_PLMSDSFILTER;
        }

        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            // Logging must be on so the exceptions caught per file below are recorded.
            bgwImport.LogEnabled = true;

            // Vérifie la Licence
            if (!this.CheckLicense())
                throw new ProtectException();

            int index = 0;
            string filename;

            // The run starts without the temp CAM file left by a previous import.
            // convertionAssemblies writes every part of every file into this same file.
            File.Delete(Path.Combine(Variables.TempDirectory, Variables.TempImportCamFileName));

            bgwImport.ReportProgress(0, "");

            // Cancellation is checked before each file is opened, so a file already being
            // converted is always finished first.
            while (index < this.filePath.Length)
            {
                filename = Path.GetFileName(this.filePath[index]);

                if (this.bgwImport.CancellationPending)
                {
                    // Files from this index onward are not read.
                    e.Cancel = true;
                    return;
                }

                try
                {
                    SDS2ModelData sds2 = new SDS2ModelData();

                    XmlSerializer serializer = new XmlSerializer(typeof(SDS2ModelData));
                    // FileMode.Open throws when the file is missing or locked; the catch below
                    // logs it and the loop moves to the next file.
                    using (FileStream fs = new FileStream(this.filePath[index], FileMode.Open))
                    {
                        // With DTD processing ignored and no resolver set, external entities
                        // referenced by the XML are not loaded. A deserialization error lands in
                        // the catch like any other failure.
                        sds2 = (SDS2ModelData)serializer.Deserialize(XmlReader.Create(fs, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }));

                        // Convertion donnée : 
                        // ********************
                        convertionSDS2(sds2);
                    }
                }
                catch (Exception ex)
                {
                    // This covers reading and also conversion, including exceptions thrown partway
                    // through convertionAssemblies for one part.
                    this.bgwImport.AddLogMessage(ex);
                }

                // The percentage uses the index before it is incremented. With 4 files the reports
                // are 0, 25, 50 and 75, and the final 100 comes after the loop.
                bgwImport.ReportProgress(index * 100 / this.filePath.Length, filename);
                index++;
            }

            bgwImport.ReportProgress(100);
            return;
        }

        /// <summary>
        /// State shared between convertionSDS2 and convertionAssemblies. Values are set per file
        /// (and phaseNumber and phaseName per phase) and then read while writing every part's
        /// header.
        /// </summary>
        string contratNumber = string.Empty, phaseName = string.Empty, contratAddress1 = string.Empty, contratAddress2 = string.Empty, adrZip = string.Empty, adrCity = string.Empty, etude = string.Empty, phaseNumber = string.Empty;
        int nb_phase;

        /// <summary>
        /// Must run before convertionAssemblies for a model, because the header tags read the
        /// fields set here. A null ModelName makes ToUpper throw, which BgwImportDoWork logs.
        /// </summary>
        private void convertionSDS2(SDS2ModelData sds2)
        {
            // Informations contrat
            this.contratNumber = sds2.Model.ModelName.ToUpper();
            this.contratAddress1 = sds2.Model.ContractAddress1;
            this.contratAddress2 = sds2.Model.ContractAddress2;
            this.adrCity = sds2.Model.ContractCity;
            this.adrZip = sds2.Model.ContractZip;
            // Becomes an empty string unless the value has exactly three dash-separated pieces
            // (see convertDate).
            this.etude = convertDate(sds2.Model.ContractCompleted);
            this.nb_phase = sds2.Model.Phases.Count;

            if (sds2.Model.Phases.Count != 0)
            {
                foreach (var ph in sds2.Model.Phases)
                {
                    // Each phase overwrites the phase fields before its assemblies are converted,
                    // so headers carry the phase being processed.
                    this.phaseNumber = ph.PhaseNumber.ToUpper();
                    this.phaseName = ph.PhaseName;

                    this.convertionAssemblies(ph.Assemblies);
                }
            }

            else
            {
                // -- si pas de phases, on les rempli avec les assemblies
                if (sds2.Model.Phases.Count == 0 && sds2.Model.Assemblies.Count > 0)
                {
                    this.nb_phase = 1;
                    // An empty phaseNumber makes the PHASE header fall back to the assembly's
                    // Sequence or Phase value. When the model has neither phases nor assemblies,
                    // nothing is converted.
                    this.phaseNumber = string.Empty;
                    this.convertionAssemblies(sds2.Model.Assemblies);
                }
            }
        }

        /// <summary>
        /// Builds and writes one CAM entity per part mark. The list is rescanned for every part, so
        /// the cost grows with assemblies times parts squared.
        /// </summary>
        private void convertionAssemblies(System.Collections.Generic.List<Jalvavel.Interfaces.Plm.Sds2.Objects.Assembly> assemblies)
        {
            // -- parcourt les assemblies :
            CamGuid guid;
            Matrix matrix;
            CamGuid guidPartiel;
            Matrix matrixPartial;

            string partnb = string.Empty;

            foreach (var s3d_assembly in assemblies)
            {
                // Only an assembly whose name equals the one just before it is skipped. For the
                // names A, A, B, A, the first A, the B and the last A are each processed; the
                // second A is skipped because its parts are already covered by scanning all A's.
                if (s3d_assembly.AssemblyName != partnb)
                {
                    string partmark = string.Empty;

                    // -- parcourt les parts
                    foreach (var part in s3d_assembly.Parts)
                    {
                        // Same rule for parts: a part whose mark repeats the previous part's mark
                        // in this assembly yields no new entity.
                        if (part.PartMark != partmark)
                        {
                            CCam cam = null;

                            cam = new CCam()
                            {
                                nom = Variables.TempImportCamFileName,
                                type = CamEntitee.CAM
                            };

                            // Without DSTV text, the entity keeps only its name and type and gets
                            // its geometry solely from the matrices below.
                            if (part.DSTV != string.Empty)
                            {
                                // -- création d'une entité dstv
                                string dstvfile = Path.Combine(Variables.TempDirectory, "tempdstv.nc1");
                                // A single temp file is overwritten for every part (append is
                                // false) and closed before DstvFile reads it.
                                StreamWriter writer = new StreamWriter(dstvfile, false);
                                writer.Write(part.DSTV);
                                writer.Close();
                                writer.Dispose();

                                DstvFile dstvFile = new DstvFile(dstvfile, this.options.Dstv);
                                dstvFile.Read();

                                // Only the first converted entity is kept. An empty result throws
                                // here and aborts the rest of the current file.
                                cam = dstvFile.ConvertToCam()[0];
                                cam.Shape.Unit = options.Unit;
                            }

                            double multi = 1d, x = 0d, y = 0d;

                            // When the declared part length and the DSTV shape length differ by
                            // more than 50, all coordinates are scaled by 25.4. For example, a
                            // length of 100 against a shape of 2540 triggers it, while 2540
                            // against 2540 keeps 1.
                            if (part.DSTV != string.Empty && Math.Abs(part.PartLength.ToDouble(0) - cam.Shape.Length) > 50)
                                multi = 25.4;

                            // -- compteur nb OrientPart
                            int nbOrientedParts = 0;
                            int nbShapes = 0;
                            string partcontrole = string.Empty;

                            #region -- orientation des assemblies -- 
                            // -- compte les assemblies et ajoute leur position
                            foreach (var a1 in assemblies)
                            {
                                // Every assembly with the same name counts as one placed instance
                                // and contributes an ORIENT entry.
                                if (s3d_assembly.AssemblyName == a1.AssemblyName)
                                {
                                    nbOrientedParts++;

                                    guid = new CamGuid();
                                    guid.GUIDAssemblage = a1.AssemblyGUID;
                                    guid.Type = CamGuidType.ORIENT;

                                    // The orientation is pure translation: identity rotation with
                                    // the start point, scaled by multi, in the last column.
                                    matrix = Matrix.Identity(4);
                                    matrix[0, 3] = a1.AssemblyStartPoint.X.ToDouble(0) * multi;
                                    matrix[1, 3] = a1.AssemblyStartPoint.Y.ToDouble(0) * multi + x;
                                    matrix[2, 3] = a1.AssemblyStartPoint.Z.ToDouble(0) * multi + y;
                                    matrix[3, 3] = 1d;
                                    guid.Matrice = matrix;

                                    cam.Guid.Add(guid);
                                }
                            }

                            // Keeps the quantity multiplication below from producing zero. The
                            // current assembly always matches itself, so this guard is not reached
                            // in this loop.
                            if (nbOrientedParts < 1)
                                nbOrientedParts = 1;
                            #endregion

                            #region -- recherche des éléments pour la translation & la rotation 
                            // -- recherche les positions relatives
                            foreach (var s3d_assembly2 in assemblies)
                            {
                                // nbShapes is reset for each same-name assembly, so after the loop
                                // it holds the match count of the last such assembly only.
                                if (s3d_assembly.AssemblyName == s3d_assembly2.AssemblyName)
                                {
                                    nbShapes = 0;

                                    foreach (var p in s3d_assembly2.Parts)
                                    {
                                        // verif si la pièce est BOLT
                                        if (p.MainMaterial.ToUpper() == "BOLT")
                                        {
                                            // The last BOLT part found across the same-name
                                            // assemblies wins; PIECEMARK stays empty when there is
                                            // none.
                                            partcontrole = p.PartMark;
                                        }

                                        // verif si la pièce principale pour la translation
                                        if (part.PartMark == p.PartMark)
                                        {
                                            // Each part matching the current mark adds a MATRIX
                                            // entry tied to both its assembly and its own GUID.
                                            nbShapes++;

                                            guidPartiel = new CamGuid();
                                            guidPartiel.GUIDAssemblage = s3d_assembly2.AssemblyGUID;
                                            guidPartiel.GUIDPart = p.PartGUID;
                                            guidPartiel.Type = CamGuidType.MATRIX;

                                            // The 3×3 rotation is copied from the part's matrix,
                                            // and the translation is its global position relative
                                            // to the assembly start. For example, a global X of
                                            // 120 with a start X of 100 and multi of 1 gives 20.
                                            matrixPartial = Matrix.Identity(4);
                                            matrixPartial[0, 0] = p.Matrix.R1C1.ToDouble(0);
                                            matrixPartial[0, 1] = p.Matrix.R1C2.ToDouble(0);
                                            matrixPartial[0, 2] = p.Matrix.R1C3.ToDouble(0);
                                            matrixPartial[1, 0] = p.Matrix.R2C1.ToDouble(0);
                                            matrixPartial[1, 1] = p.Matrix.R2C2.ToDouble(0);
                                            matrixPartial[1, 2] = p.Matrix.R2C3.ToDouble(0);
                                            matrixPartial[2, 0] = p.Matrix.R3C1.ToDouble(0);
                                            matrixPartial[2, 1] = p.Matrix.R3C2.ToDouble(0);
                                            matrixPartial[2, 2] = p.Matrix.R3C3.ToDouble(0);
                                            matrixPartial[0, 3] = (p.GlobalPosition.X.ToDouble(0) - s3d_assembly2.AssemblyStartPoint.X.ToDouble(0)) * multi;
                                            matrixPartial[1, 3] = (p.GlobalPosition.Y.ToDouble(0) - s3d_assembly2.AssemblyStartPoint.Y.ToDouble(0)) * multi + x;
                                            matrixPartial[2, 3] = (p.GlobalPosition.Z.ToDouble(0) - s3d_assembly2.AssemblyStartPoint.Z.ToDouble(0)) * multi + y;
                                            guidPartiel.Matrice = matrixPartial;

                                            cam.Guid.Add(guidPartiel);
                                        }
                                    }
                                }
                            }
                            #endregion

                            cam.Shape.Unit = options.Unit;

                            #region -- ajoute les tags a l'en tête -- 
                            // The contract tags take values cached by convertionSDS2 for the
                            // current file, so they are identical for every part of that file.
                            cam.WriteHead("SUPPLIER", "----standing points-----");
                            cam.WriteHead("FAX", this.contratAddress1);
                            cam.WriteHead("HMI", this.contratAddress2);
                            cam.WriteHead("CITYNAME", this.adrCity);
                            cam.WriteHead("PHONE", this.adrZip);
                            cam.WriteHead("SHIPPINGDATE", this.etude);

                            cam.WriteHead("CONTRACT", this.contratNumber);

                            // This branch is reached only on the no-phase path. It prefers
                            // Sequence, then Phase, and writes NF when phaseNumber and both values
                            // are empty.
                            if (this.phaseNumber == string.Empty && s3d_assembly.Sequence.ToString() != string.Empty)
                            {
                                cam.WriteHead("PHASE", s3d_assembly.Sequence);
                            }

                            else if (this.phaseNumber == string.Empty && s3d_assembly.Phase.ToString() != string.Empty)
                            {
                                cam.WriteHead("PHASE", s3d_assembly.Phase);
                            }

                            else
                            {
                                // -- si phase number est vide, on affiche NF :
                                if (this.phaseNumber != string.Empty)
                                    cam.WriteHead("PHASE", this.phaseNumber);
                                else
                                    cam.WriteHead("PHASE", "NF");
                            }

                            cam.WriteHead("PHASENAME", this.phaseName);

                            cam.WriteHead("ORDERDATE", convertDate(s3d_assembly.DrawingShipDate));

                            // -- attention : le nom de l'assembly se pose sur le nom de la pièce !
                            cam.WriteHead("MARK", s3d_assembly.AssemblyName.ToUpper());

                            cam.WriteHead("SEQUENCE", s3d_assembly.AssemblyType);

                            // Holds the number of same-name assembly instances, at least 1.
                            cam.WriteHead("FORME", nbOrientedParts.ToString());
                            cam.WriteHead("MARQUE", convertDate(s3d_assembly.AssemblyShipDate));
                            // A part whose main material is BOLT is tagged ECROU; all others are
                            // tagged PIECE.
                            cam.WriteHead("NUANCE", (part.MainMaterial.ToUpper() == "BOLT") ? "ECROU" : "PIECE");
                            cam.WriteHead("PIECEMARK", partcontrole.ToUpper());

                            // -- quantité totale : nb de pièces par assembly x nb d'assemblies
                            nbShapes *= nbOrientedParts;

                            cam.WriteHead("PIECE", part.PartMark.ToUpper());
                            // Quantity equals matches in the last same-name assembly times the
                            // instance count. For example, 3 matching parts and 2 assemblies named
                            // alike give 6.
                            cam.WriteHead("PIECENB", nbShapes.ToString());
                            cam.WriteHead("PIECETYPE", part.PartType);
                            cam.WriteHead("PROFIL", part.PartProfile);
                            cam.WriteHead("NATURE", part.PartMaterial);
                            cam.WriteHead("TRAITEMENT", part.SurfaceFinish);
                            #endregion

                            // Every part of every file targets the same temp file, which was
                            // deleted at the start of the import.
                            cam.Ecrire_Entite_In_File(Path.Combine(Variables.TempDirectory, Variables.TempImportCamFileName), true);
                        }

                        // Updated even when the part was skipped, so only runs of consecutive
                        // identical marks collapse.
                        partmark = part.PartMark;
                    }
                }

                // Recorded for every assembly, skipped or not, for the comparison at the top of
                // the loop.
                partnb = s3d_assembly.AssemblyName;
            }
        }

        /// <summary>
        /// Rearranges year-month-day into month/year/day. For example, A-B-C becomes B/A/C. Any
        /// other number of dash-separated pieces returns an empty string, and a null date throws.
        /// </summary>
        private string convertDate(string date)
        {
            var res = string.Empty;

            // -- La date dans le xml est constitué par : 2019-08-22-08:00
            string[] dateStr = date.Split('-');

            string y = string.Empty, m = string.Empty, j = string.Empty;
            // A value carrying a trailing offset splits into four pieces and therefore yields an
            // empty string.
            if (dateStr.Length == 3)
            {
                y = dateStr[0];
                m = dateStr[1];
                j = dateStr[2];

                res = string.Format("{0}/{1}/{2}", m, y, j);
            }

            return res;
        }

        #endregion

        #region Options

        /// <summary>
        /// Affiche les options du PlmSDSImport
        /// </summary>
        public override DialogResult ShowDialogOptions()
        {
            // Vérifie la Licence
            if (!CheckLicense())
                throw new ProtectException();

            DialogResult result = DialogResult.None;

            // The dialog edits the options object held by this import and respects the current
            // read-only flag. It is disposed once it closes.
            using (FormImportOptionsManager options = new FormImportOptionsManager(this.options, this.readOnly))
            {
                // Load must precede ShowDialog so the form shows the current values.
                options.Load();
                result = options.ShowDialog();
            }

            return result;
        }

        /// <summary>
        /// Définit les options
        /// </summary>
        public override void SetOptions(LinkOptions options)
        {
            // A null argument leaves the current options in place, while options of another type
            // throw.
            if (options != null)
            {
                ImportOptions importOption = (options as ImportOptions);

                if (importOption == null)
                    throw new ArgumentOutOfRangeException();

                this.options = importOption;

                // When the default-unit setting is on, it overrides whatever unit the supplied
                // options carried.
                if (Param.UniteDefaut)
                {
                    this.options.Unit = Param.Unite;
                }
            }
        }

        /// <summary>
        /// Obtient les options
        /// </summary>
        public override LinkOptions GetOptions()
        {
            return this.options;
        }

        /// <summary>
        /// Sérialise les options
        /// </summary>
        public override string SerializeOptions()
        {
            return Processes.Api.Link.LinkDllLoader.Serialize(options);
        }

        /// <summary>
        /// Déserialise les options
        /// </summary>
        public override void DeserializeOptions(string xml)
        {
            // Anything that does not deserialize to ImportOptions is replaced by fresh defaults,
            // so options is never left null here.
            options = Processes.Api.Link.LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;

            if (options == null)
                options = new ImportOptions();

            if (Param.UniteDefaut)
            {
                options.Unit = Param.Unite;
            }
        }

        #endregion

        #region Licence

        /// <summary>
        /// Renvoi si la license est valide ou pas.
        /// </summary>
        /// <returns>Booléen indiquant si la license est valide.</returns>
        public override bool CheckLicense()
        {
            // featureInfo is only assigned when Manager was initialized at construction. Otherwise
            // this is always false, and importing or opening options throws ProtectException.
            return (featureInfo != null && featureInfo.IsValid);
        }

        /// <summary>
        /// Définit le mode lecture seule
        /// </summary>
        /// <param name="value">Booléen indiquant si les options sont en lecture seule</param>
        public void SetReadOnly(bool value)
        {
            this.readOnly = value;
        }

        public bool Restitution
        {
            get { return false; }
        }

        /// <summary>
        /// No import result object is produced; callers always receive null.
        /// </summary>
        public ILinkImportResult GetResult()
        {
            return null;
        }
        #endregion


        #region Attributs

        /// <summary>
        /// Set through SetReadOnly and passed to the options dialog.
        /// </summary>
        private bool readOnly = false;

        private FeatureInfo featureInfo = null;

        /// <summary>
        /// Created in the constructor and replaced by SetOptions or DeserializeOptions; read for
        /// the DSTV settings and the unit during conversion.
        /// </summary>
        private ImportOptions options = null;

        private string camFileName = Path.Combine(Variables.TempDirectory, Variables.TempImportCamFileName);

        #endregion
    }

   
}
