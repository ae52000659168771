/*
 * Exports shipping slips of the current company as files. Run checks the licence and reads the
 * slips returned for the stored LastDateCarriage. For each slip it collects the distinct COM_NAM
 * and DWG_NAM values of its detail lines, renders a PDF through GeneratePDF and writes a text
 * summary beside it. It then moves LastDateCarriage to the newest slip DATM seen. The options
 * object is shared: ShowDialogOptions edits it through the options form, SetOptions and
 * DeserializeOptions replace it, and SerializeOptions writes it out, so serializing after Run
 * carries the advanced date.
 */
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using ValvoNia.UI.Forms;
using NormeLin;
using NormeLin.Base.Address;
using NormeLin.Base.Filter;
using NormeLin.Base.Link;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.ShipmentDet;
using Jalvavel.Edition;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Minonix.ExportCarriage
{
    [LinkObjectInfo(0)]
    public class Export : IFeedbackDataExport
    {
        /// <summary>
        /// Passed to the options form manager by ShowDialogOptions and set only through
        /// SetReadOnly.
        /// </summary>
        private bool readOnly;
        /// <summary>
        /// Licence feature read by CheckLicense; it is assigned only when Manager is initialized at
        /// construction.
        /// </summary>
        private FeatureInfo softProtect;
        public bool HasOptions => true;
        public string Name => "Export bordereaux d'expédition";



        public System.Windows.Forms.DialogResult ShowDialogOptions()
        {
            // Without a valid licence ProtectException is thrown instead of showing the dialog.
            if (!this.CheckLicense())
            {
                throw new ProtectException((string)null);
            }

            var result = System.Windows.Forms.DialogResult.None;
            // The manager binds this same options instance to the form, so edits land in
            // this.options rather than in a copy.
            using (var form = new FormExportOptionsManager(options, this.readOnly))
            {
                form.Load(); 
                result = form.ShowDialog();
            }

            return result;
        }

        /// <summary>
        /// Non-null after construction and after DeserializeOptions; SetOptions(null) leaves it
        /// unchanged.
        /// </summary>
        private ExportOptions options;
        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                var opt = options as ExportOptions;
                if (opt == null)
                {
                    // Any LinkOptions that is not an ExportOptions is rejected rather than
                    // silently ignored.
                    throw new System.ArgumentOutOfRangeException();
                }
                this.options = opt;
            }
        }

        public Jalvavel.Processes.Api.Model.Link.LinkOptions GetOptions()
        {
            return this.options;
        }

        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(this.options);
        }

        public void DeserializeOptions(string xml)
        {
            // The as-cast turns a result of another type into null, so a null or mistyped result
            // falls back to default options.
            this.options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
            if (this.options == null)
            {
                this.options = new ExportOptions();
            }
        }

        public bool CheckLicense() => this.softProtect.CheckFeedbackDataExportLicense();

        public Export()
        {
            if (Manager.Initialized)
            {
                this.softProtect = Manager.CompleteFeatureInfoList[Features.ShippingManagement];
            }
            this.options = new ExportOptions();
        }

        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            if (!this.CheckLicense())
            {
                throw new ProtectException((string)null);
            }

            List<string> cmList;
            List<string> dwList;
            Address_Row adr = null;
            string adrText = "";
            // LastDateCarriage is null on the first run and is passed as the date bound on
            // SEND_DATE.
            foreach (var car in (SortableBindingList<Carriage_Row>)Carriage_Factory.GetByCpyIdAndDate(linkData.CpyId, "SEND_DATE", options.LastDateCarriage))
            {
                // Per-slip accumulators are reset here so names and the address never carry over
                // from the previous slip.
                cmList = new List<string>();
                dwList = new List<string>();
                adr = null;
                adrText = "";

                // Only a positive ADR_ID triggers a lookup; otherwise, or when no address row is
                // found, the summary's address stays empty.
                if (car.ADR_ID.ToInt32(0) > 0)
				{
                    adr = Address_Factory.GetById(car.ADR_ID.ToInt32(-1)).FirstOrDefault();
                    if (adr != null)
                        adrText = $"{adr.ADR_AD1}\n{adr.ADR_AD2}\n{adr.ADR_ZIP} {adr.ADR_CIT}";
				}

                foreach (NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Row det in ShipmentDet_Factory.GetByCarIdWithFilterIds(linkData.CpyId, car.CAR_ID.ToInt32(0), false))
				{
                    // For a package line the names come from the package row, added per package
                    // detail row, and Contains keeps each value once; a package with no detail
                    // rows adds nothing.
                    if (det.IsPackage())
					{
                        var detPkg = NormeLin.Plm.Ship.Commons.PackageEltMgr.GetPackageDet(det.PKG_ID.ToInt32(0), null, false);
                        var pkg = Package_Factory.GetById(det.PKG_ID.ToInt32(0), null).GetFirst();

                        foreach (NormeLin.Plm.Ship.PackageDet.PackageDet_Row detRow in detPkg)
						{
                            // A null name is kept as one null entry, which string.Join prints as
                            // empty: drawings [null, "A"] give "_A" in the file name.
                            if (!cmList.Contains(pkg.COM_NAM?.ToString()))
                                cmList.Add(pkg.COM_NAM?.ToString());
                            if (!dwList.Contains(pkg.DWG_NAM?.ToString()))
                                dwList.Add(pkg.DWG_NAM?.ToString());
                        }
                    }
                    else
					{
                        if (!cmList.Contains(det.COM_NAM?.ToString()))
                            cmList.Add(det.COM_NAM?.ToString());

                        if (!dwList.Contains(det.DWG_NAM?.ToString()))
                            dwList.Add(det.DWG_NAM?.ToString());
                    }
                    
                }

				// Example: slip 42 dated 2023 with drawings A and B gives "2023_42_A_B.pdf".
				// Characters invalid in file names are replaced by "_" in the drawing names part.
				var file = Path.Combine(exportFolderPath, string.Format("{0}_{1}_{2}.pdf", ((DateTime)car.DATM).Year, car.CAR_ID, ValvoNia.Base.Tools.StringFunctions.ReplaceInvalidFileChars(string.Join("_", dwList), "_")));
                // GeneratePDF logs and swallows its own errors, so the summary below is still
                // written when no PDF was produced.
                GeneratePDF(options.ReportId, car.CPY_ID.ToInt32(0), car.CAR_ID.ToInt32(0), file);

                // The summary takes the PDF path with a .txt extension and overwrites any existing
                // file, since append is false.
                using (var sw = new StreamWriter(file.Replace(".pdf", ".txt"), false))
                {
                    sw.WriteLine("Bastien est trop fort");
                    sw.WriteLine("--------");
                    sw.WriteLine("--------");
                    sw.WriteLine("Projet : " + string.Format("{0}_{1}", ((DateTime)car.DATM).Year, car.CAR_ID));
                    sw.WriteLine(string.Format("N° Bordereau : {0}", car.CAR_ID));
                    sw.WriteLine("Date : " + ((DateTime)car.DATM).ToString("dd/MM/yyyy"));
                    sw.WriteLine("Adresse : " + adrText);
                    // Lists are joined with newlines, so each value after the first starts a new
                    // line in the summary.
                    sw.WriteLine("Dessins : " + string.Join("\n", dwList));
                    sw.WriteLine("Navigueur : " + string.Join("\n", cmList));
                    sw.WriteLine("Chemin du dossier : " + file);
                    sw.WriteLine("--------");
                    sw.WriteLine("To finish");
                    sw.Close();
                }

                // Keeps the maximum DATM: with a stored 10/03 and slips dated 12/03 then 11/03,
                // the value ends at 12/03 whatever the slip order.
                if (!this.options.LastDateCarriage.HasValue || (((DateTime)car.DATM) > this.options.LastDateCarriage))
                {
                    this.options.LastDateCarriage = ((DateTime)car.DATM);
                }
            }

			NormeLin.Plm.Ship.Commons.PackageEltMgr.Clear();
        }

        /// <summary>
        /// Renders template reportId for one slip to path; an unknown template produces nothing,
        /// and export errors are only logged.
        /// </summary>
        private void GeneratePDF(int reportId, int cpyId, int docId, string path)
        {
            ReportCRFull_Row crrow = Jalvavel.Edition.ReportCRFull_Factory.GetById(reportId).GetFirst();

            if (crrow != null)
            {

                try
                {
                    // The slip id drives both the report filter and the CarId parameter, while
                    // CpyId comes from the slip's own company.
                    ReportFilter filter = new ReportFilter(docId, ReportModule.CarriageOrder, FilterDataType.None);
                    ReportContext context = new ReportContext();
                    context.ReportModule = ReportModule.CarriageOrder;
                    context.AddParam("CpyId", "iCpyId", Jalvavel.Edition.ReportParamType.Integer);
                    context.GetParam("CpyId").Value = cpyId;
                    context.AddParam("CarId", "iCarId", Jalvavel.Edition.ReportParamType.Integer);
                    context.GetParam("CarId").Value = docId;
                    Jalvavel.Edition.CrystalReportManager.ExportPdfDocument(filter, crrow, context, path, null);
                }
                catch (Exception ex)
                {
                    ValvoNia.Base.Log.WriteLog(ex);
                }
            }
        }

        public void SetReadOnly(bool value)
        {
            this.readOnly = value;
        }
    }

    /// <summary>
    /// Options kept between runs: ReportId is the template picked in the options form, and
    /// LastDateCarriage is the newest DATM already processed.
    /// </summary>
    [Serializable]
    public class ExportOptions : Jalvavel.Processes.Api.Model.Link.LinkOptions
    {
        private int reportId;
        private DateTime? lastDateCarriage;
        public System.DateTime? LastDateCarriage { get => this.lastDateCarriage; set => this.lastDateCarriage = value; }
        public int ReportId { get => this.reportId; set => this.reportId = value; }
    }

}
