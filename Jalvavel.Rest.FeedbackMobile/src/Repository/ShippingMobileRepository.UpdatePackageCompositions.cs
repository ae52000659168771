/*
 * Maintains shipping package contents and documents. UpdatePackageCompositions applies new detail
 * quantities to a package's composition rows in memory and adds up the resulting weight changes.
 * Three read methods map a shipment's, package's or carriage's rows into model lists through
 * ShippingMappers. CreateDocument and DeleteDocuments add or remove documents and their links.
 * They also set or clear the document flag on the linked carriage, shipment or package, and save
 * all of this in one SP_Database session.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.Document;
using NormeLin.Base.DocLink;
using NormeLin.Base.Project_Address;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageDet;
using NormeLin.Plm.Ship.PackageComponentView;
using NormeLin.Plm.Ship.PackageFindResults;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.ShipmentDet;
using Jalvavel.Logic.Repositories.Documents;
using Jalvavel.Rest.FeedbackMobile.Ancillary;
using Jalvavel.Rest.FeedbackMobile.Model.Shipping;
using ValvoNia.Base.Enums;
using ValvoNia.Base;
using System.IO;
using System.Security.Cryptography;


namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    /// <summary>
    /// This Repository is the BL for all related shipping functionality
    /// </summary>
    public partial class ShippingMobileRepository : BaseRepository
    {
        public PackageCompoChanges UpdatePackageCompositions(int pkgId, List<PackageDetail> packageDetails, PackageCompoChanges pkgChanges)
        {
	    // Running totals of weight change for this call only; they are added to any deltas already
	    // in pkgChanges at the end.
	    double deltaNetWeight = 0;
	    double deltaGrossWeight = 0;
            Int32? pkgCompType = null; 

	    // Handle the case where this package had no compositions
	    if (pkgChanges == null)
	        pkgChanges = new PackageCompoChanges();
	    // Load the existing compositions for this package if not provided, so we know what the values 
	    // used to be, before updating
	    if (pkgChanges.PkgDetTable == null)
                    pkgChanges.PkgDetTable = PackageDet_Factory.GetByPkgId(pkgId,this.sqlConnection);

	    // Only details whose PackageDetailId matches a loaded row count; details with no matching
	    // row are skipped without error.
	    foreach (var packageDetail in packageDetails)
	    {
		// Locate the existing pkg composition
		PackageDet_Row existing = pkgChanges.PkgDetTable.FirstOrDefault(pd => pd.PKG_DET_ID.ToInt32() == packageDetail.PackageDetailId);
		// locate this composition in the super-pkg table, and update it
		// with the new quantity
		if (existing != null) {
		   // Each delta is unit weight times the change in quantity. For example, gross weight 2.5
		   // with quantity going from 4 to 6 adds 5, and going from 6 to 4 adds -5. A weight of
		   // zero or less adds nothing.
		   if (packageDetail.GrossWeight > 0)
			deltaGrossWeight += packageDetail.GrossWeight * (packageDetail.PackageDetailQty - existing.PKG_DET_QTY.ToInt32() );
		   if (packageDetail.NetWeight > 0)
			deltaNetWeight   += packageDetail.NetWeight   * (packageDetail.PackageDetailQty - existing.PKG_DET_QTY.ToInt32() );

		   // The row is changed in memory only; nothing here writes to the database. Because the
		   // delta was computed first, a second call with the same quantity adds zero.
		   existing.PKG_DET_QTY = packageDetail.PackageDetailQty;
		}
	    }
	    pkgChanges.PkgCompType = pkgCompType;

	    //  inform caller that new tonnage values may be available
	    pkgChanges.DltGrsWgt = pkgChanges.DltGrsWgt + deltaGrossWeight;
	    pkgChanges.DltNetWgt = pkgChanges.DltNetWgt + deltaNetWeight;

	    return pkgChanges;
        }

        
        /// <summary>
        /// Loads the shipment's detail rows, filtered by company and shipment, and maps them to
        /// models.
        /// </summary>
        public List<ShipmentDetail> GetShipmentComposition(int cpyId, int shpId)
        {
            return ShippingMappers.ShipmentDetTableToShipmentDet(
                ShipmentDet_Factory.GetByShpIdWithFilterIds(cpyId, shpId, sqlConnection));
        }

        public List<PackageDetail> GetPackageComposition(int pkgId)
        {
            // First() throws if no package row exists for pkgId.
            var pkg = PackageFindResults_Factory.GetById(pkgId,sqlConnection).First();
            var pkgDetailTable = PackageDet_Factory.GetByPkgId(pkgId, sqlConnection);
            // The assembly and part views are fetched by the package's COM_ID and WS_ID and
            // attached to the detail table, so the mapper can read both.
            pkgDetailTable.AssemblyTable = PackageComponentView_Factory.GetAssembliesByComId(pkg.COM_ID.ToInt32(), pkg.WS_ID.ToInt32(), sqlConnection);
            pkgDetailTable.PartTable = PackageComponentView_Factory.GetPartsByComId(pkg.COM_ID.ToInt32(), pkg.WS_ID.ToInt32(), sqlConnection);
            return ShippingMappers.PackageDetTableToPackageDet(pkgDetailTable);
        }

        public List<Model.Shipping.Shipment> GetCarriageComposition(int carId)
        {
            var shipments = Shipment_Factory.GetByCarId(carId,false,true,sqlConnection);
            var carriage  = Carriage_Factory.GetById(carId, true, sqlConnection);
            // The HashSet makes each company id appear once, so one address lookup covers all
            // shipments of the carriage.
            var addresses = Project_Address_Factory.GetAddressViewByComId(new HashSet<int>(shipments.Select(shp => shp.COM_ID.ToInt32()).ToList()),sqlConnection);
            return ShippingMappers.ShipmentTableToShipments(sqlConnection, shipments, carriage, addresses);
        }

        public Document CreateDocument(string tableName, int id, int cpyId, string fileName, Stream documentStream)
        {
            Document resultDoc = null;
            DocumentOperationManager documentOperationManager = null;
            // All tables added to db are saved together inside a transaction scope when Save runs.
            using (var db = new SP_Database(null) { SaveInTransactionScope = true })
            {
                // The table from GetById(-1) is registered with db before NewDoc fills it. The
                // returned number and revision 0 are then used to find the new row.
                var doc       = Document_Factory.GetById(-1,sqlConnection);
                db.Add(doc);
                var docNum    = Document_Factory.NewDoc(doc, cpyId,Path.GetFileNameWithoutExtension(fileName), fileName, null, sqlConnection);
                var docRow    = doc.FindCpyDocNumRev(cpyId, docNum, 0);
                // The upper-cased extension is cut to three characters. For example, "report.pdf"
                // gives "PDF" and "notes.docx" gives "DOC".
                var fileType  = Path.GetExtension(fileName).ToUpperInvariant().TrimStart('.');
                if (fileType.Length > 3)
                    fileType = fileType.Substring(0, 3);
                docRow.DOC_TYP = fileType;
                var icon = DocumentIcon.GetIcon(fileName);
                // The icon is turned into bytes through its TypeDescriptor converter for storage
                // in the row.
                docRow.DOC_ICON = (byte[])System.ComponentModel.TypeDescriptor.GetConverter(icon).ConvertTo(icon, typeof(byte[]));
                var folder = Param.ElectronicDocumentManagementFolder;
                string targetFilePath = null;
                // The file is written only when a folder is configured. Otherwise DOC_SHA and
                // DOC_SIZE are left unset and no file manager is created.
                if (!string.IsNullOrWhiteSpace(folder))
                {
                    documentOperationManager = new DocumentOperationManager();
                    int docSize = 0;
                    var docGuid = docRow.DOC_GUID.ToString();
                    // The file is named after the row's GUID, with the extension "Docs".
                    targetFilePath = Path.ChangeExtension(Path.Combine(folder, docGuid), @"Docs");
                    Log.WriteLog(LogEventType.Information, $"Document {targetFilePath}", @"", @"");
                    // FileMode.Create replaces any file already at that path. The input is copied
                    // in 16 KB chunks until Read returns 0.
                    using (var targetStream = new FileStream(targetFilePath, FileMode.Create, FileAccess.Write))
                    {
                        var buffer = new byte[16384];
                        int bytesRead;
                        while ((bytesRead = documentStream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            targetStream.Write(buffer, 0, bytesRead);
                        }
                        // Flush(true) pushes the data to disk before the length is read and the
                        // file is reopened for hashing.
                        targetStream.Flush(true);
                        docSize = (int)targetStream.Length;
                    }
                    byte[] docSha = null;
                    // The copy left the stream at its end; it is rewound when it can seek. The
                    // hash is computed from the written file, so it covers the full content.
                    if (documentStream.CanSeek)
                        documentStream.Position = 0;
                    using (var sha256 = SHA256.Create())
                    using (var writtenStream = new FileStream(targetFilePath, FileMode.Open, FileAccess.Read))
                    {
                        docSha = sha256.ComputeHash(writtenStream);
                    }

                    docRow.DOC_SHA = docSha;
                    docRow.DOC_SIZE = docSize;
                }

                // The result is filled from the new document row, not from the incoming stream.
                resultDoc = new Document();
                // A link row ties the document number, from revision 0, to the given table name
                // and key id.
                var dlk = DocLink_Factory.GetById(-1, sqlConnection);
                db.Add(dlk);
                var row = new DocLink_Row(dlk.GetTable());
                row.DLK_KEY1      = id;
                row.DLK_TBL_NAM   = tableName;
                row.DOC_NUM       = docNum;
                row.DOC_REV_START = 0;
                dlk.NewRow(row);

                resultDoc.DocumentNum   = (int)docRow.DOC_NUM;
                resultDoc.DocumentBytes = (byte[])docRow.DOC_DOC;
                resultDoc.DocumentName  = (string) docRow.DOC_NAM_ORIG;
                resultDoc.DocumentId    = (int)docRow.DOC_ID;

                // Only shipment, carriage and package owners get their document flag set to 1. Any
                // other table name just gets the link.
                if  (tableName == DbNames.Tables.SHIPMENT) {
                    var shipment = Shipment_Factory.GetById(id, false);
                    db.Add(shipment);
                    shipment.GetFirst().SHP_DOC_FLG = 1;
                } else
                if  (tableName == DbNames.Tables.CARRIAGE) {
                    var carriage = Carriage_Factory.GetById(id, false);
                    db.Add (carriage);
                    carriage.GetFirst().CAR_DOC_FLG = 1;
                } else
                if  (tableName == DbNames.Tables.PACKAGE)
                /* add a document to a Container/Package */
                {
                    var package = Package_Factory.GetById(id);
                    db.Add(package);
                    package.GetFirst().PKG_DOC_FLG = 1;
                }
                // The handler runs just before the transaction scope completes. When no folder was
                // set, documentOperationManager is null and nothing is called.
                db.BeforeTransactionScopeCompleted += (manager, args) => { documentOperationManager?.SaveFiles(targetFilePath); };
                db.Save();
            }
            return resultDoc;
        }

        /// <summary>
        /// Deletes the links of the given documents and clears the owner's document flag where no
        /// other link remains. It then deletes the documents themselves.
        /// </summary>
        public void DeleteDocuments(List<int> docIds)
        {
            using (var db = new SP_Database(null))
            {
                var programIds = new List<int>();
                var SfIds      = new List<int>();
                var VIds       = new List<int>();
                var dls        = DocLink_Factory.GetByIds(docIds);
                db.Add(dls);
                var otherDls = DocLink_Factory.GetOtherByIds(docIds);
                foreach (var dl  in dls)
                {
                    // A flag is cleared only if otherDls has no row with the same table name and
                    // key. StringToRowFilter is applied to the table name before it goes into the
                    // row filter.
                    if (otherDls.SelectDataRows($"{DocLink_Columns.DLK_TBL_NAM.source} = {dl.DLK_TBL_NAM.ToString().StringToRowFilter()} AND {DocLink_Columns.DLK_KEY1.source} = {dl.DLK_KEY1}").Length == 0)
                    {
                        switch (dl.DLK_TBL_NAM.ToString())
                        {
                            case DbNames.Tables.CARRIAGE:
                                // IndexOf keeps each owner id once, even when several deleted
                                // links share the same owner.
                                if (programIds.IndexOf(dl.DLK_KEY1.ToInt32()) < 0)
                                    programIds.Add(dl.DLK_KEY1.ToInt32());
                                break;
                            case DbNames.Tables.SHIPMENT:
                                if (SfIds.IndexOf (dl.DLK_KEY1.ToInt32()) < 0)
                                    SfIds.Add (dl.DLK_KEY1.ToInt32());
                                break;
                            case DbNames.Tables.PACKAGE:
                                if (VIds.IndexOf (dl.DLK_KEY1.ToInt32()) < 0)
                                    VIds.Add (dl.DLK_KEY1.ToInt32());
                                break;
                        }
                    }
                }


                // Owner tables are loaded and registered only when at least one id was collected,
                // so empty lists cause no lookup.
                if (programIds.Count > 0)
                {
                    var programs = Carriage_Factory.GetByIds(programIds);
                    db.Add(programs);
                    foreach (var pro in programs)
                        pro.CAR_DOC_FLG = 0;
                }

                if (SfIds.Count > 0)
                {
                    var SfCps = Shipment_Factory.GetByIds(SfIds);
                    db.Add(SfCps);
                    foreach (var sfCp in SfCps)
                        sfCp.SHP_DOC_FLG = 0;
                }

                if (VIds.Count > 0)
                {
                    var VPkgs = Package_Factory.GetByIds(VIds);
                    db.Add (VPkgs);
                    foreach (var VPkg in VPkgs)
                        VPkg.PKG_DOC_FLG = 0;
                }

                // The link deletion and flag changes are saved together by db.Save.
                dls.Delete(false);
                db.Save();
            }
            // DelDocs runs after the using block, so it is a separate call on sqlConnection and
            // not part of db's save.
            Document_Factory.DelDocs(docIds, sqlConnection);
        }
    }
}
