/*
 * Reports prepared packages to SAP as handling units, one header per package with one position per
 * content row. DoPackagesFeedback reads the current company's prepared package rows and builds a
 * header whenever Package_Id changes, appending a position for each row. Each finished header goes
 * to PutPackage, which calls SAP and then, in one transaction on the default connection, writes an
 * Ok export flag, moves the package to InProgress_Entry and inserts a status log. If anything
 * throws, PutPackage writes an Error export flag carrying the exception message instead.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.ExportFlag;
using NormeLin.Plm.MetaData;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageStatus;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Jalvavel.Interfaces.Garvevan.Sap.FeedbackExport
{
	internal static class Helper
	{
		internal enum ExportStatus
		{
			Ok,
			Error
		}

		/// <summary>
		/// Only null arguments escape as exceptions; any other failure is logged and swallowed, so
		/// the caller gets no error signal.
		/// </summary>
		public static void DoPackagesFeedback(this SapHUHelper huHelper, int lnkId, ExportOptions options)
		{
			if (huHelper == null)
				throw new ArgumentNullException(nameof(huHelper));
			if (options == null)
				throw new ArgumentNullException(nameof(options));

			try
			{
				Log.WriteLog(LogEventType.Information, $@"DoPackagesFeedback called.", "", "");

				var table = Package_Factory.GetPreparedPackagesContent(CurrentCompany.ID);

				// A null or empty table returns before any header is built, so PutPackage is never
				// called.
				if (table == null || table.Rows.Count == 0)
				{
					Log.WriteLog(LogEventType.Information, $@"No package to report to SAP.", "", "");
					return;
				}

				Log.WriteLog(LogEventType.Information, $@"[{table.Rows.Count}] packages being reported to SAP.", "", "");

				Tuple<int, Hdr> hdrs = null;

				// Rows are expected grouped by Package_Id, because a header is sent each time the
				// id changes; if rows for one id were not adjacent, that package would be sent as
				// two headers.
				foreach (DataRow row in table.Rows)
				{
					var pckId = row[@"Package_Id"].ToInt32(0);
					var partCode = SpPartCode.FromPceCod(row[@"Workshopable"].ToString());
					// The part code's workshop becomes the sector (Lgort) for the header and its
					// positions, and is empty when blank.
					var pceCodSector = !string.IsNullOrWhiteSpace(partCode.Workshop) ? partCode.Workshop : string.Empty;

					//
					//	We create the header.
					//	The end condition is when a new package key is found (or the package id has been changed).
					//
					if (hdrs == null || hdrs.Item1 != pckId)
					{
						// The previous package is sent before its header is replaced; the last
						// package is sent after the loop.
						if (hdrs != null)
						{
							huHelper.PutPackage(hdrs, lnkId);
							hdrs = null;
						}

						Log.WriteLog(LogEventType.Information, $@"SAP HU = [{row[@"CountableItems"].ToTrim()}].", "", "");

						//	Header party.
						hdrs = new Tuple<int, Hdr>(pckId, new Hdr());

						hdrs.Item2.Werks = options.Division; 				//	Division
						hdrs.Item2.Exidv2 = row[@"Package_Id"].ToTrim().Left(20).ToInt32(0).ToString();	//	SAP External HU id.
						hdrs.Item2.Inhalt = (row[@"CountableItems"].ToTrim().Left(20)			//	SAP p. number in export.
							.ToInt32(0)).ToString();												
						hdrs.Item2.Lgort = pceCodSector;													//	Sector
						hdrs.Item2.Vhilm = row[@"Package_Reference"].ToTrim().Left(40).ToString();			//	Package reference.
						hdrs.Item2.Laeng = (decimal)row[@"Long"].ToDouble(0);
						hdrs.Item2.Breit = (decimal)row[@"Larg"].ToDouble(0);
						hdrs.Item2.Hoehe = (decimal)row[@"Haut"].ToDouble(0);
						hdrs.Item2.Brgew = (decimal)row[@"PoidsUnitaire"].ToDouble(0);
						hdrs.Item2.Gewei = @"KGM"; //	Poids kg
						hdrs.Item2.Meabm = @"MTR"; //	Dim mm
					}
					
					// A failing row is logged and skipped, but the header is still sent with its
					// other positions.
					try
					{
						var prfId = row[@"Prf_ProfileId"].ToInt32(0);

						//	Mapping of profile attribute that is a finish into garvevan side.
						var positionNumber = partCode.Position;
						// Pads the BoM position to six digits, so "12" becomes "000012"; longer
						// values stay unchanged.
						positionNumber = positionNumber.PadLeft(6, '0');

						SapProfileClass garvevanType = SapProfileClass.Unknown;

						if (prfId > 0)
						{
							// Takes the first metadata entry of this profile whose code starts
							// with PP_EN_ID; with no match, FirstOrDefault yields a tuple of
							// nulls, and that tuple is still passed to the mapper.
							var mdt = MetaData_Factory.GetForRow("Profile", "Prf_ProfileId", prfId)
								.Where(m => m.MDT_ROW_ID.ToInt32(0) == prfId && m.MDT_CODE.ToString().StartsWith("PP_EN_ID"))
								.Select(m => (m.MDT_CODE.ToString(), m.MDT_C.ToString())).FirstOrDefault();

							String mdtCode = mdt.Item1;
							String mddtName = mdt.Item2;

							garvevanType = OdPMapper.ReverseMapProfileClass(mddtName, mdtCode);
						}
						// The profile class column is the fallback when there is no profile id or
						// the metadata maps to Unknown.
						if (garvevanType == SapProfileClass.Unknown)
						{
							//	Find the profile type.
							garvevanType = OdPMapper.ReverseMapProfileClass(row[@"Prf_ProfileClass"].ToEnumType<Profile_Category>());
						}

						//	Part party.
						var pos = new Pos();

						pos.Werks = options.Division;													//	Company code
						pos.Kdauf = row[@"Wip_Code"].ToTrim().Left(10).ToString();
						// Sales order (10a)
						pos.Kdpos = positionNumber;														//	BoM position number
						pos.Vepos = row[@"Syn_NestingId"].ToString();							//	Subnesting id.
						pos.Exidv2 = row[@"Package_Id"].ToTrim().Left(20).ToInt32(0).ToString();		//	Parent key
						pos.Lgort = string.IsNullOrEmpty(pceCodSector) ? "" : pceCodSector;				//	Sectors
						// The material number is the enum name of the mapped profile class.
						pos.Matnr = garvevanType.ToString();
						        // Material number
						pos.Vemng = (row[@"Pce_Reference"].ToInt32(0));	//	Quantity
						pos.Gewei = @"KGM"; //	Weight Kg.

						hdrs.Item2.HdrToPosNav.Add(pos);

						Log.WriteLog(LogEventType.Information, $@"POS = [{pos}].", "", "");
					}
					catch (Exception z)
					{
						Log.WriteLog(z, @"An error occurred while trying to create a SAP package (SAP id=[{id}]).", "", false);
					}
				}

				if (hdrs != null)
				{
					huHelper.PutPackage(hdrs, lnkId);
					hdrs = null;
				}
			}
			catch (Exception z)
			{
				Log.WriteLog(z, @"", "", false);
			}
		}

		public static ExportStatus PutPackage(this SapHUHelper huHelper, Tuple<int, Hdr> package, int lnkId)
		{
			if (huHelper == null)
			{
				throw new ArgumentNullException(nameof(huHelper));
			}

			if (package == null)
			{
				throw new ArgumentNullException(nameof(package));
			}

			// Error stays the result unless the commit is reached.
			var status = ExportStatus.Error;

			try
			{
				using (var dbtx = new DbTransactionManager(new ConnectionFlavorBase[] { ConnexionManager.Default }))
				{
					var expLog = ExportFlag_Factory.SetExportFlag(lnkId, @"Package", package.Item1, ExportStatus.Ok, string.Empty);

					//	Status
					var cStatus = Package_Factory.GetCommandUpdatePackagesStatus(new List<int> { package.Item1 }, PackageStatus.InProgress_Entry);
					
					//	SAP.
					var response = huHelper.PutPackage(package.Item2);
					
					Console.WriteLine(@"Here is the response = " + response);
					{
						//	Status log.
						var cHeader = PackageStatus_Factory.GetCommandInsertByPkgIds(new List<int> { package.Item1 }, PackageStatus.InProgress_Entry, usrId: CurrentUser.ID);
						expLog.ExecuteNonQuery();
						
						cStatus.ExecuteNonQuery();
						
						//	Log.
						cHeader.ExecuteNonQuery();
					}
					
					// The flag, status and log writes become permanent together only here.
					dbtx.Commit();

					status = ExportStatus.Ok;
				}
			}
			catch (Exception z)
			{
				// The error flag is written after the using block has ended, so it is not part of
				// the uncommitted transaction.
				ExportFlag_Factory.SetExportFlag(lnkId, @"Package", package.Item1, ExportStatus.Error, z.Message).ExecuteNonQuery();

				Console.WriteLine(z.Message);

				status = ExportStatus.Error;
			}

			return status;
		}

	}
}
