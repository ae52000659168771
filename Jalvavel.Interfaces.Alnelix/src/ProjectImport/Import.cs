/*
 * Reads pending body orders from a SQL Server ERP database on a background worker and turns each
 * one into CAM data in a single temporary file. A row without a hole pattern is written directly
 * as a flat part with header fields; every other row is passed, with its part options, to a
 * BeltaDexFileProcess. The worker opens the shared static connection, walks the rows while
 * reporting progress and forwarding process log messages, then stores the last row's ID in the
 * options, where the next run passes it to the order query. Its finally block closes and clears
 * the connection on every exit path. The options are kept, shown in a dialog, serialized and
 * restored through the other overrides, and a license check guards both the import and the dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ElnoRa.Link;
using Jalvavel.Forms.Data.Link;
using VelviLor;
using Jalvavel.Processes;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Interfaces.BeltaDex;
using Jalvavel.Interfaces.Alnelix.Base;
using Jalvavel.Interfaces.Alnelix.Data;
using Jalvavel.Interfaces.Alnelix.ProjectImport;

namespace Jalvavel.Interfaces.Alnelix.ProjectImport
{
    /// <summary>
    /// Classe qui gère l'importation des ordres depuis l'ERP
    /// </summary>
    public class Import : BackgroundImport, IProjectImport
    {
        #region Fields

        /// <summary>
        /// Options en lecture seule
        /// </summary>
        bool readOnly;

        /// <summary>
        /// Signature logiciel
        /// </summary>
        FeatureInfo softProtect;

        /// <summary>
        /// Résultat d'importation
        /// </summary>
        Import.ImportResult importResult;

        #region Options

        /// <summary>
        /// Current options. SetOptions and DeserializeOptions replace this object, and its
        /// LastERPOrderId is rewritten after each completed import run.
        /// </summary>
        ImportOptions options;

        #endregion

        #endregion

        #region Contructors

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public Import()
        {
            // Without an initialized manager the feature stays null. CheckLicense then returns
            // false, so both the import and the options dialog throw ProtectException.
            if (Manager.Initialized)
            {
                this.softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];
            }
            // Starts with default options, including LastERPOrderId -1, until SetOptions or
            // DeserializeOptions replaces them.
            this.options = new ImportOptions();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Retourne vrai si il y a des options pour l'importation
        /// </summary>
        public override bool HasOptions
        {
            get { return true; }
        }

        /// <summary>
        /// retourne le nom de l'interface
        /// </summary>
        public override string Name
        {
            get { return "BeltaDex"; }
        }

        /// <summary>
        /// Retourne faux si l'importation se fait ensemble de fichier
        /// vrai dossier avec un seul fichier 
        /// </summary>
        public override bool SingleFile
        {
            get { return false; }
        }

        /// <summary>
        /// Retourne vrai si l'interface doit rechercher les projets à importer dans les sous dossiers
        /// </summary>
        public override bool LookInSubFolders
        {
            get { return false; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Turns a failed license check into a ProtectException, so a return value only comes back
        /// when the license is valid.
        /// </summary>
        bool CheckProtection()
        {
            if (CheckLicense() == false)
            {
                throw new ProtectException();
            }
            return true;
        }

        #region Override Methods

        /// <summary>
        /// Retourne un filtre pour le openfiledialog
        /// </summary>
        /// <returns></returns>
        public override string GetFileFilter()
        {
            // No file filter is offered, because the worker reads its orders from the database
            // rather than from a chosen file.
            return null;
        }

        /// <summary>
        /// Lecture des fichiers à importer dans un thread
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The inner try catches every failure, ProtectException included, and logs it
                // instead of propagating it. The worker therefore still ends log mode and reports
                // 100% afterwards.
                try
                {
                    this.bgwImport.StartLogMode(false);
                    this.bgwImport.AddLogMessage(Traduction.TradWord("Lecture order carrosserie depuis ERP BELTADEX"));
                    this.bgwImport.AddLogMessage(string.Empty);
                    this.CheckProtection();
                    // Every row of one run writes to this same temporary CAM path. The file is
                    // deleted first so that a file from an earlier run does not remain there.
                    string tmpCamFilePath =  Path.Combine(Variables.TempDirectory, Variables.TempImportCamFileName);
                    ERPOrder_Table erpOrders = null;
                    File.Delete(tmpCamFilePath);
                    if (erpOrders == null)
                    {
                        // The connection is stored in the shared static CurrentConnection. The
                        // finally block closes it and resets it to null, even after an error or a
                        // cancellation.
                        ConnectionSQLServer.CurrentConnection = new ConnectionSQLServer(options.ConnectionOptions);
                        this.bgwImport.AddLogMessage(@" serveur sql:" + this.options.ConnectionOptions.ToDbString() + @" ");
                        // Queries with the ID saved by the previous completed run, or with -1 when
                        // the options are fresh.
                        erpOrders = ERPOrder_Factory.GetNotProcess(options.LastERPOrderId);
                    }
                    // A null or empty result only logs that there is nothing to read, and
                    // LastERPOrderId is left unchanged.
                    if (erpOrders != null && erpOrders.Count > 0)
                    {
                        int progress = 0;
                        this.bgwImport.AddLogMessage(string.Format("{0} Blocs à lire",erpOrders.Count));
                        foreach (ERPOrder_Row row in erpOrders)
                        {
                            this.bgwImport.AddLogMessage(string.Format("{0} Import Order BeltaDex", row));
                            // Returning here leaves both try blocks. The finally block still
                            // closes the connection, but EndLogMode, the 100% report, the
                            // LastERPOrderId update and the new result object are all skipped, so
                            // GetResult keeps its previous value.
                            if (bgwImport.CancellationPending)
                            {
                                return;
                            }
                            // Orders without a hole pattern become blank flat parts written
                            // directly; the others go through BeltaDexFileProcess.
                            if (row.HolePatternNumber.IsNullOrDbNull())
                            {
                                CCam myCam = new CCam() { nom = Variables.TempImportCamFileName, type = CamEntitee.Main };
                                string chassis = row.ChassisNumber.ToStringValue();
                                // Uses the work order number as the project name when the chassis
                                // number is missing.
                                if (chassis.IsNullOrDbNull())
                                {
                                    chassis = row.WorkOrder.ToStringValue();
                                }
                                myCam.WriteHead(Profile_Param.N_ProjectName, chassis);
                                myCam.WriteHead(Profile_Param.N_Lieu, "0");
                                myCam.WriteHead(Profile_Param.N_SubProjectName, "0");
                                string part = row.PartCode.ToTrim();
                                // Removes the last eight characters. For "AB12_TR1/TR2" this gives
                                // "AB12", because the suffix being matched is eight characters
                                // long.
                                if (part.Contains(@"_TR1/TR2"))
                                {
                                    part = part.Substring(0, part.Length - 8);
                                }
                                myCam.WriteHead(Profile_Param.N_InfoClient, part);
                                myCam.WriteHead(Profile_Param.N_Designation, string.Empty);
                                myCam.WriteHead(Profile_Param.N_QuantitySupplied, row.Quantity.ToString());
                                myCam.WriteHead(Profile_Param.N_Type, string.Empty);
                                myCam.WriteHead(Profile_Param.N_Category, Profile_Category.PLAT.ToString());
                                myCam.WriteHead(Profile_Param.N_Comment, "0");
                                CamShape shape = new CamShape();
                                myCam.Shape.Affecte(Origine.coupe, Profile_Category.PLAT, shape.H, shape.B, shape.C, shape.A, shape.E, shape.R, shape.H1, shape.B1, shape.C1, shape.A1, shape.E1, shape.R1, shape.R2, shape.Ex, shape.Ey, shape.Tr, shape.Tr1, shape.Prc, shape.Prc1, 9999d, shape.Width, shape.Thickness, shape.Sect, Unite.mm, shape.Geo, shape.Img);
                                myCam.Ecrire_Entite_In_File(tmpCamFilePath, true);
                            }
                            else
                            {
                                // The process is disposed at the end of each row, even if Run
                                // throws.
                                using (BeltaDexFileProcess process = new BeltaDexFileProcess())
                                {
                                    // The handler is added for each row and removed after Run.
                                    // Removing a newly created delegate works because delegates
                                    // compare equal by target and method. If Run throws, the
                                    // removal is skipped, but the process is still disposed.
                                    process.Log += new LogEventHandler(this.BeltaDexFileProcessLog);
                                    BeltaDexFileProcessPartOptions partOption = null;
                                    partOption = new BeltaDexFileProcessPartOptions();
                                    // The quantity goes through double and is truncated toward
                                    // zero, so 2.9 becomes 2.
                                    partOption.PartQuantity =(int) row.Quantity.ToDouble();
                                    partOption.PartCode = row.PartCode.ToTrim();
                                    partOption.ChassisNumber = row.ChassisNumber.ToStringValue();
                                    // A mark is set only when both the chassis number and the part
                                    // code are non-blank. For example, chassis "C123" and part
                                    // "P9" give the text "C123:P9" at point (59, -35).
                                    if (!string.IsNullOrWhiteSpace(partOption.ChassisNumber))
                                    {
                                        if (!string.IsNullOrWhiteSpace(partOption.PartCode))
                                        {
                                            partOption.MarkText = partOption.ChassisNumber + ":" + partOption.PartCode;
                                            partOption.MarkLocation = new Point(59, -35);
                                        }
                                    }
                                    partOption.WorkOrder = row.WorkOrder.ToStringValue();
                                    BeltaDexFileProcessArgs args = null;
                                    args = new BeltaDexFileProcessArgs();
                                    // Fields set on partOption after this assignment still reach
                                    // the process, because args holds a reference to the same
                                    // object.
                                    args.PartOptions = partOption;
                                    // On prend le numéro de chassis comme projet
                                    partOption.UseChassisNumberAsProjectName = true;
                                    args.Options = this.options;
                                    partOption.ERPOrderId = row.ID.ToInt32();
                                    partOption.SequenceNumber = row.SequenceNumber.ToTrim();
                                    // The row's value string is handed to the process as its data,
                                    // together with the same temporary CAM path that the flat-part
                                    // branch uses.
                                    args.DataToProcess = row.ValueString.ToStringValue();
                                    args.TmpCamFilePath = tmpCamFilePath;

                                    process.Run(args);

                                    process.Log -= new LogEventHandler(this.BeltaDexFileProcessLog);
                                }
                            }
                            // An integer percentage is reported after each row. With 3 orders this
                            // gives 33, 66 and 100.
                            this.bgwImport.ReportProgress(++progress * 100 / erpOrders.Count);
                        }
                        // Reached only when the loop finishes without cancellation or exception.
                        // The ID of the table's last row becomes the value that the next run
                        // passes to GetNotProcess.
                        this.options.LastERPOrderId =  erpOrders.GetLast().ID.ToInt32();
                    }
                    else
                    {
                        this.bgwImport.AddLogMessage("Rien a lire");
                    }
                    // A result object exists only after a run that completed without exception or
                    // cancellation. Until such a run, GetResult returns null.
                    this.importResult = new Import.ImportResult();
                }
                catch (Exception ex)
                {
                    this.bgwImport.AddLogMessage(ex);
                }

                // Runs after success and after a caught exception, but not after a cancellation
                // return.
                this.bgwImport.EndLogMode();
                this.bgwImport.ReportProgress(100);
            }
            finally
            {
                this.bgwImport.AddLogMessage(string.Empty);
                this.bgwImport.AddLogMessage(Traduction.TradWord("fermeture connexion"));
                if (ConnectionSQLServer.CurrentConnection != null)
                {
                    ConnectionSQLServer.CurrentConnection.CloseConnexion();
                }
                ConnectionSQLServer.CurrentConnection = null;
            }
        }

        /// <summary>
        /// Forwards process log messages to the worker log, dropping entries of type Exception and
        /// Stop.
        /// </summary>
        private void BeltaDexFileProcessLog(object e, LogEventArgs e1)
        {
            if (e1.Type != LogEventType.Exception && e1.Type != LogEventType.Stop)
            {
                this.bgwImport.AddLogMessage(e1.Message);
            }
        }

        /// <summary>
        /// Affiche les options d'importation
        /// </summary>
        /// <returns></returns>
        public override System.Windows.Forms.DialogResult ShowDialogOptions()
        {
            // Applies the same license rule as CheckProtection: a missing or invalid feature
            // throws before any form is created.
            if (this.CheckLicense() == false)
            {
                throw new ProtectException();
            }
            System.Windows.Forms.DialogResult pRes = System.Windows.Forms.DialogResult.None;
            // The form manager works on the current options object and on the read-only flag set
            // through SetReadOnly. It is disposed once the dialog closes.
            using (FormImportOptionsManager options = new FormImportOptionsManager(this.options, this.readOnly))
            {
                options.Load();
                options.SetReadOnly(this.readOnly);
                pRes = options.ShowDialog();
            }
            return pRes;
        }

        /// <summary>
        /// Affecte les options d'importation
        /// </summary>
        /// <param name="options"></param>
        public override void SetOptions(LinkOptions options)
        {
            // A null argument is ignored and the current options are kept. Any type other than
            // ImportOptions throws ArgumentOutOfRangeException.
            if (options != null)
            {
                ImportOptions res = options as ImportOptions;
                if (res == null)
                {
                    throw new ArgumentOutOfRangeException();
                }
                this.options = res;
                // When the default-unit parameter is set, the global unit overrides the unit
                // stored in the options.
                if (Param.UniteDefaut)
                {
                    this.options.Unit = Param.Unite;
                }
            }
        }

        /// <summary>
        /// Renvoi des options d'importation
        /// </summary>
        public override LinkOptions GetOptions()
        {
            return this.options;
        }

        /// <summary>
        /// Serialise les options d'importation
        /// </summary>
        public override string SerializeOptions()
        {
            return LinkDllLoader.Serialize(this.options);
        }

        /// <summary>
        /// Deserialise les options d'importation
        /// </summary>
        public override void DeserializeOptions(string xml)
        {
            // The as-cast yields null both for a null result and for an object of another type. In
            // either case fresh defaults are used.
            this.options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
            if (this.options == null)
            {
                this.options = new ImportOptions();
            }
            else
            {
                // These values are forced after every successful deserialization, so whatever the
                // XML held for them is discarded. LastERPOrderId and the other fields keep their
                // stored values.
                this.options.PartLeft = string.Empty;
                this.options.PartRight = string.Empty;
                this.options.TransformBogieCenterlineAsMark = true;
                this.options.WebSlotOrientation = SlotOrientation.Vertical;
                this.options.TopFlangeSlotOrientation = SlotOrientation.Horizontal;
                this.options.ShiftSlots = true;
            }
            // Applies to both the fresh and the deserialized options.
            if (Param.UniteDefaut)
            {
                this.options.Unit = Param.Unite;
            }
        }

        /// <summary>
        /// Vérifie la license
        /// </summary>
        /// <returns></returns>
        public override bool CheckLicense()
        {
            // Returns false whenever the feature was not loaded because the manager was not
            // initialized at construction.
            return this.softProtect != null && this.softProtect.IsValid;
        }

        /// <summary>
        /// Applique les options en lecture seule
        /// </summary>
        /// <param name="value"></param>
        public void SetReadOnly(bool value)
        {
            // The flag is only read when the options dialog is shown.
            this.readOnly = value;
        }

        /// <summary>
        /// Indique que les importations ne sont pas facilement restituable
        /// </summary>
        public bool Restitution
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Accesseur du résultat d'importation en mode offline
        /// </summary>
        /// <returns></returns>
        public ILinkImportResult GetResult()
        {
            return this.importResult;
        }

        #endregion

        #region Class

        /// <summary>
        /// class objet résultat du worker dowork
        /// <seealso cref="ElnoRa.Link.LinkImportResult"/>
        /// </summary>
        class ImportResult : LinkImportResult
        {
        }

        #endregion

        #endregion
    }
}
