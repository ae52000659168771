/*
 * Writes feedback text files. First it writes one file per package that has not yet shipped. Then
 * it writes one file per carriage, where a carriage can mix plain shipment lines and lines
 * expanded from packages. Run checks the license, runs the package loop, runs the carriage loop,
 * and finally clears PackageEltMgr. The options object carries two date marks, LastDatePackage and
 * LastDateCarriage. Each marker is passed into its query and moved forward after every file is
 * written, so serializing the options after Run keeps the progress. A job row lookup is shared
 * across both loops and reloaded only when the job ID changes.
 */
using Core = ValvoNia;
using Data = NormeLin;
namespace Jalvavel.Interfaces.Bit.ExportCarriage
{
    using Processes.Api.Link;
    using Processes.Api.Model.Link;
    using Processes.Base.Link;
    using Core.Base.Extensions;
    using VelviLor;
    using System;
    using System.Windows.Forms;
    using Data.Base.Link;
    using Data.Plm.Job;
    using Data.Plm.Ship.Carriage;
    using Data.Plm.Ship.Commons;
    using Data.Plm.Ship.Package;
    using Data.Plm.Ship.PackageDet;
    using Data.Plm.Ship.Shipment;
    using Data.Plm.Ship.ShipmentDet;
    using System.IO;
    using ValvoNia.Base.Tools;
    using ValvoNia.Base.Attributes;

    [LinkObjectInfo(LinkObjectInfoAttribute.ProjectObjectTypeLocal.Mac)]
    public class Export : IFeedbackDataExport
    {
        /// <summary>
        /// Assigned only when the manager is initialized. Otherwise it stays null and is passed to
        /// the license check as null.
        /// </summary>
        FeatureInfo softProtect;

        bool readOnly;
        ExportOptions options;

        public bool HasOptions
        {
            get { return false; }
        }

        public string Name
        {
            get { return ResourceStrings.Lookup(38393); }
        }

        public Export()
        {
            if (Manager.Initialized)
                softProtect = Manager.CompleteFeatureInfoList[Core.Base.Features.ShippingManagement];

            options = new ExportOptions();
        }

        public DialogResult ShowDialogOptions()
        {
            // No options dialog exists; the method only enforces the license and returns None.
            if (!CheckLicense()) throw new ProtectException();

            return DialogResult.None;
        }

        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                ExportOptions LLoptions = options as ExportOptions;
                if (LLoptions == null) throw new ArgumentOutOfRangeException();
                this.options = LLoptions;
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
            options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
            if (options == null) options = new ExportOptions();
        }

        public bool CheckLicense()
        {
            return LinkExtensions.CheckFeedbackDataExportLicense(softProtect);
        }

        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            // The license is checked before any query runs or any file is opened.
            if (!CheckLicense()) throw new ProtectException();

            // Caches the last job that was loaded, shared by the package loop and both branches of
            // the carriage loop. Rows in a row with the same JOB_ID reuse a single lookup.
            Job_Row jobRow = null;

            // The current LastDatePackage value is passed into the query and is updated inside the
            // loop itself.
            foreach (Package_Row package in Package_Factory.GetNotShippedByCpyId(linkData.CpyId, null, ResourceStrings.Lookup(38714), options.LastDatePackage))
            {
                // The file name is a resource prefix, the PKG_ID and a resource suffix. Passing
                // false makes StreamWriter overwrite an existing file instead of appending to it.
                using (StreamWriter sw = new StreamWriter(Path.Combine(exportFolderPath, ResourceStrings.Lookup(38764) + package.PKG_ID.ToString() + ResourceStrings.Lookup(36931)), false))
                {
                    // The package's assembly and part tables, chosen by its COM_ID, are attached
                    // to the detail table before it is enumerated.
                    PackageDet_Table table = PackageEltMgr.GetPackageDet(package.PKG_ID.ToInt32(), null, false);
                    table.AssemblyTable = PackageEltMgr.GetAssemblies(package.COM_ID.ToInt32());
                    table.PartTable = PackageEltMgr.GetParts(package.COM_ID.ToInt32());

                    foreach (PackageDet_Row packageDetRow in table)
                    {
                        // Reloads the job only on a change. For JOB_IDs 4, 4, 7 this makes two
                        // lookups: 4 and then 7.
                        if (jobRow == null || jobRow.JOB_ID.ToInt32() != packageDetRow.JOB_ID.ToInt32())
                            jobRow = Job_Factory.GetById(packageDetRow.JOB_ID.ToInt32()).GetFirst();

                        // Writes one line per detail row. PDS fills three argument slots. The last
                        // argument is a resource text when PKG_STA is 1 and an empty string
                        // otherwise.
                        sw.WriteLine(string.Format(ResourceStrings.Lookup(36936),
                            package.PKG_NUM,
                            packageDetRow.PKG_DET_QTY,
                            packageDetRow.ASS_NAM,
                            packageDetRow.PRF_NAM,
                            packageDetRow.DWG_NAM,
                            packageDetRow.LENGTH, packageDetRow.PDS, packageDetRow.PDS, packageDetRow.PDS,
                            packageDetRow.SURFACE,
                            package.PKG_NET_WGT,
                            package.PKG_GRS_WGT, package.PKG_GRS_LEN, package.PKG_GRS_WDT, package.PKG_GRS_HGT,
                            packageDetRow.COM_NAM,
                            jobRow != null ? jobRow.JOB_NAM : null,
                            jobRow != null ? jobRow.JOB_DES : null,
                            DateTime.Today,
                            package.PKG_NUM,
                            package.PKG_STA.ToInt32() == 1 ? ResourceStrings.Lookup(37067) : ""));
                    }

                    // Closes the writer explicitly before the date mark is updated; the using
                    // block then disposes the closed writer.
                    sw.Close();

                    // Keeps the latest DATM seen. Starting from null, packages at T2 and then T1
                    // (with T1 < T2) leave T2, because the earlier date never lowers the mark.
                    if (options.LastDatePackage == null || (DateTime)package.DATM > options.LastDatePackage) options.LastDatePackage = (DateTime)package.DATM;
                }
            }

            // Uses the same company and resource argument as the package query, bounded by
            // LastDateCarriage.
            foreach (Carriage_Row carriageRow in Carriage_Factory.GetByCpyIdAndDate(linkData.CpyId, ResourceStrings.Lookup(38714), options.LastDateCarriage))
            {
                using (StreamWriter sw = new StreamWriter(Path.Combine(exportFolderPath, ResourceStrings.Lookup(37695) + carriageRow.CAR_ID.ToString() + ResourceStrings.Lookup(36931)), false))
                {
                    // These caches are reset for each carriage file, so rows from one carriage are
                    // never reused for the next file.
                    Carriage_Row shipmentCarriageRow = null;
                    Shipment_Row shipmentRow = null;

                    // The carriage row is reloaded from the detail's own CAR_ID, so the carriage
                    // name written comes from the detail row, not from carriageRow.
                    foreach (ShipmentDet_Row shipmentDetRow in ShipmentDet_Factory.GetByCarIdWithFilterIds(linkData.CpyId, carriageRow.CAR_ID.ToInt32(), false))
                    {
                        if (shipmentCarriageRow == null || shipmentCarriageRow.CAR_ID.ToInt32() != shipmentDetRow.CAR_ID.ToInt32())
                            shipmentCarriageRow = Carriage_Factory.GetById(shipmentDetRow.CAR_ID.ToInt32(), false).GetFirst();

                        // The shipment is reloaded only when SHP_ID changes, like the job cache.
                        if (shipmentRow == null || shipmentRow.SHP_ID.ToInt32() != shipmentDetRow.SHP_ID.ToInt32())
                            shipmentRow = Shipment_Factory.GetById(shipmentDetRow.SHP_ID.ToInt32(), false).GetFirst();

                        // A non-package detail writes exactly one line. A package detail is
                        // expanded into one line per package-detail row, using another format.
                        if (!shipmentDetRow.IsPackage())
                        {
                            if (jobRow == null || jobRow.JOB_ID.ToInt32() != shipmentDetRow.JOB_ID.ToInt32())
                                jobRow = Job_Factory.GetById(shipmentDetRow.JOB_ID.ToInt32()).GetFirst();

                            // This format adds the shipment name and comment and uses PDS_NET in
                            // one slot where the package formats repeat PDS.
                            sw.WriteLine(string.Format(ResourceStrings.Lookup(37800),
                                shipmentRow.SHP_NAM,
                                shipmentRow.SHP_CMT1,
                                shipmentDetRow.SHP_DET_QTY,
                                shipmentDetRow.ASS_NAM,
                                shipmentDetRow.PRF_NAM,
                                shipmentDetRow.DWG_NAM,
                                shipmentDetRow.LENGTH, shipmentDetRow.PDS, shipmentDetRow.PDS_NET, shipmentDetRow.PDS, shipmentDetRow.SURFACE,
                                shipmentDetRow.COM_NAM,
                                jobRow != null ? jobRow.JOB_NAM : null,
                                jobRow != null ? jobRow.JOB_DES : null,
                                DateTime.Today,
                                shipmentCarriageRow.CAR_NAM));
                        }
                        else
                        {
                            // The table is built the same way as in the package loop, but it is
                            // keyed by this detail's PKG_ID and COM_ID.
                            PackageDet_Table table = PackageEltMgr.GetPackageDet(shipmentDetRow.PKG_ID.ToInt32(), null, false);
                            table.AssemblyTable = PackageEltMgr.GetAssemblies(shipmentDetRow.COM_ID.ToInt32());
                            table.PartTable = PackageEltMgr.GetParts(shipmentDetRow.COM_ID.ToInt32());

                            // The package header is loaded once for each package detail, before
                            // its rows are written.
                            Package_Row packageRow = Package_Factory.GetById(shipmentDetRow.PKG_ID.ToInt32()).GetFirst();

                            foreach (PackageDet_Row packageDetRow in table)
                            {
                                if (jobRow == null || jobRow.JOB_ID.ToInt32() != packageDetRow.JOB_ID.ToInt32())
                                    jobRow = Job_Factory.GetById(packageDetRow.JOB_ID.ToInt32()).GetFirst();

                                // This is the package line format with two extras, the shipment
                                // comment and the carriage name. The status text follows the same
                                // PKG_STA rule as before.
                                sw.WriteLine(string.Format(ResourceStrings.Lookup(37670),
                                    packageRow.PKG_NUM,
                                    shipmentRow.SHP_CMT1,
                                    packageDetRow.PKG_DET_QTY,
                                    packageDetRow.ASS_NAM,
                                    packageDetRow.PRF_NAM,
                                    packageDetRow.DWG_NAM,
                                    packageDetRow.LENGTH, packageDetRow.PDS, packageDetRow.PDS, packageDetRow.PDS,
                                    packageDetRow.SURFACE,
                                    packageRow.PKG_NET_WGT,
                                    packageRow.PKG_GRS_WGT, packageRow.PKG_GRS_LEN, packageRow.PKG_GRS_WDT, packageRow.PKG_GRS_HGT,
                                    packageDetRow.COM_NAM,
                                    jobRow != null ? jobRow.JOB_NAM : null,
                                    jobRow != null ? jobRow.JOB_DES : null,
                                    DateTime.Today,
                                    packageRow.PKG_NUM,
                                    shipmentCarriageRow.CAR_NAM,
                                    packageRow.PKG_STA.ToInt32() == 1 ? ResourceStrings.Lookup(37067) : ""));
                            }
                        }
                    }

                    sw.Close();

                    // Moves the carriage mark forward only. A null mark takes this DATM. A DATM at
                    // or before the mark hits continue, which leaves the mark unchanged: with a
                    // mark of T2, a carriage at T1 keeps T2 and a carriage at T3 sets T3.
                    if (options.LastDateCarriage == null)
                    {
                        options.LastDateCarriage = (DateTime)carriageRow.DATM;
                    }
                    else if ((DateTime)carriageRow.DATM <= options.LastDateCarriage)
                        continue;
                    else
                        options.LastDateCarriage = (DateTime)carriageRow.DATM;
                }

            }

            // Called once, after both loops have written all their files.
            PackageEltMgr.Clear();
        }

        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }
    }

    [Serializable]
    public class ExportOptions : LinkOptions
    {
        /// <summary>
        /// Both marks start null and are set by Run or restored through deserialization.
        /// </summary>
        DateTime? lastDatePackage;
        DateTime? lastDateCarriage;

        public DateTime? LastDateCarriage
        {
            get { return lastDateCarriage; }
            set { lastDateCarriage = value; }
        }

        public DateTime? LastDatePackage
        {
            get { return lastDatePackage; }
            set { lastDatePackage = value; }
        }

        public ExportOptions()
        {
        }
    }
}
