/*
 * Reads one or more spreadsheet or CSV files chosen by the user on a background worker, turns each
 * file's rows into a list of orders (MefEntity) with bars and parts, and hands that list to a
 * FabjobCreator to build fabrication jobs. The column layout, line-type keys, CSV separator and
 * backup folder all come from the ImportOptions held in imOptions, which SetOptions,
 * DeserializeOptions and the options dialog replace or edit. A feature licence looked up in the
 * constructor gates both the import and the options dialog. Row problems are written to the worker
 * log and skipped, while a file that fails as a whole is logged and the loop moves on to the next
 * file.
 */
namespace Jalvavel.Interfaces.Job.Standard.Import
{
    using Data = NormeLin;
    using ValvoNia.Base;
    using ValvoNia.Base.Attributes;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.Module;
    using ValvoNia.Base.Xls;
    using NormeLin.Base.Link;
    using Jalvavel.Forms;
    using Jalvavel.Forms.Data.Link;
    using Jalvavel.Forms.Data.Link.Exceptions;
    using VelviLor;
    using Jalvavel.Processes;
    using Jalvavel.Processes.Api.Link;
    using Jalvavel.Processes.Api.Model;
    using Jalvavel.Processes.Api.Model.Link;
    using Jalvavel.Processes.Base.Link;
    using Jalvavel.Processes.Base.Nesting;
    using Jalvavel.Processes.Plm.Nesting;
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Windows.Forms;
    using System.Collections.Generic;

    /// <summary>
    /// Import entry point that is configured through ImportOptions and licensed through the
    /// StandardERPInterface feature.
    /// </summary>
    [LinkObjectInfo(0)]
    public class Import : BackgroundImport, IFabricationJobImport, ILinkImport, ILinkDataImport, ILinkObject, SOLVEVANReadOnly
    {
        public override bool HasOptions
        {
            get { return true; }
        }

        public override string Name
        {
            get { return "Import IMSP"; }
        }

        public override bool SingleFile
        {
            get { return false; }
        }

        public override bool LookInSubFolders
        {
            get { return false; }
        }

        /// <summary>
        /// Licence record for the feature. It stays null when Manager was not initialized at
        /// construction, and then CheckLicense is false for the life of the object.
        /// </summary>
        FeatureInfo _fi;
        /// <summary>
        /// Passed to the options dialog and set only through SetReadOnly.
        /// </summary>
        private bool _isReadOnly;
        /// <summary>
        /// Starts as a default ImportOptions, so GetFileFilter and the import always have options
        /// even before SetOptions or DeserializeOptions runs.
        /// </summary>
        private ImportOptions imOptions;
        public Import()
        {
            if (Manager.Initialized)
            {
                _fi = Manager.CompleteFeatureInfoList[Features.StandardERPInterface];
                              
            }

            imOptions = new ImportOptions();
        }
        /// <summary>
        /// Rethrows the exception carried by the save-error event args, so a failed save surfaces
        /// as an exception to the code that raised the event.
        /// </summary>
        private void Dp_DataSaveError(object sender, Data.NormeLinBaseSaveErrorEventArgs e)
        {
            throw e.Exception;
        }

        /// <summary>
        /// Picks the file dialog filter from the configured format. CSV and Excel2016 map to their
        /// own extensions, and any other format, or null options, falls back to .xls.
        /// </summary>
        public override string GetFileFilter()
        {
            if (imOptions != null)
            {
                switch (imOptions.Format)
                {
                    case InterfaceFileFormat.CSV:
                        return "(*.csv)|*.csv";
                    case InterfaceFileFormat.Excel2016:
                        return "(*.xlsx)|*.xlsx";
                    default:
                        return "(*.xls)|*.xls";
                }
            }

            return "(*.xls)|*.xls";
        }

        /// <summary>
        /// Worker body. Files in base.filePath are handled in order, each inside its own try, so a
        /// bad file is logged and does not stop later files. Cancellation is checked before each
        /// file, before each row, after the rows and inside the job creator's progress callback.
        /// </summary>
        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {            
            // Logging is switched on before the licence check.
            bgwImport.LogEnabled = true;
            if (!this.CheckLicense())
                throw new ProtectException();

            string name;
            SpWorkBook workbook;
            List<MefEntity> mefEntityList;
            string literal;

            // A return inside the loop still runs the finally block, so the current workbook is
            // disposed on cancellation too.
            for (var index = 0; index < base.filePath.Length; ++index)
            {
                if (bgwImport.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                name = Path.GetFileName(base.filePath[index]);
                workbook = new SpWorkBook();
                try
                {
                    try
                    {
                        // The reader is chosen by extension, compared in upper case, so "data.Csv"
                        // is read as CSV. Any other extension throws, and the catch below logs it
                        // and skips the file.
                        string str = Path.GetExtension(base.filePath[index]).ToUpper();
                        // Reads the file as .xls.
                        if (str == ".XLS")
                            workbook.read(base.filePath[index]);
                        else if (str == ".CSV")
                        {
                            ((SmartXLS.WorkBook)workbook).CSVSeparator = char.Parse(this.imOptions.CSVSeparator);
                            // char.Parse throws unless CSVSeparator is exactly one character, for
                            // example ";". A value such as ";;" or an empty string makes this file
                            // fail and be logged.
                            workbook.readCSV(base.filePath[index]);
                        }
                        else if (str == ".XLSX")
                            ((SmartXLS.WorkBook)workbook).readXLSX(base.filePath[index]);
                        else
                            throw new Exception("Aucun fichier excel valide trouvé");
                        // A workbook with no sheets produces no orders and no job, but the file
                        // can still be moved to the backup folder below.
                        if (((SmartXLS.WorkBook)workbook).NumSheets > 0)
                        {
                            mefEntityList = new List<MefEntity>();
                            // The current order and current bar carry across rows. That is how
                            // consecutive rows are grouped under one order and parts are attached
                            // to the bar read before them.
                            MefEntity mefEntity1 = (MefEntity)null;
                            BarEntity barEntity = (BarEntity)null;
                            // Read once per file and converted to an int only when the creator
                            // arguments are built.
                            var user_id = LinkExtensions.GetUserId(base.LinkRow);

                            // A blank composition key is replaced with "CO" on the shared options
                            // object itself, so the default also holds for later files and for
                            // anything that reads or serializes these options afterwards.
                            if (string.IsNullOrWhiteSpace(this.imOptions.CompositionLineKey))
                                this.imOptions.CompositionLineKey = "CO";
                            // Both StartRowIndex and LastRow are inclusive.
                            for (int startRowIndex = this.imOptions.StartRowIndex; startRowIndex <= workbook.LastRow; ++startRowIndex)
                            {
                                if (!bgwImport.CancellationPending)
                                {
                                    // The order name for this row. Rows with a blank name are
                                    // skipped entirely, unless the name column index is negative.
                                    literal = workbook.readText(startRowIndex, this.imOptions.MefNameColumnIndex, "");
                                    if (!string.IsNullOrWhiteSpace(literal) || this.imOptions.MefNameColumnIndex < 0)
                                    {
                                        var description = workbook.readText(startRowIndex, this.imOptions.DescriptionColumnIndex, "");
                                        description = description.TrimEnd();
                                        // The line type is read with CompositionLineKey as the
                                        // fallback argument to readText.
                                        var literal2 = workbook.readText(startRowIndex, this.imOptions.LineTypeColumnIndex, this.imOptions.CompositionLineKey);
                                        // A new order starts when there is none yet or the name
                                        // differs from the current order's name. Rows A, A, B give
                                        // two orders. When the name column is -1 and a description
                                        // column is set, a non-empty description that differs from
                                        // the current one also starts a new order. Grouping is by
                                        // consecutive rows only, so A, B, A gives three orders.
                                        if (mefEntity1 == null || (mefEntity1.Name != literal || (this.imOptions.MefNameColumnIndex == -1 && this.imOptions.DescriptionColumnIndex != -1 && !string.IsNullOrEmpty(description) && mefEntity1.Description != description)))
                                        {
                                            mefEntity1 = new MefEntity();
                                            // Resets the current bar so parts of the new order
                                            // never attach to a bar of the previous order.
                                            barEntity = (BarEntity)null;
                                            mefEntity1.Name = literal;
                                            // The description was trimmed above, so a description
                                            // made only of spaces leaves the order's Description
                                            // unset.
                                            if (((string)description).Length > 0)
                                                mefEntity1.Description = description;
                                            mefEntityList.Add(mefEntity1);
                                        }
                                        if (!string.IsNullOrWhiteSpace(literal2))
                                        {
                                            // BarLineKey is compared without the blank check
                                            // applied to CompositionLineKey.
                                            if (literal2 == this.imOptions.BarLineKey)
                                            {
                                                barEntity = new BarEntity();
                                                // Numeric cells are read as doubles with 0.0 as the
                                                // fallback argument and converted through
                                                // ToInt32(0).
                                                barEntity.BarNumber = workbook.readNumber(startRowIndex, this.imOptions.BarNumberColumnIndex, 0.0).ToInt32(0);
                                                barEntity.NestingNumber = workbook.readNumber(startRowIndex, this.imOptions.NestingNumberColumnIndex, 0.0).ToInt32(0);
                                                barEntity.Quantity = workbook.readNumber(startRowIndex, this.imOptions.BarQuantityColumnIndex, 0.0).ToInt32(0);
                                                // Bars with a quantity of zero or less are logged
                                                // and dropped. The parts that follow go straight
                                                // onto the order.
                                                if (barEntity.Quantity > 0)
                                                {
                                                    // The stock type is read as a number with 2.0 as the
                                                    // fallback argument and converted to the StockType
                                                    // enum.
                                                    barEntity.StockType = workbook.readNumber(startRowIndex, this.imOptions.BarTypeColumnIndex, 2.0).ToEnumType<StockType>();
                                                    barEntity.MaterialName = workbook.readText(startRowIndex, this.imOptions.MaterialNameColumnIndex, "");
                                                    barEntity.TreatmentName = workbook.readText(startRowIndex, this.imOptions.TreatmentNameColumnIndex, "");
                                                    barEntity.Width = workbook.readNumber(startRowIndex, this.imOptions.BarWidthColumnIndex, 0.0);
                                                    barEntity.Length = workbook.readNumber(startRowIndex, this.imOptions.BarLengthColumnIndex, 0.0);
                                                    barEntity.ProfileName = workbook.readText(startRowIndex, this.imOptions.ProfileNameColumnIndex, "");
                                                    barEntity.Workstation = workbook.readText(startRowIndex, this.imOptions.WorkstationColumnIndex, "");
                                                    mefEntity1.Bars.Add(barEntity);
                                                }
                                                else
                                                {
                                                    bgwImport.AddLogMessage((Exception)new ElementImportException(barEntity.BarNumber.ToString(), "Quantité à 1"));
                                                    // Clearing the bar sends the following parts onto
                                                    // the order rather than onto the previous, accepted
                                                    // bar.
                                                    barEntity = (BarEntity)null;
                                                }
                                            }
                                            else if (literal2 == this.imOptions.CompositionLineKey)
                                            {
                                                // A part line is kept only if it has a project name.
                                                // A row with a blank project name is dropped without
                                                // any log entry.
                                                ProjectEntity projectEntity = new ProjectEntity();
                                                projectEntity.ProjectName = workbook.readText(startRowIndex, this.imOptions.ProjectNameColumnIndex, "");
                                                if (!string.IsNullOrWhiteSpace(projectEntity.ProjectName))
                                                {
                                                    projectEntity.PartName = workbook.readText(startRowIndex, this.imOptions.PartNameColumnIndex, "");
                                                    // The part quantity is read with 1.0 as the fallback
                                                    // argument. A result of zero or less is logged and
                                                    // the part is dropped.
                                                    projectEntity.Quantity = workbook.readNumber(startRowIndex, this.imOptions.PartQuantityColumnIndex, 1.0).ToInt32(0);
                                                    if (projectEntity.Quantity <= 0)
                                                    {
                                                        bgwImport.AddLogMessage((Exception)new ElementImportException(projectEntity.PartName, "Quantité à 1"));
                                                    }
                                                    else
                                                    {
                                                        // The nested quantity is read with the part quantity
                                                        // as its fallback argument. A part with quantity 5
                                                        // and an empty nested-quantity cell is read with 5
                                                        // as the fallback. A result of zero or less is
                                                        // logged and the part is dropped.
                                                        projectEntity.NestedQuantity = workbook.readNumber(startRowIndex, this.imOptions.NestedQuantityColumnIndex, (double)projectEntity.Quantity).ToInt32(0);
                                                        if (projectEntity.NestedQuantity <= 0)
                                                        {
                                                            bgwImport.AddLogMessage((Exception)new ElementImportException(projectEntity.PartName, "Quantité à 1"));
                                                        }
                                                        else
                                                        {
                                                            projectEntity.DrawingName = workbook.readText(startRowIndex, this.imOptions.DrawingNameColumnIndex, "");
                                                            projectEntity.Comment1 = workbook.readText(startRowIndex, this.imOptions.Comment1ColumnIndex, "");
                                                            projectEntity.Comment2 = workbook.readText(startRowIndex, this.imOptions.Comment2ColumnIndex, "");

											                projectEntity.AssemblyName = workbook.readText(startRowIndex, this.imOptions.AssemblyNameColumnIndex, "");
											                projectEntity.Workstation = workbook.readText(startRowIndex, this.imOptions.WorkstationColumnIndex, "");

											                // A part attaches to the most recent accepted bar
											                // of the current order. It goes straight onto the
											                // order while no such bar has been read.
											                if (barEntity != null)
                                                                barEntity.Entities.Add(projectEntity);
                                                            else
                                                                mefEntity1.Entities.Add(projectEntity);
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                                bgwImport.AddLogMessage((Exception)new ElementImportException(literal2, "Type de ligne non reconnu"));
                                        }
                                    }
                                }
                                else
                                {
                                    e.Cancel = true;
                                    return;
                                }
                            }
                            // Orders built before the cancellation are discarded, and no job is
                            // created for this file.
                            if (bgwImport.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            using (FabjobCreator fabjobCreator = new FabjobCreator())
                            {
                                // Bars are always created. Plate and beam nesting are allowed only
                                // when the matching modules are present. The whole order list for
                                // the file is passed in one call.
                                FabjobCreatorArgs args = new FabjobCreatorArgs()
                                {
                                    CreateBars = true,
                                    CanCreatePlateNesting = ModuleManager.Manager.HaveModule(Features.PlateNesting),
                                    CanCreateBeamNesting = ModuleManager.Manager.HaveModule(Features.SectionNesting),
                                    MefList = mefEntityList,
                                    UserId = user_id.ToInt32(0),
                                    IncreaseProjectQty = this.imOptions.IncreaseProjectQty
                                };
                                // Forwards the creator's progress to the worker. On cancellation
                                // it stops the creator and flags the worker, but it does not leave
                                // the method. After Run returns, the file can still be moved to
                                // backup, and the check at the top of the next iteration ends the
                                // loop.
                                fabjobCreator.ProgressChanged += (obj, args2) =>
                                {
                                    bgwImport.ReportProgress(args2.Percent, (object)args2.StatusText);
                                    if (bgwImport.CancellationPending)
                                    {
                                        ((ApplicationProcess<FabjobCreatorArgs, FabjobCreatorResult>)fabjobCreator).CancelProcess();
                                        e.Cancel = true;
                                    }
                                };
                                // Run blocks until the creator finishes or is cancelled, and its
                                // result carries per-element exceptions rather than throwing them.
                                FabjobCreatorResult result = ((ApplicationProcess<FabjobCreatorArgs, FabjobCreatorResult>)fabjobCreator).Run(args);

                                if (result.Exceptions != null && result.Exceptions.Count > 0)
                                {
                                    // Writes an empty line to the log before the creator's
                                    // exceptions, setting them apart from the row messages above.
                                    bgwImport.AddLogMessage(string.Empty);
                                    foreach (Exception ex in result.Exceptions)
                                        bgwImport.AddLogMessage(ex);
                                }

                            }
                        }
                        // Reached only when reading and job creation did not throw. The file is
                        // moved into the backup folder under its own name. A move failure, such as
                        // a file of that name already being in the folder, goes to the application
                        // log and not to the import log.
                        if (!string.IsNullOrWhiteSpace(this.imOptions.BackupFolderPath) && System.IO.Directory.Exists(this.imOptions.BackupFolderPath))
                        {
                            try
                            {
                                File.Move(base.filePath[index], Path.Combine(this.imOptions.BackupFolderPath, name));
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog(ex, "", Name, false);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure for this file, including an invalid extension, a separator
                        // parse error or an exception from the job creator, is logged here, and
                        // the loop carries on with the next file.
                        bgwImport.AddLogMessage(ex);
                    }
                    // Progress is reported at 100 with the file name after each file, whether or
                    // not that file succeeded.
                    bgwImport.ReportProgress(100, (object)name);
                }
                finally
                {
                    if (workbook != null)
                        workbook.Dispose();
                }
            }                
        }

        /// <summary>
        /// Shows the options form for the current imOptions instance and the read-only flag, after
        /// the same licence check as the import. Load runs before ShowDialog so the form is
        /// populated when it opens.
        /// </summary>
        public override DialogResult ShowDialogOptions()
        {
            if (!this.CheckLicense())
                throw new ProtectException();
            DialogResult dialogResult = DialogResult.None;
            using (FormImportOptionsManager importOptionsManager = new FormImportOptionsManager(this.imOptions, this._isReadOnly))
            {
                ((ObjectManager<FormImportOptions>)importOptionsManager).Load();
                dialogResult = ((FormManager<FormImportOptions>)importOptionsManager).ShowDialog();
            }
            return dialogResult;
        }

        /// <summary>
        /// A null argument keeps the current options. An object of the wrong type throws
        /// ArgumentOutOfRangeException. The given instance is then kept as is, so later changes to
        /// it by the caller are seen by the import.
        /// </summary>
        public override void SetOptions(LinkOptions options)
        {
            if (options == null)
                return;
            if (!(options is ImportOptions importOptions))
                throw new ArgumentOutOfRangeException();
            this.imOptions = importOptions;
            // When Param.UniteDefaut is set, the default unit overrides the unit in the supplied
            // options.
            if (!Param.UniteDefaut)
                return;
            this.imOptions.Unit = Param.Unite;
        }

        /// <summary>
        /// Returns the live options object rather than a copy, so edits made through it change this
        /// importer's settings.
        /// </summary>
        public override LinkOptions GetOptions()
        {
            return (LinkOptions)this.imOptions;
        }

        public override string SerializeOptions()
        {
            return LinkDllLoader.Serialize((LinkOptions)this.imOptions);
        }

        /// <summary>
        /// The as cast yields null when the XML deserializes to something other than ImportOptions,
        /// and default options are used in that case. The same default-unit override as in
        /// SetOptions then applies.
        /// </summary>
        public override void DeserializeOptions(string xml)
        {
            this.imOptions = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
            if (this.imOptions == null)
                this.imOptions = new ImportOptions();
            if (!Param.UniteDefaut)
                return;
            this.imOptions.Unit = Param.Unite;
        }

        /// <summary>
        /// True only when a feature record was found at construction and reports itself valid.
        /// </summary>
        public override bool CheckLicense()
        {
            return this._fi != null && this._fi.IsValid;
        }

        public void SetReadOnly(bool value)
        {
            this._isReadOnly = value;
        }
    }
}
