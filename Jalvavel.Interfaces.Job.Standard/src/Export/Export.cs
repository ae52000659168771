using Core = ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Xls;
using NormeLin;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nestdet;
using Jalvavel.Forms;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
using Jalvavel.Processes.Plm.Report;
using SmartXLS;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Job.Standard.Export
{
    /// <summary>
    /// Export of a fabrication job's nesting results, one block per stock bar followed by its
    /// nested parts, saved as XLSX or CSV depending on the options.
    /// </summary>
    [LinkObjectInfo(LinkObjectCode.Export)]
    public class Export : IFabricationJobExport
    {
        #region datamembers

        /// <summary>
        /// Null when the licence manager was not initialized at construction, which makes
        /// CheckLicense fail for the life of this instance.
        /// </summary>
        private FeatureInfo _featureInfo;
        private string _exportFolderPath;
        private bool _readOnly = false;

        private ExportOptions _options;
        private UnitConverter _uc;

        #endregion

        #region properties

        /// <summary>
        /// Obtient une indication sur l'utilisation d'une boite de dialogues pour afficher les aptions.
        /// </summary>
        /// <remarks>True si un paramétrage est possible, False sinon</remarks>
        public bool HasOptions
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Obtient le nom de l'interface.
        /// </summary>
        public string Name
        {
            get { return ResourceStringTable.GetString(36480); }
        }

        #endregion

        #region ctor
        /// <summary>
        /// Contructeur.
        /// </summary>
        public Export()
        {
            if (Manager.Initialized)
            {
                _featureInfo = Manager.CompleteFeatureInfoList[Features.StandardERPInterface];
            }

            _options = new ExportOptions();
        }
        #endregion

        #region private methods

        /// <summary>
        /// Builds the converter once, on first use, so it takes the unit held in the options at
        /// that moment; a unit changed later through SetOptions or DeserializeOptions is not
        /// applied to an existing converter.
        /// </summary>
        private void InitUnitConvert()
        {
            if (_uc == null)
            {
                _uc = new UnitConverter();

                _uc.SP_Nb_Decimale = 2;
                _uc.SP_separation_decimale = Core.Base.Enums.DecimalSeparator.Dot;
                _uc.SP_Type = Core.Base.Enums.MeasurementType.Distance;
                _uc.SP_Unite = _options.Unit;
            }
        }

        /// <summary>
        /// Whole values are written with no decimals and others with two, e.g. 6000.0 gives "6000"
        /// and 1234.567 gives "1234.57" before unit conversion rules apply.
        /// </summary>
        private string Convert(double value)
        {
            InitUnitConvert();

            // A whole number leaves no remainder modulo 1; NaN or infinity fails this test and
            // keeps two decimals.
            if (value % (double)1 == 0)
            {
                _uc.SP_Nb_Decimale = 0;
            }

            // The converter is shared state, so the decimal count must be put back to 2 after each
            // call or the next fractional value would lose its decimals.
            string convertedValue = _uc.SetVal(value);

            // on resette à 2 derciamles pour pas planter dans le reste du programme
            _uc.SP_Nb_Decimale = 2;

            return convertedValue;
        }

        #endregion

        #region public methods

        /// <summary>
        /// Affiche la boite de dialogues pour permettre de paramétrer l'exportation.
        /// </summary>
        /// <returns>Résultat de la boite de dialogues</returns>
        public DialogResult ShowDialogOptions()
        {
            // Opening the options is refused without a valid licence, the same as running the
            // export.
            if (!CheckLicense())
            {
                throw new ProtectException((string)null);
            }

            DialogResult result = DialogResult.None;

            // The manager is disposed after the dialog closes; the options object is passed by
            // reference, so edits made in the dialog land in _options.
            using (FormExportOptionsManager manager = new FormExportOptionsManager(_options, _readOnly))
            {
                manager.Load();
                result = manager.ShowDialog();
            }

            return result;
        }

        /// <summary>
        /// Défini les options.
        /// </summary>
        /// <param name="options"></param>
        public void SetOptions(LinkOptions options)
        {
            // A null argument keeps the current options unchanged.
            if (options != null)
            {
                ExportOptions ExportOptions = options as ExportOptions;
                
                // Only ExportOptions are accepted; any other LinkOptions subtype is rejected
                // rather than ignored.
                if (ExportOptions == null)
                {
                    throw new ArgumentOutOfRangeException();
                }
                else
                {
                    _options = ExportOptions;

                    // When the global default unit is enforced it overrides the unit stored with
                    // these options.
                    if (Param.UniteDefaut)
                    {
                        _options.Unit = Param.Unite;
                    }
                }
            }
        }

        /// <summary>
        /// Obtient les options.
        /// </summary>
        /// <returns>Les options</returns>
        public LinkOptions GetOptions()
        {
            return _options;
        }

        /// <summary>
        /// Sérialise les options.
        /// </summary>
        /// <returns>Les options sérialisées</returns>
        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(_options);
        }

        /// <summary>
        /// Désérialise les options.
        /// </summary>
        /// <param name="xml">Les options à désérialiser</param>
        public void DeserializeOptions(string xml)
        {
            // A failed or empty deserialization falls back to fresh default options so _options is
            // never left null.
            _options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;

            if (_options == null)
            {
                _options = new ExportOptions();
            }

            if (Param.UniteDefaut)
            {
                _options.Unit = Param.Unite;
            }
        }

        /// <summary>
        /// Vérification de la licence.
        /// </summary>
        /// <returns>True si la licence est valide, false sinon</returns>
        public bool CheckLicense()
        {
            // on vérifie si un code est disponible
            return _featureInfo != null && _featureInfo.IsValid;
        }

        /// <summary>
        /// Exécution de l'exportation.
        /// </summary>
        /// <param name="linkData">Données</param>
        /// <param name="exportThreading">ExportThreadingManager</param>
        /// <param name="exportFolderPath">Répertoire d'exportation</param>
        /// <param name="parameters">Parameters</param>
        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            // The licence is checked before any data is read so nothing is queried or written
            // without it.
            if (!CheckLicense())
            {
                throw new ProtectException((string)null);
            }

            _exportFolderPath = exportFolderPath;
            
            // The direct cast throws if the caller passes a different parameter type.
            FabricationJobExportParameters expParameters = (FabricationJobExportParameters)parameters;
            SP_DataTable dtInfos = Fabjob_Factory.GetForStandardMefExport(expParameters.MefId, expParameters.NestingIdList);

            // With no rows there is no job name to build a file name from, so the export stops
            // after logging and writes no file.
            if (dtInfos == null || dtInfos.Rows.Count == 0)
            {
                if (exportThreading != null)
                {
                    // on ajoute une ligne de commentaire dans le log
                    exportThreading.AddLogMessage(Traduction.TradWord(ResourceStringTable.GetString(36119)));
                }

                return;
            }

            // The job name is read from the first row only; every row is expected to belong to the
            // same job.
            string fabricationJobName = dtInfos.Rows[0][ResourceStringTable.GetString(35568)].ToTrim();

            SpWorkBook workBook = new SpWorkBook();
            int rowNumber = 0;
            string barNumberTemp = null;
            int columnOffset = 0;
            int j = 0;

            // Rows flagged by a positive value in that column are gathered first so their detail
            // records can be fetched in one query instead of one per row.
            HashSet<int> ned_ids = new HashSet<int>();
            
            if (dtInfos != null && dtInfos.Rows != null)
            {
                for (int j2 = 0; j2 < dtInfos.Rows.Count; j2++)
                {
                    if (!dtInfos.Rows[j2][ResourceStringTable.GetString(35360)].IsNullOrDbNull() && dtInfos.Rows[j2][ResourceStringTable.GetString(35360)].ToInt32() > 0)
                    {
                        ned_ids.Add(dtInfos.Rows[j2][ResourceStringTable.GetString(35338)].ToInt32());
                    }
                }
            }

            Nestdet_Table nestDet_Table = null;

            // Skips the query entirely when no row needs detail data, leaving the table null; it
            // is only dereferenced for ids that were added to the set.
            if (ned_ids.Count > 0)
            {
                nestDet_Table = Nestdet_Factory.GetByNedIdList(ned_ids);
            }

            for (int i = 0; i < dtInfos.Rows.Count; i++)
            {
                Nestdet_Row nestDetRow = null;

                if (!dtInfos.Rows[i][ResourceStringTable.GetString(35360)].IsNullOrDbNull() && dtInfos.Rows[i][ResourceStringTable.GetString(35360)].ToInt32() > 0)
                {
                    if (ned_ids.Contains(dtInfos.Rows[i][ResourceStringTable.GetString(35338)].ToInt32()))
                    {
                        // The row is matched on a different column than the one used to fill the
                        // set, so a row may still get no detail record and keep its own values.
                        nestDetRow = nestDet_Table.FirstOrDefault(n => n.NED_ID.ToInt32(0) == dtInfos.Rows[i][ResourceStringTable.GetString(36497)].ToInt32(0));
                    }
                }

                string barNumber = dtInfos.Rows[i][ResourceStringTable.GetString(35333)].ToTrim();
                string nestingNumber = dtInfos.Rows[i][ResourceStringTable.GetString(35822)].ToTrim();
                string fullBarNumber = string.Format(ResourceStringTable.GetString(35814), barNumber, nestingNumber);

                // Rows are expected to arrive grouped by bar and nesting number; a bar that
                // reappears after another bar starts a new block instead of joining the first.
                if (barNumberTemp != fullBarNumber)
                {
                    columnOffset = 0;

                    // In combined mode each new bar moves one row down from the previous bar;
                    // below mode has already advanced the row after every part.
                    if (barNumberTemp != null)
                    {
                        if (_options.ExportMode == CompositionExportMode.Combined)
                        {
                            rowNumber++;
                        }
                    }

                    // on inscrit le projet
                    workBook.writeText(rowNumber, _options.FabricationJobColumnIndex, fabricationJobName);

                    // on inscrit le n° de métré
                    workBook.writeText(rowNumber, _options.NestingNumberColumnIndex, nestingNumber);

                    // on inscrit le n° de la barre
                    workBook.writeText(rowNumber, _options.BarNumberColumnIndex, fullBarNumber);

                    // on inscrit le nom du profil ERP
                    workBook.writeText(rowNumber, _options.ProfileNameColumnIndex, dtInfos.Rows[i][ResourceStringTable.GetString(35617)].ToTrim());

                    // on inscrit le nom du matériau
                    workBook.writeText(rowNumber, _options.MaterialNameColumnIndex, dtInfos.Rows[i][ResourceStringTable.GetString(35777)].ToTrim());

                    // on inscrit la longueur de la barre
                    workBook.writeText(rowNumber, _options.BarLengthColumnIndex, Convert(dtInfos.Rows[i][ResourceStringTable.GetString(35023)].ToDouble(0d)));

                    // on inscrit la quantité du stock
                    workBook.writeText(rowNumber, _options.BarQuantityColumnIndex, dtInfos.Rows[i][ResourceStringTable.GetString(35742)].ToTrim());

                    // on inscrit le résidu
                    workBook.writeText(rowNumber, _options.RemnantColumnIndex, Convert(dtInfos.Rows[i][ResourceStringTable.GetString(35665)].ToDouble(0d)));

                    // on inscrit la largeur de la barre  
                    workBook.writeText(rowNumber, _options.BarWidthColumnIndex, Convert(dtInfos.Rows[i][ResourceStringTable.GetString(35685)].ToDouble(0d)));

                    // on inscrit le nom du profil
                    workBook.writeText(rowNumber, _options.StockTypeColumnIndex, dtInfos.Rows[i][ResourceStringTable.GetString(35798)].ToTrim());

                    // on inscrit la coupe sur mesure
                    workBook.writeText(rowNumber, _options.CutToLengthColumnIndex, dtInfos.Rows[i][ResourceStringTable.GetString(35625)].ToTrim());

                    // on inscrit la location ERP
                    workBook.writeText(rowNumber, _options.LocationColumnIndex, dtInfos.Rows[i][ResourceStringTable.GetString(35046)].ToTrim());

                    // on inscrit la referecne du stock
                    workBook.writeText(rowNumber, _options.StorageColumnIndex, dtInfos.Rows[i][ResourceStringTable.GetString(35759)].ToTrim());

                    // on inscrit de nom de la pièce
                    workBook.writeText(rowNumber, _options.CastingColumnIndex, dtInfos.Rows[i][ResourceStringTable.GetString(34999)].ToTrim());

                    // on inscrit le commentaire 1 du stock
                    workBook.writeText(rowNumber, _options.StockComment1ColumnIndex, dtInfos.Rows[i][ResourceStringTable.GetString(35727)].ToTrim());

                    // on inscrit le commentaire 2 du stock
                    workBook.writeText(rowNumber, _options.StockComment2ColumnIndex, dtInfos.Rows[i][ResourceStringTable.GetString(35642)].ToTrim());

                    // on inscrit le nom du projet du stock
                    workBook.writeText(rowNumber, _options.StockProjectNameColumnIndex, dtInfos.Rows[i][ResourceStringTable.GetString(35716)].ToTrim());

                    // on inscrit la commande
                    workBook.writeText(rowNumber, _options.OrderIndex, dtInfos.Rows[i][ResourceStringTable.GetString(34857)].ToTrim());

                    // on inscrit le matricule du fournisseur
                    workBook.writeText(rowNumber, _options.SupplierIndex, dtInfos.Rows[i][ResourceStringTable.GetString(35007)].ToTrim());

                    // on inscrit le certificat ERP
                    workBook.writeText(rowNumber, _options.CertificateIndex, dtInfos.Rows[i][ResourceStringTable.GetString(35070)].ToTrim());

                    //on inscrit le N° de lancement
                    workBook.writeText(rowNumber, _options.ExternalReferenceIndex, dtInfos.Rows[i][ResourceStringTable.GetString(35806)].ToTrim());

                    // Remembered so the following parts of the same bar skip the bar header
                    // columns.
                    barNumberTemp = fullBarNumber;

                    // Below mode puts the bar header on its own row with parts underneath;
                    // combined mode keeps the parts on the header row and restarts the part
                    // counter.
                    if (_options.ExportMode == CompositionExportMode.Below)
                    {
                        rowNumber++;
                    }
                    else
                    {
                        j = 0;
                    }
                }

                // on inscrit le nom de projet
                string projectName = dtInfos.Rows[i][ResourceStringTable.GetString(34823)].ToTrim();

                // Detail record values take precedence over the row's own project, drawing,
                // assembly, part and contract names.
                if (nestDetRow != null)
                {
                    projectName = nestDetRow.COM_NAM.ToTrim();
                }

                workBook.writeText(rowNumber, _options.GetNewIndex(_options.ProjectNameColumnIndex, columnOffset), projectName);

                // on inscrit le n° dessin
                string drawingName = dtInfos.Rows[i][ResourceStringTable.GetString(35312)].ToTrim();
                if (nestDetRow != null)
                {
                    drawingName = nestDetRow.DWG_NAM.ToTrim();
                }
                workBook.writeText(rowNumber, _options.GetNewIndex(_options.DrawingNameColumnIndex, columnOffset), drawingName);

                // on inscrit le n° ensemble
                string assemblyName = dtInfos.Rows[i][ResourceStringTable.GetString(35294)].ToTrim();
                if (nestDetRow != null)
                {
                    assemblyName = nestDetRow.ASS_NAM.ToTrim();
                }
                workBook.writeText(rowNumber, _options.GetNewIndex(_options.AssemblyNameColumnIndex, columnOffset), assemblyName);

                // on inscrit le n° piece
                string partName = dtInfos.Rows[i][ResourceStringTable.GetString(35260)].ToTrim();
                if (nestDetRow != null)
                {
                    partName = nestDetRow.PCE_NAM.ToTrim();
                }
                workBook.writeText(rowNumber, _options.GetNewIndex(_options.PartNameColumnIndex, columnOffset), partName);

                // on inscrit la longueur de la pièce
                workBook.writeText(rowNumber, _options.GetNewIndex(_options.PartLengthColumnIndex, columnOffset), Convert(dtInfos.Rows[i][ResourceStringTable.GetString(35203)].ToDouble(0d)));

                // on inscrit la quantité nesté
                workBook.writeText(rowNumber, _options.GetNewIndex(_options.NestedQuantityColumnIndex, columnOffset), dtInfos.Rows[i][ResourceStringTable.GetString(35242)].ToString());

                // on inscrit le commentaire 1 de la pièce
                workBook.writeText(rowNumber, _options.GetNewIndex(_options.Comment1ColumnIndex, columnOffset), dtInfos.Rows[i][ResourceStringTable.GetString(35219)].ToTrim());

                // on inscrit le commentaire 2 de la pièce
                workBook.writeText(rowNumber, _options.GetNewIndex(_options.Comment2ColumnIndex, columnOffset), dtInfos.Rows[i][ResourceStringTable.GetString(35160)].ToTrim());

                // on inscrit le Contrat
                string contract = dtInfos.Rows[i][ResourceStringTable.GetString(35195)].ToTrim();
                if (nestDetRow != null)
                {
                    contract = nestDetRow.CNT_NAM.ToTrim();
                }
                workBook.writeText(rowNumber, _options.GetNewIndex(_options.ContractColumnIndex, columnOffset), contract);

                // on inscrit le source piece
                workBook.writeText(rowNumber, _options.GetNewIndex(_options.SourcePartColumnIndex, columnOffset), dtInfos.Rows[i][ResourceStringTable.GetString(34498)].ToTrim());

                // on inscrit le projet source
                workBook.writeText(rowNumber, _options.GetNewIndex(_options.SourceProjectColumnIndex, columnOffset), dtInfos.Rows[i][ResourceStringTable.GetString(35095)].ToTrim());

                // on ajoute la matiere à la liste pour la barcode
                List<string> listData = new List<string>();
                // The order of these five values sets the content of the generated barcode, so it
                // must not change.
                listData.Add(dtInfos.Rows[i][ResourceStringTable.GetString(34547)].ToTrim());
                listData.Add(dtInfos.Rows[i][ResourceStringTable.GetString(35137)].ToTrim());
                listData.Add(dtInfos.Rows[i][ResourceStringTable.GetString(34469)].ToTrim());
                listData.Add(dtInfos.Rows[i][ResourceStringTable.GetString(34517)].ToTrim());
                listData.Add(dtInfos.Rows[i][ResourceStringTable.GetString(35087)].ToTrim());

                string barCode = GenerateReportBarcode.GetKeyBarCode(Core.Base.Enums.BarcodeType.Code128, ResourceStringTable.GetString(35117), listData, true);

                // on inscrit le barCode de référence
                workBook.writeText(rowNumber, _options.GetNewIndex(_options.PartBarCodeColumnIndex, columnOffset), barCode);

                // on incrémente l'offset
                if (_options.ExportMode == CompositionExportMode.Combined)
                {
                    // Each part of a bar is written one part-column group further right, e.g. with
                    // 12 part columns the third part starts at offset 24.
                    columnOffset = _options.GetPartIndexCount() * ++j;
                }
                else
                {
                    rowNumber++;
                }

                if (exportThreading != null)
                {
                    // on signal que l'on est avancé d'un cran.
                    exportThreading.ReportProgress((i + 1) * 100 / dtInfos.Rows.Count);
                }
            }

            // build file name
            string fileName = string.Format(ResourceStringTable.GetString(34450), fabricationJobName, DateTime.Now.ToString(ResourceStringTable.GetString(34419)));

            // build path
            string filePath = Path.Combine(exportFolderPath, fileName);
    
            // Any other format builds the workbook but saves nothing.
            switch (_options.Format)
            {
                case Core.Base.InterfaceFileFormat.Excel:
                    filePath = Path.ChangeExtension(filePath, ResourceStringTable.GetString(34400));

                    // on sauvegarde
                    workBook.writeXLSX(filePath);
                    break;
                case Core.Base.InterfaceFileFormat.CSV:
                    filePath = Path.ChangeExtension(filePath, ResourceStringTable.GetString(34385));
                    // Char.Parse throws unless the separator option is exactly one character.
                    workBook.WriteCSV(filePath, Char.Parse(_options.CSVSeparator), _options.Encoding);
                    break;
                default:
                    break;
            }
        }

        public void SetReadOnly(bool value)
        {
            _readOnly = value;
        }

        #endregion
    }
}
