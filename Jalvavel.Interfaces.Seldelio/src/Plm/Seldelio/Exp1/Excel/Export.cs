using SmartXLS;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Xls;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestItem;
using Jalvavel.Forms;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
using ElnoRa.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;


namespace Jalvavel.Interfaces.Plm.Seldelio.Exp1.Excel;

/// <summary>
/// Exportation excel
/// </summary>
[LinkObjectInfo(LinkType.Export)]
public class Export : IProjectExportInterface, ILinkExport, ILinkObject, IFabricationJobExport, SOLVEVANReadOnly
{
    /// <summary>
    /// Licence logicielle du module
    /// </summary>
    private FeatureInfo softProtect;

    /// <summary>
    /// Lecture seule
    /// </summary>
    private Boolean readOnly;

    /// <summary>
    /// Options d'export
    /// </summary>
    protected ExportOptions options;

    /// <summary>
    /// Indique s'il y a des options configurables
    /// </summary>
    public Boolean HasOptions => true;

    /// <summary>
    /// Nom de l'export
    /// </summary>
    public String Name => "Export barres avec longueurs optimisées";

    /// <summary>
    /// Constructeur par défaut
    /// </summary>
    public Export()
        :
        base()
    {
        // Without an initialized manager the feature stays null, so CheckLicense returns false and
        // every protected call throws.
        if (Manager.Initialized)
            this.softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];

        // Defaults are set here so GetOptions never returns null before options are set or loaded.
        this.options = new ExportOptions();
    }
        
    /// <summary>
    /// Convertit les mesures du caluclateur pour Excel
    /// </summary>
    /// <param name="measure">
    /// Mesure
    /// </param>
    private String GetMeasureString(Double measure)
    {
        // Whole numbers keep their plain form; only fractional values go through the two-decimal
        // conversion with a comma separator.
        String result = measure.ToString();

        // For example 12 gives "12" while 12.345 goes through DoubleToString with 2 decimals and
        // ","; negative fractions also have a non-zero remainder.
        if (measure % 1 != 0)
            result = ConversionFunctions.DoubleToString(measure, 2, ",");

        return result;
    }

    /// <summary>
    /// Affiche la fenêtre d'options
    /// </summary>
    public DialogResult ShowDialogOptions()
    {
        // The options dialog is licence-protected just like the export itself.
        if (!this.CheckLicense())
            throw new ProtectException();

        var result = DialogResult.None;
        var fom = new FormExportOptionsManager(this.options, this.readOnly);

        try
        {
            fom.Load();
            result = fom.ShowDialog();
        }
        finally
        {
            // The dialog is disposed even when Load or ShowDialog throws.
            fom?.Dispose();
        }

        return result;
    }

    /// <summary>
    /// Attribue de nouvelles options à l'objet
    /// </summary>
    /// <param name="options">
    /// Options
    /// </param>
    public void SetOptions(LinkOptions options)
    {
        // A null argument keeps the current options unchanged.
        if (options != null)
        {
            // Only this module's own option type is accepted; any other LinkOptions subtype is
            // rejected.
            if (!(options is ExportOptions exportOptions))
                throw new ArgumentOutOfRangeException();

            this.options = exportOptions;

            // When the default unit setting is on, the global unit overrides the one stored with
            // the options.
            if (Param.UniteDefaut)
                this.options.Unit = Param.Unite;
        }
    }

    /// <summary>
    /// Retourne les options de l'objet
    /// </summary>
    public LinkOptions GetOptions() => this.options;

    /// <summary>
    /// Sérialise les options au format string xml
    /// </summary>
    public String SerializeOptions() => LinkDllLoader.Serialize(this.options);

    /// <summary>
    /// Désérialise les options du format string xml vers l'objet
    /// </summary>
    /// <param name="xml">
    /// Options au format string xml
    /// </param>
    public void DeserializeOptions(String xml)
    {
        // A failed or mismatched deserialization yields null, which is replaced by defaults just
        // below.
        this.options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;

        if (this.options == null)
            this.options = new ExportOptions();

        // Same unit override as in SetOptions, so loaded options follow the global unit when the
        // default is in force.
        if (Param.UniteDefaut)
            this.options.Unit = Param.Unite;
    }

    /// <summary>
    /// Indique si la licence logicielle du module est valide ou non
    /// </summary>
    public Boolean CheckLicense()
        =>
        this.softProtect != null && this.softProtect.IsValid;

    /// <summary>
    /// Exécute l'export
    /// </summary>
    public void Run(ILinkData linkData, IExportThreadingManager exportThreading, String exportFolderPath, ILinkExportParameters parameters)
    {
        // Checked before any data is read, so nothing is exported without a valid licence.
        if (!this.CheckLicense())
            throw new ProtectException();

        // Recherche des abouts de chantier
        var nestingList = new List<Int32>();
        // -1 means no machine is known; it is later taken from the first bar row of a workshop
        // order.
        Int32 machineId = -1;
        String projectReference = string.Empty;

        // A fabrication job supplies its machine and all its nestings, excluding provisional ones;
        // otherwise the explicitly selected nesting ids are used.
        if (parameters is FabricationJobExportParameters)
        {
            // Récupération des options du job
            var jobParams = (FabricationJobExportParameters)parameters;
            machineId = jobParams.MefId;

            foreach (var nesting in Nesting_Factory.GetByMefIdSansProvisoire(jobParams.MefId))
                nestingList.Add(nesting.NES_ID.ToInt32(0));
        }
        else if (parameters.NestingIdList?.Count > 0)
            nestingList.AddRange(parameters.NestingIdList);

        // With no nesting to export, no workbook is created and no file is written.
        if (nestingList.Count > 0)
        {
            using var myBook = new WorkBook();
            var iRow = 1;
            var maxBarCount = 0;

            // Récupération du séparateur de chemin de machine
            var machinePaths = new BarMachinePaths(machineId, this.options.MachineSeparator);

            // Récupération des données de temps de coupe
            var barTimes = new BarTimes(machineId);

            // Récupération des postes pour chaque barre et them
            var items = NestItem_Factory.GetBarItemsForNesting(CurrentCompany.ID, machineId);

            foreach (var nestingId in nestingList)
            {
                // Récupération des barres du bon d'atelier
                var nestBars = NestBar_Factory.GetBars(nestingId);
                // The items table is shared by all nestings, so a null result aborts the whole
                // export.
                if (nestBars == null || items == null)
                    throw new ArgumentNullException();

                if (nestBars.Rows.Count > 0)
                {
                    // The relation links each bar ID to its item rows, so GetChildRows can return
                    // the parts of a bar.
                    var ds = new DataSet();

                    ds.Tables.Add(nestBars);
                    ds.Tables.Add(items);
                    ds.Relations.Add("rel1", nestBars.Columns["ID"], items.Columns["ID"], false);

                    // Only set from the first non-empty order when no job machine was given; later
                    // orders do not change it.
                    if (machineId == -1)
                        machineId = nestBars.Rows[0]["MAC_ID"].ToInt32(0);

                    // The file name comes from the last non-empty order's project code; if it
                    // stays empty, no file is saved.
                    projectReference = Convert.ToString(nestBars.Rows[0]["PRJ_CODE"]).Trim();

                    foreach (DataRow nestBaseRow in nestBars.Rows)
                    {
                        // Each bar fills one row starting at column 0; the header row is row 0, so
                        // data starts at row 1.
                        var colIndex = 0;

                        // Calcul du temps de barre du chemin de machine
                        var nestBarId = nestBaseRow["ID"].ToInt32(0);
                        // Selects this bar's times before the time properties below are read.
                        barTimes.Select(nestBarId);
                        var machinePath = machinePaths.GetMachinePath(nestBarId) ;

                        // Ecriture de l'id barre
                        myBook.setText(iRow, colIndex++, nestBaseRow["ID"].ToInt32(0).ToString());

                        // Ecriture chemin de machine
                        myBook.setText(iRow, colIndex++, machinePath);

                        // Ecriture du temps de coupe
                        myBook.setText(iRow, colIndex++, this.GetMeasureString(barTimes.ScribingTime));

                        // Remplissage de la colonne vide qui était le temps de coupe
                        myBook.setText(iRow, colIndex++, String.Empty);

                        // Ecriture du temps de perçage
                        myBook.setText(iRow, colIndex++, this.GetMeasureString(barTimes.DrillingTime));

                        // Ecriture du temps de oxycoupage
                        myBook.setText(iRow, colIndex++, this.GetMeasureString(barTimes.CuttingTime));

                        // Ecriture du nom du nesting
                        var nestingReference = $"{nestBaseRow["NES_ORDER"].ToString().Trim()}({nestBaseRow["NES_INDICE"].ToInt32(0)})";
                        myBook.setText(iRow, colIndex++, nestingReference);

                        // Ecriture de l'id bon d'atelier
                        myBook.setText(iRow, colIndex++, nestingId.ToString());

                        // Ecriture de la longueur utile
                        myBook.setText(iRow, colIndex++, this.GetMeasureString(nestBaseRow["NBA_BAR_LENGTH"].ToDouble(0) - (nestBaseRow["CPL_LEN"].ToDouble(0) + nestBaseRow["CPR_LEN"].ToDouble(0))));

                        // Récupération de l'id barre
                        var barId = Convert.ToString(nestBaseRow["NB_ID"]).Trim();

                        // Ecriture de l'id barre
                        myBook.setText(iRow, colIndex++, barId);

                        // Re-Ecriture du temps de coupe
                        myBook.setText(iRow, colIndex++, this.GetMeasureString(barTimes.CopingTime));

                        // Remembers where the three reserved cells start; they are filled after
                        // the part loop, once their values are known.
                        var iSeqStart = colIndex;

                        // Réservation des colonnes de temps, de poste et de page
                        myBook.setText(iRow, colIndex++, String.Empty);
                        // The second reserved cell later receives the pointing post.
                        myBook.setText(iRow, colIndex++, String.Empty);
                        // The third reserved cell later receives the most frequent page.
                        myBook.setText(iRow, colIndex++, String.Empty);

                        // Ecriture de la longueur de l'item
                        myBook.setText(iRow, colIndex++, this.GetMeasureString(nestBaseRow["NI_LEN"].ToDouble(0)));

                        var chtName = String.Empty;
                        
                        if (!nestBaseRow["CHT_CODE"].IsNullOrDbNull())
                            if (!nestBaseRow["CHT_NAME"].IsNullOrDbNull())
                                chtName = $"{nestBaseRow["CHT_CODE"].ToString().Trim()}-{nestBaseRow["CHT_NAME"].ToString().Trim()}";

                        // Écriture de la désignation de chantier
                        if (this.options.Format == InterfaceFileFormat.xlsx)
                        {
                            // Si le fichier est un excel, on met le format de cellule en texte    //++306
                            var exportStyle = myBook.getRangeStyle(iRow, colIndex, iRow, colIndex);
                            // The text format stops Excel from turning the site designation into a
                            // number or date.
                            exportStyle.CustomFormat = "@";    // 0.00E+000 : exemple de format numérique pour que la cellule ait le type numérique
                            myBook.setRangeStyle(exportStyle, iRow, colIndex, iRow, colIndex);
                        }
                        myBook.setText(iRow, colIndex++, chtName);

                        // Récupération des temps de barre et de piquetage
                        var barItemTime = String.Empty;

                        // Ecriture du temps accordé des barres
                        var measuredPositionTimes = new List<DateTime>();
                        var determinedChtGroup = false;
                        var childRows = nestBaseRow.GetChildRows("rel1");

                        // Tracks the largest part count over all rows so the header gets one part
                        // block per slot.
                        if (childRows.Length > maxBarCount)
                            maxBarCount = childRows.Length;

                        var itemsCounts = new Dictionary<String, Int32>();

                        foreach (var nestItemRow in childRows)
                        {
                            // Ecriture de la désignation de l'item
                            myBook.setText(iRow, colIndex++, nestItemRow["NI_DESIGNATION"].ToString().Trim());

                            // Ecriture de l'id item
                            myBook.setText(iRow, colIndex++, nestItemRow["ITE_ID"].ToInt32(0).ToString());

                            // Ecriture de la page
                            var page = nestItemRow["NI_PAGE"].ToString().Trim().ToUpper();
                            myBook.setText(iRow, colIndex++, page);

                            // Ecriture de la longueur utile de l'item
                            myBook.setText(iRow, colIndex++, this.GetMeasureString(nestItemRow["NI_UTIL_LEN"].ToDouble(0)));

                            // Ecriture de la matière de la barre
                            myBook.setText(iRow, colIndex++, nestItemRow["NI_QUALITY"].ToString().Trim());

                            // Counts parts per page to find the page used most often on this bar.
                            if (itemsCounts.ContainsKey(page))
                                itemsCounts[page] += 1;
                            else
                                itemsCounts.Add(page, 1);
                            
                            // Incrémenation de la valeur de temps accordé
                            var range = Convert.ToString(nestItemRow["NI_RANGE"]);

                            // Empty ranges are skipped and unparsable ones are silently ignored,
                            // so one bad value does not stop the export.
                            if (!String.IsNullOrEmpty(range))
                                try
                                {
                                    measuredPositionTimes.Add(DateTime.Parse(range, Variables.Culture));
                                }
                                catch
                                {
                                }

                            // Vérification que le poste des barres reste identique
                            if (!determinedChtGroup && nestItemRow["NI_GROUP"].ToInt32(0) == 1)
                                determinedChtGroup = true;
                        }

                        // Ecriture du temps de détermination
                        if (measuredPositionTimes.Count > 0)
                            barItemTime = measuredPositionTimes.Min().ToString("HH:mm");
                        // Keeps the earliest parsed time as HH:mm, or an empty cell if none
                        // parsed.
                        myBook.setText(iRow, iSeqStart, barItemTime);

                        // Ecriture de la page
                        var itemPageNumber = String.Empty;
                        // On a tie, FirstOrDefault returns the first matching page in the
                        // dictionary's enumeration order.
                        if (itemsCounts.Values.Count > 0)
                        {
                            var nbMax = itemsCounts.Values.Max();
                            var kvp = itemsCounts.FirstOrDefault(kvp => kvp.Value == nbMax);

                            if (kvp.Key != null)
                                itemPageNumber = kvp.Key;
                        }
                        // Page goes two cells after the reserved start, the post one cell after.
                        myBook.setText(iRow, iSeqStart + 2, itemPageNumber);

                        // Ecriture du poste de pointage
                        myBook.setText(iRow, iSeqStart + 1, determinedChtGroup ? "2" : "3");

                        iRow++;
                    }

                    // The tables are reused on the next pass, so the data set is released once
                    // this order is done.
                    ds.Relations.Clear();
                    ds.Tables.Clear();
                    ds.Dispose();
                    ds = null;
                }
                else
                    ElnoRa.Data.MessageBox.Show(new Exception("Le bon d'atelier sélectionné ne contient pas de barres!"));
            }

            // Insertion de l'entête
            if (!String.IsNullOrEmpty(projectReference))
            {
                // Written last because the part column count is only known after every bar has
                // been read.
                var header = new Exp1Header(maxBarCount);

                for (var i = 0; i < header.HeaderLines[0].Items.Count; i++)
                    myBook.setText(0, i, header.HeaderLines[0].Items[i]);

                // The extension is appended below, so the name is kept whole even when the project
                // code contains a dot.
                var filePath = Path.Combine(exportFolderPath, $"{projectReference}-xls");
 
                // Sauvegarde du fichier excel
                switch (this.options.Format)
                {
                    case InterfaceFileFormat.xlsx:
                        filePath += ".xlsx";
                        myBook.writeXLSX(filePath);
                        break;
                    case InterfaceFileFormat.CSV:
                        filePath += ".csv";
                        // Char.Parse throws unless the separator is exactly one character.
                        myBook.WriteCSV(filePath, Char.Parse(this.options.CSVSeparator), false);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Modifier le mode lecture seule 
    /// </summary>
    /// <param name="value">
    /// Mode lecture seule
    /// </param>
    public void SetReadOnly(bool value)
    {
        this.readOnly = value;
    }
}
