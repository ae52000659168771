/*
 * Imports stock items from production-nesting-integration files into the stock table of the
 * current nesting. When the options select a communication mode, OnBeforeStartConversion first
 * builds a stock request from the nesting detail rows and gets a reply, either by a JSON file
 * exchange or by an HTTP POST. The reply file path goes into the inherited filePath array.
 * BgwImportDoWork then runs on the background worker: it opens each file, turns inventory items
 * into NestDorrevikImp models through ImportStock, filters them by project, hands them to
 * NestkImpToNestDorrevik and generates offcut drawings for items that carry contours. All
 * behaviour is driven by the StockImportOptions instance set through SetOptions or
 * DeserializeOptions, and the work is gated by the licence check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.Equivalence;
using NormeLin.Base.Link;
using NormeLin.Base.Location;
using NormeLin.Base.MaterialEquality;
using NormeLin.Base.Profile;
using NormeLin.Base.ProfileEquality;
using NormeLin.Base.Project;
using NormeLin.Base.Storage;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.PlateNesting;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link.Exceptions;
using Jalvavel.Forms.Plm.Import.Objects;
using Jalvavel.Interfaces.Solvivan.StockCommon;
using VelviLor;
using Jalvavel.Pni;
using Jalvavel.Pni.Serialization;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
using Jalvavel.Processes.Plm.Met;
using Jalvavel.Processes.Plm.Pni;
using Jalvavel.Processes.Plm.WebApiTools.BaseData;
using Newtonsoft.Json;
using Array=System.Array;



namespace Jalvavel.Interfaces.Solvivan.StockImport
{
	public class StockImport : NestDorrevikImport, INestDorrevikImport
	{
		/// <summary>
		/// Licence feature entry for the PNI import; it stays null when Manager is not initialized,
		/// and CheckLicense then returns false.
		/// </summary>
		private FeatureInfo softProtect;

		/// <summary>
		/// Loaded again at the start of each background run; ImportStock uses it to turn warehouse
		/// names into storage IDs, and its row count decides whether storage is managed.
		/// </summary>
		private Storage_Table storageTable;

		/// <summary>
		/// Loaded again at the start of each background run; ImportStock uses it to turn location
		/// names into location IDs.
		/// </summary>
		private Location_Table locationTable;

		/// <summary>
		/// Passed to the options form so it can open without allowing edits; set through
		/// SetReadOnly.
		/// </summary>
		private bool readOnly;

		/// <summary>
		/// Becomes true once DeserializeOptions has run, so GetFileFilter reads the stored link
		/// options at most once.
		/// </summary>
		private bool setupReaded;

		private StockImportOptions options;

		/// <summary>
		/// Loads every profile on first use and keys the table on PRF_ID. BgwImportDoWork
		/// overwrites the underlying field with the table from the parameters, so this load only
		/// happens when no table was supplied.
		/// </summary>
		private NormeLin.Base.Profile.Profile_Table ProfileTable
		{
			get
			{
				if (profileTable == null)
				{
					profileTable = Profile_Factory.GetAll(null);
					this.profileTable.SetPrimaryKey(new string[]
					{
						"PRF_ID"
					});
				}
				return this.profileTable;
			}
		}

		public override bool HasOptions
		{
			get
			{
				return true;
			}
		}

		public override string Name
		{
			get
			{
				return "Import de stock PNI";
			}
		}

		public override bool SingleFile
		{
			get
			{
				return false;
			}
		}

		public override bool LookInSubFolders
		{
			get
			{
				return false;
			}
		}

		public StockImport()
		{
			if (Manager.Initialized)
			{
				this.softProtect = Manager.CompleteFeatureInfoList[Features.PNIImport];
			}
			this.options = new StockImportOptions();
		}

		public override string GetFileFilter()
		{
			// Options are read from the link's stored options the first time a filter is asked
			// for, so the communication mode is known before any file dialog opens.
			if (!this.setupReaded && base.LinkData != null && !ObjectExtensions.IsNullOrDbNull(base.LinkData.Options))
			{
				this.DeserializeOptions(base.LinkData.Options.ToString());
			}
			if (this.setupReaded)
			{
				// With a communication mode set, no filter is returned because the file to import
				// is produced by the request step rather than picked by the user.
				if (this.options.CommType != default(CommunicationType))
				{
					return null;
				}
				return "Inventory (*.xml)|*.xml";
			}
			else
			{
				return "Inventory (*.xml)|*.xml";
			}
		}

		protected override bool OnBeforeStartConversion()
		{
			// The request step runs only when a communication mode is configured; otherwise the
			// base class handles the files the user selected.
			if (this.options.CommType != default(CommunicationType))
			{
				// One filter element is built per bar profile and grade, or per plate grade and
				// thickness, widened across all matching detail rows. For example, two S235 plate
				// rows 10 thick, 2000x500 and 1500x800, give one element with LengthMin 1500 and
				// WidthMin 500; with UseMaxLen and UseMaxWdt it also gets LengthMax 2000 and
				// WidthMax 800.
				GetDorrevikAvailableInputData inpData = new GetDorrevikAvailableInputData();
				GetDorrevikFilterElement getDorrevikFilterElement = null;
				inpData.MefName = this.fabjobTable[0].Name;
				foreach (NormeLin.Plm.Nestdet.Nestdet_Row detRow in this.nestDetTable)
				{
					// Rows with no positive quantity add neither an order nor a filter.
					if (detRow.NED_QTY.ToInt32(0) <= 0)
					{
						continue;
					}
					string numCom = detRow.COM_NAM.ToString();
					// Each project name enters OrderList only once.
					if (numCom != null && inpData.OrderList.Find((string oBradavan) => oBradavan == numCom) == null)
					{
						inpData.OrderList.Add(numCom);
					}
					// A row with no width is a bar, matched on profile name and grade; a row with
					// a width is a plate, matched on grade and on a thickness within 0.001 of
					// PRF_A.
					if (detRow.PCE_WDT.ToDouble(0.0) <= 0.0)
					{
						getDorrevikFilterElement = inpData.DorrevikFilterElements.Find((GetDorrevikFilterElement Flt) => Flt.Profile == detRow.PRF_NAM.ToString() && Flt.Grade == detRow.MAT_NAM.ToString());
					}
					else
					{
						getDorrevikFilterElement = inpData.DorrevikFilterElements.Find((GetDorrevikFilterElement Flt) => Flt.Grade == detRow.MAT_NAM.ToString() && System.Math.Abs(detRow.PRF_A.ToDouble(0.0) - Flt.Thickness.Value) < 0.001);
					}
					if (getDorrevikFilterElement == null)
					{
						getDorrevikFilterElement = new GetDorrevikFilterElement();
						if (detRow.PCE_WDT.ToDouble(0.0) > 0.0)
						{
							// The plate profile name is the configured plate prefix followed by
							// the thickness, so prefix "PL" and thickness 10 give "PL10".
							getDorrevikFilterElement.Profile = string.Format("{0}{1}", this.options.PltPrx, detRow.PRF_A.ToDouble(0.0));
							getDorrevikFilterElement.Thickness = (Measurement)detRow.PRF_A.ToDouble(0.0);
						}
						else
						{
							getDorrevikFilterElement.Profile = detRow.PRF_NAM.ToString();
						}
						getDorrevikFilterElement.Grade = detRow.MAT_NAM.ToString();
						getDorrevikFilterElement.LengthMin = (Measurement)detRow.PCE_LEN.ToDouble(0.0);
						if (this.options.UseMaxLen)
						{
							getDorrevikFilterElement.LengthMax = (Measurement)detRow.PCE_LEN.ToDouble(0.0);
						}
						else
						{
							// Without UseMaxLen the upper length bound is left at 0 instead of the
							// piece length; the same holds for width below.
							getDorrevikFilterElement.LengthMax = (Measurement)0.0;
						}
						if (detRow.PCE_WDT.ToDouble(0.0) > 0.0)
						{
							getDorrevikFilterElement.WidthMin = (Measurement)detRow.PCE_WDT.ToDouble(0.0);
							if (this.options.UseMaxWdt)
							{
								getDorrevikFilterElement.WidthMax = (Measurement)detRow.PCE_WDT.ToDouble(0.0);
							}
							else
							{
								getDorrevikFilterElement.WidthMax = (Measurement)0.0;
							}
						}
						inpData.DorrevikFilterElements.Add(getDorrevikFilterElement);
					}
					else
					{
						// An existing element only widens: the minimum takes the smaller value,
						// and the maximum grows only when its option is on, so a maximum of 0
						// stays 0 when the option is off.
						getDorrevikFilterElement.LengthMin = (Measurement)System.Math.Min((double)getDorrevikFilterElement.LengthMin, detRow.PCE_LEN.ToDouble(0.0));
						if (this.options.UseMaxLen)
						{
							getDorrevikFilterElement.LengthMax = (Measurement)System.Math.Max((double)getDorrevikFilterElement.LengthMax, detRow.PCE_LEN.ToDouble(0.0));
						}
						if (detRow.PCE_WDT.ToDouble(0.0) > 0.0)
						{
							getDorrevikFilterElement.WidthMin = (Measurement)System.Math.Min((double)getDorrevikFilterElement.WidthMin, detRow.PCE_WDT.ToDouble(0.0));
							if (this.options.UseMaxWdt)
							{
								getDorrevikFilterElement.WidthMax = (Measurement)System.Math.Max((double)getDorrevikFilterElement.WidthMax, detRow.PCE_WDT.ToDouble(0.0));
							}
						}
					}
				}
				// If no detail row had a positive quantity, nothing is requested and the
				// conversion does not start.
				if (inpData.DorrevikFilterElements.Count == 0)
				{
					return false;
				}
				if (this.options.CommType == CommunicationType.Web)
				{
					return this.CallServiceForStock(inpData);
				}
				if (this.options.CommType == CommunicationType.File)
				{
					return this.CallFileForStock(inpData);
				}
				// A communication type other than Web or File also stops the conversion.
				return false;
			}
			else
			{
				return base.OnBeforeStartConversion();
			}
		}

		/// <summary>
		/// Writes the request as JSON to FilePath followed by a 14-digit local timestamp in
		/// invariant culture, then waits in a modal form for the reply file. On OK that reply
		/// becomes the only file to import.
		/// </summary>
		private bool CallFileForStock(GetDorrevikAvailableInputData inpData)
		{
			string format = "{0}{1}.json";
			string filePathToSend = this.options.FilePath;
			string text0 = string.Format(format, filePathToSend, DateTime.Now.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture));
			GetDorrevikAvailableInputDataSerializer getDorrevikAvailableInputDataSerializer = new GetDorrevikAvailableInputDataSerializer();
			if (!getDorrevikAvailableInputDataSerializer.Serialize(inpData, text0))
			{
				return false;
			}
			// The reply path is the request path with "_INP." replaced by "_OUT."; the wait form
			// watches for that file.
			string text2 = text0.Replace("_INP.", "_OUT.");
			FormWaitForReponseManager formWaitForReponseManager = new FormWaitForReponseManager();
			formWaitForReponseManager.FileNameToCheck = text2;
			formWaitForReponseManager.Load();
			// Closing the wait form without OK abandons the conversion and leaves filePath
			// unchanged.
			if (formWaitForReponseManager.ShowDialog() != DialogResult.OK)
			{
				return false;
			}
			base.filePath = new string[]
			{
				text2
			};
			return true;
		}

		/// <summary>
		/// Posts the request to the configured web entry point and stores the reply as a PNI file
		/// in the temp folder. It returns true only when a reply was received, deserialized and
		/// saved.
		/// </summary>
		private bool CallServiceForStock(GetDorrevikAvailableInputData inpData)
		{
			bool result;
			try
			{
				string exchangedStringToProvide = new WaDataSerializer<GetDorrevikAvailableInputData>().Serialize(inpData);
				string response;
				string encodedListParameters = null;
				// The helper returns the entry point to call and, through the out parameter, any
				// parameters that must be sent URL-encoded; their presence decides which post
				// method is used below.
				string entryPoint = WaBaseDataHelper.CheckIfNeedUrlEncoder(this.options.EntryPointInp, out encodedListParameters);
				WaBaseData baseData;
				// Bearer first gets a token from the validation URL and sends it as UserName;
				// Basic sends the configured user and password; any other method sends no
				// credentials.
				if (this.options.VldAuthMethod == WaEntryPointCaller.AuthMethod.Bearer)
				{
					baseData = new WaBaseData(this.options.PcName, this.options.PcPort, entryPoint, false, null, null)
					{
						UserName = WaBaseDataHelper.GetBearerToken(this.options.VldUrl, this.options.VldUsr, this.options.VldPwd, this.options.VldCallType, this.options.VldBearerType)
					};
				}
				else if (this.options.VldAuthMethod == WaEntryPointCaller.AuthMethod.Basic)
				{
					baseData = new WaBaseData(this.options.PcName, this.options.PcPort, entryPoint, false, null, null)
					{
						UserName = this.options.VldUsr,
						Password = this.options.VldPwd
					};
				}
				else
				{
					baseData = new WaBaseData(this.options.PcName, this.options.PcPort, entryPoint, false, null, null);
				}
				using (WaEntryPointCaller waEntryPointCaller = new WaEntryPointCaller(baseData, false, this.options.VldAuthMethod))
				{
					response = null;
					if (string.IsNullOrEmpty(encodedListParameters))
					{
						response = waEntryPointCaller.HttpPost(null, exchangedStringToProvide, "Application/json");
					}
					else
					{
						response = waEntryPointCaller.HttpPostURLEncoded(encodedListParameters, exchangedStringToProvide, null);
					}
					// A null response skips this block and the method ends with false.
					if (response != null)
					{
						ProductionNestingIntegration productionNestingIntegration = new WaDataSerializer<ProductionNestingIntegration>().Deserialize(response);
						if (productionNestingIntegration == null)
						{
							throw new Exception("Webapi, stock, response retrieved, not serialized hence empty, check the web structure loading from Serialize<Jalvavel.Pni.ProductionNestingIntegration>.net");
						}
						// The reply is saved under a fixed name in the temp folder, replacing any
						// earlier one, so BgwImportDoWork opens it through the same PniSerializer
						// path as in file mode.
						string text3 = string.Format("{0}ProdNestIntegr.json", Path.GetTempPath());
						try
						{
							if (File.Exists(text3))
							{
								File.Delete(text3);
							}
							PniSerializer.Save(productionNestingIntegration, text3);
						}
						catch
						{
							// A failure to delete or save the temp file returns false without
							// showing a message.
							result = false;
							return result;
						}
						base.filePath = new string[]
						{
							text3
						};
						result = true;
						return result;
					}
				}
			}
			catch (Exception ex)
			{
				// Errors during serialization, token retrieval or the call are shown to the user
				// and end the request step with false.
				ElnoRa.MessageBox.Show(ex);
				result = false;
				return result;
			}

			return false;
		}

		/// <summary>
		/// Runs the import on the background worker. It fills the inherited tables from the
		/// parameters and imports each file in filePath. It then keeps only models whose project
		/// belongs to the nesting, writes them into the stock table and finally generates offcuts
		/// for items that have contours.
		/// </summary>
		protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
		{
			this.bgwImport.StartLogMode(false);
			this.bgwImport.LogEnabled = true;
			List<NestDorrevikImp> list = new List<NestDorrevikImp>();
			this.storageTable = Storage_Factory.GetForCompany(CurrentCompany.ID);
			this.locationTable = Location_Factory.GetForCurrentCompany();

			// The licence is checked on the worker too, not only when the options dialog opens.
			if (!this.CheckLicense())
			{
				throw new ProtectException((string)null);
			}
			if (this.parameters == null)
			{
				throw new ArgumentNullException();
			}
			this.parameters = (this.parameters as NestDorrevikImportParameters);
			if (this.parameters != null)
			{
				// These inherited tables feed ImportStock and the processing after the file loop.
				this.nestingRow = ((NestDorrevikImportParameters)this.parameters).NestingRow;
				this.nestItemTable = ((NestDorrevikImportParameters)this.parameters).NestItemTable;
				this.profileTable = ((NestDorrevikImportParameters)this.parameters).ProfileTable;
				this.nestDorrevikTable = ((NestDorrevikImportParameters)this.parameters).NestDorrevikTable;
				this.treatmentTable = ((NestDorrevikImportParameters)this.parameters).TreatmentTable;
				this.materialTable = ((NestDorrevikImportParameters)this.parameters).MaterialTable;
				this.nestDetTable = ((NestDorrevikImportParameters)this.parameters).NestDetTable;
				this.fabjobTable = ((NestDorrevikImportParameters)this.parameters).FabJobTable;
			}
			if (this.parameters == null)
			{
				throw new ArgumentOutOfRangeException();
			}
			object linkUserId = this.LinkRow.GetUserId();
			int num = 0;
			// Cancellation is checked before each file, at the start of its processing and after
			// it, and each check stops the whole run.
			while (num < this.filePath.Length)
			{
				if (this.bgwImport.CancellationPending)
				{
					e.Cancel = true;
					return;
				}
				Path.GetFileName(this.filePath[num]);
				try
				{
					if (this.bgwImport.CancellationPending)
					{
						e.Cancel = true;
						return;
					}
					bool flag = false;
					this.bgwImport.AddLogMessage(string.Empty);
					this.bgwImport.AddLogMessage(string.Format("{0} {1}", Traduction.TradWord("fichier en cours de traitement"), this.filePath[num]));
					// The flag reports whether the file could be opened; an unreadable file or one
					// without inventory items cancels the whole run, not just that file.
					ProductionNestingIntegration pniCommon = PniSerializer.Open(this.filePath[num], ref flag);
					if (!flag)
					{
						// Progress is the share of files already done, so with four files the
						// third one (index 2) reports 50.
						this.bgwImport.ReportProgress(num * 100 / this.filePath.Length, new BackgroundWorkerUserState("", false, new eProgressBarItemColor?(eProgressBarItemColor.Error)));
						this.bgwImport.AddLogMessage("Fichier de stock incorrect" + this.filePath[num]);
						e.Cancel = true;
						return;
					}
					if (pniCommon == null || pniCommon.InventoryItems == null || pniCommon.InventoryItems.Count == 0)
					{
						this.bgwImport.ReportProgress(num * 100 / this.filePath.Length, new BackgroundWorkerUserState("", false, new eProgressBarItemColor?(eProgressBarItemColor.Error)));
						this.bgwImport.AddLogMessage("Fichier de stock introuvable" + this.filePath[num]);
						e.Cancel = true;
						return;
					}
					List<NestDorrevikImp> list2 = null;
					try
					{
						list2 = this.ImportStock(pniCommon.InventoryItems, linkUserId.ToInt32(0));
					}
					catch (Exception e2)
					{
						// An exception inside ImportStock is logged with the 1-based file number,
						// and none of that file's models are kept.
						this.bgwImport.AddLogMessage(new LineImportException(num + 1, 0, e2));
					}
					if (list2 != null)
					{
						list.AddRange(list2);
					}
					else
					{
						// This also covers ImportStock returning null after a cancellation
						// request.
						this.bgwImport.AddLogMessage("Fichier de stock introuvable" + this.filePath[num]);
					}
					pniCommon.Dispose();
					pniCommon = null;
					if (this.bgwImport.CancellationPending)
					{
						e.Cancel = true;
						return;
					}
					this.bgwImport.ReportProgress(num * 100 / this.filePath.Length, new BackgroundWorkerUserState("", false, new eProgressBarItemColor?(eProgressBarItemColor.Normal)));
				}
				catch (Exception e3)
				{
					// Any other error on a file is logged and that file is skipped; the loop goes
					// on with the next one.
					this.bgwImport.AddLogMessage(e3);
					this.bgwImport.AddLogMessage(string.Empty);
					this.bgwImport.AddLogMessage(Traduction.TradWord("fichier ignoré"));
					this.bgwImport.ReportProgress(num * 100 / this.filePath.Length, new BackgroundWorkerUserState("fichier ignoré", true, new eProgressBarItemColor?(eProgressBarItemColor.Error)));
				}
				num++;
			}
			// Models keep their place only when their project ID appears among the detail rows or
			// is 0. A model whose project name matched no project carries -1 from ImportStock and
			// is dropped unless a detail row also has that value.
			List<int> bradavanComId = this.nestDetTable.Select((NormeLin.Plm.Nestdet.Nestdet_Row c) => c.COM_ID.ToInt32(0))
								 .Distinct<int>().ToList<int>();
			list = (from c in list
					where bradavanComId.Contains(c.COM_ID.ToInt32(0)) || c.COM_ID.ToInt32(0) == 0
					select c).ToList<NestDorrevikImp>();
			NestkImpToNestDorrevik nestkImpToNestDorrevik = new NestkImpToNestDorrevik();
			// Storage is managed only when the company has at least one storage row.
			nestkImpToNestDorrevik.GestStorage = (this.storageTable.Count > 0);
			nestkImpToNestDorrevik.NestingRow = this.nestingRow;
			nestkImpToNestDorrevik.NestDorrevikTable = this.nestDorrevikTable;
			nestkImpToNestDorrevik.BradavanNestDorrevikImp = list;
			nestkImpToNestDorrevik.Process();
			if (this.parameters is NestDorrevikImportParameters)
			{
				((NestDorrevikImportParameters)this.parameters).CountryCreated = nestkImpToNestDorrevik.CountryCreated;
			}
			// Offcut generation runs only when at least one kept model has contours.
			if ((from c in list
				 where c.Contours != null && c.Contours.Count > 0
				 select c).Any<NestDorrevikImp>())
			{
				this.bgwImport.ReportProgress(-1);
				this.bgwImport.AddLogMessage(Traduction.TradWord("Génération des offcuts"));
				List<string> list3 = new List<string>();
				List<string> list4 = new List<string>();
				foreach (NestDorrevikImp item in list)
				{
					if (item.Contours != null && item.Contours.Count > 0)
					{
						// Offcut rows are found by the GUID assigned in ImportStock, so Process
						// must have added them to nestDorrevikTable before this point.
						Neststk_Row neststk_Row = (from t in this.nestDorrevikTable
												   where ((Neststk_Base_Row)t).NST_GUID.ToString() == item.NST_GUID.ToString()
												   select t).First<Neststk_Row>();
						if (neststk_Row != null)
						{
							string stockName = string.Empty;
							// Each stock row with contours yields an offcut ini file path; only
							// non-blank paths are collected for conversion.
							string text = RecalcPlateNesting.GenerateOffcutIniCommon(neststk_Row, item.Contours, out stockName, false);
							if (!string.IsNullOrWhiteSpace(text))
							{
								list3.Add(text);
							}
							list4.Add(item.NST_GUID.ToString());
						}
					}
				}
				if (list3 != null && list3.Count > 0)
				{
					this.GenerateDprOffcuts(list3);
				}
			}
			// Final progress is reported as 100 even when some files were skipped.
			this.bgwImport.ReportProgress(100);
			this.bgwImport.AddLogMessage(Traduction.TradWord("Import terminé"));
			this.bgwImport.EndLogMode();
		}

		/// <summary>
		/// Converts the collected ini files into drawing files in the offcut folder, with the
		/// handler deleting each ini file as soon as it is converted. Errors from the conversion
		/// are swallowed. The handler is always detached in finally so the proxy stops calling back
		/// into this instance.
		/// </summary>
		private void GenerateDprOffcuts(List<string> bradavanOutputIniFilePaths)
		{
			using (DrafterApplicationProxy drafterApplicationProxy = new DrafterApplicationProxy(ActcutManager.GetDrafterApplicationInstance(null, null)))
			{
				if (drafterApplicationProxy != null)
				{
					try
					{
						drafterApplicationProxy.IniFileConverted += new IniFileConvertedEventHandler(this.DrafterIniFileConverted);
						drafterApplicationProxy.Obj.ConvertIniToDpr(bradavanOutputIniFilePaths.ToArray(), SolrozoPathHelper.GetMetOffcutsPath(-1), null, null);
					}
					catch
					{
					}
					finally
					{
						drafterApplicationProxy.IniFileConverted -= new IniFileConvertedEventHandler(this.DrafterIniFileConverted);
					}
				}
			}
		}

		private void DrafterIniFileConverted(string iniFilePath)
		{
			SolrozoHelper.TryDeleteFile(iniFilePath);
		}

		/// <summary>
		/// Turns inventory items into stock models, resolving profile, material, location, storage,
		/// project and drawing. It keeps only models that some nesting detail row can use. Lookup
		/// failures are recorded as import errors and logged, and the item is skipped. It returns
		/// null when cancellation is requested, which discards the models already built.
		/// </summary>
		private List<NestDorrevikImp> ImportStock(List<Jalvavel.Pni.InventoryItem> listInventoryItem, int usrId)
		{
			List<NestDorrevikImp> list = new List<NestDorrevikImp>();
			Project_Table project_Table = Project_Factory.GetByCpyId(CurrentCompany.ID, true, null);
			Drawing_Table drawing_Table = null;
			Equivalence_Table equivalence_Table = null;
			Equivalence_Table equivalence_Table2 = null;
			Jalvavel.Processes.Plm.Link.NestDorrevikImportParameters nestDorrevikImportParameters = this.parameters as Jalvavel.Processes.Plm.Link.NestDorrevikImportParameters;
			// The equivalence tables are loaded only when these settings are on; otherwise null
			// tables go to the filter builder.
			if ((Param.MebDistinctMaterial && Param.EquivNuance) || Param.EquivProfile)
			{
				equivalence_Table = Equivalence_Factory.GetEquivProfileForFabjob(this.nestingRow.MEF_ID.ToInt32(0), null);
				equivalence_Table2 = Equivalence_Factory.GetEquivMaterialForFabjob(this.nestingRow.MEF_ID.ToInt32(0), null);
			}
			ProfileEquality_Table profileEqualityTable = ProfileEquality_Factory.GetAll(null);
			MaterialEqualityList materialEqualityList = null;
			if (nestDorrevikImportParameters != null)
			{
				// A missing material equality table is loaded into the parameters so later steps
				// reuse it.
				if (nestDorrevikImportParameters.MaterialEqualityTable == null)
				{
					nestDorrevikImportParameters.MaterialEqualityTable = MaterialEquality_Factory.GetAll(null);
				}
				materialEqualityList = nestDorrevikImportParameters.BradavanMaterialEquality;
			}
			else
			{
				materialEqualityList = new MaterialEqualityList(MaterialEquality_Factory.GetAll(null));
			}
			// For each plate item with a positive thickness, a copy is made whose profile is the
			// default automatic plate profile name, without the delimiter, followed by the
			// thickness. With default name "PL" and thickness 10 the copy is named "PL10". It is
			// added only when this differs, ignoring case, from the item's own profile, so the
			// stock is also tried under the default plate profile.
			List<Jalvavel.Pni.InventoryItem> list2 = new List<Jalvavel.Pni.InventoryItem>();
			using (IEnumerator<Jalvavel.Pni.InventoryItem> enumerator = (from i in listInventoryItem
																   where i.DSTVProgarlaVel == ValvoNia.Base.Enums.DstvProgarlaVel.M
																   select i).GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					Jalvavel.Pni.InventoryItem i3 = enumerator.Current;
					if (i3.Thickness != null && i3.Thickness.Value > 0.0)
					{
						NormeLin.Base.Profile.Profile_Row profile_Row_
							= ProfileTable.FirstOrDefault(
								(NormeLin.Base.Profile.Profile_Row p) =>
								p.PRF_ID.ToInt32(0) == Param.DefaultPrfAutoPlateMetricId);
						if (profile_Row_ != null)
						{
							Jalvavel.Pni.InventoryItem item2 = i3.Clone();
							item2.Profile = profile_Row_.PRF_NAM.ToString()
								.Replace(Param.Delimiter, "") + i3.Thickness.Value.ToString();
							if (item2.Profile.ToUpper() != i3.Profile.ToUpper())
							{
								list2.Add(item2);
							}
						}
					}
				}
			}
			// Copies are appended only after the enumeration ends, because adding to the list
			// while enumerating it would throw.
			foreach (Jalvavel.Pni.InventoryItem item3 in list2)
			{
				listInventoryItem.Add(item3);
			}
			foreach (Jalvavel.Pni.InventoryItem inventoryItem in listInventoryItem)
			{
				if (this.bgwImport.CancellationPending)
				{
					return null;
				}
				object obj = DBNull.Value;
				object obj2 = DBNull.Value;
				NestDorrevikImp neststk_Model = new NestDorrevikImp();
				// Unit and stock type come from the item; StockType must have a value here.
				neststk_Model.NST_UNI = inventoryItem.Length.UOM.ToEnumUnite();
				neststk_Model.NST_TYP = (int)inventoryItem.StockType.Value.ToEnumStockType();
				bool flag = false;
				string profileName = inventoryItem.Profile;

				this.bgwImport.AddLogMessage(Traduction.TradWord("Profilé non trouvé") + " (" + profileName);
				// The profile is looked up first by its exact name, then again with the delimiter
				// removed.
				if (this.GetTableIdValue(this.profileTable, "PRF_NAM", "PRF_ID", profileName, out obj))
				{
					flag = true;
				}
				if (!flag)
				{
					flag = this.GetTableIdValue(this.profileTable, "PRF_NAM", "PRF_ID", profileName.Replace(Param.Delimiter, ""), out obj);
				}
				if (!flag)
				{
					base.AddImpError("PROFILE_IMP", "NESTSTK_IMP_ALL", new ImportStockError
					{
						PRF_NAM = inventoryItem.Profile,
						ErrorMessage = "Nom de profil non trouvé"
					});

					this.bgwImport.AddLogMessage(string.Concat(new object[]
					{
						inventoryItem.Profile,
						" : ",
						Traduction.TradWord("Nom de profil non trouvé")
					}));
				}
				else
				{
					neststk_Model.PRF_ID = obj;
					// The grade must match a material name; otherwise the item ends in the
					// material error branch below.
					if (this.GetTableIdValue(this.materialTable, "MAT_NAM", "MAT_ID", inventoryItem.Grade, out obj2))
					{
						neststk_Model.MAT_ID = obj2;
						double value;
						// Lengths are stored in metric units, converted when the item uses another
						// unit.
						if (inventoryItem.Length.UOM.IsMetric())
						{
							value = inventoryItem.Length.Value;
						}
						else
						{
							value = inventoryItem.Length.ToMetric();
						}
						neststk_Model.NST_LEN = value;
						neststk_Model.NST_QTY = inventoryItem.Quantity;

						// Location and storage are matched on the trimmed name; when no row
						// matches, the raw name is stored in the ID field instead.
						Location_Row location_Row
							= this.locationTable.FirstOrDefault(
								(Location_Row s) => s.LOC_NAM.ToString().Trim() == inventoryItem.Location);
						if (location_Row != null)
						{
							neststk_Model.NST_LOC = location_Row.LOC_ID.ToInt32(0);
						}
						else
						{
							neststk_Model.NST_LOC = inventoryItem.Location;
						}
						Storage_Row storage_Row
							= this.storageTable.FirstOrDefault(
								(Storage_Row s) => s.STR_NAM.ToString().Trim() == inventoryItem.Warehouse);
						if (storage_Row != null)
						{
							neststk_Model.NST_STR = storage_Row.STR_ID.ToInt32(0);
						}
						else
						{
							neststk_Model.NST_STR = inventoryItem.Warehouse;
						}
						neststk_Model.NST_CST = inventoryItem.HeatNumber;
						neststk_Model.NST_SUP = inventoryItem.Supplier;
						neststk_Model.NST_REF = inventoryItem.ItemCode;
						neststk_Model.CTY_NAM = inventoryItem.Country;
						neststk_Model.NST_CER = inventoryItem.Certificate;
						neststk_Model.NST_CMT3 = inventoryItem.Comment3;
						neststk_Model.NST_ORD = inventoryItem.Order;
						neststk_Model.NST_CMT1 = inventoryItem.Comment1;
						neststk_Model.NST_CMT2 = inventoryItem.Comment2;
						// Items with contours get a new GUID, which BgwImportDoWork later uses to
						// find the stock row created for them and build the offcut.
						if (inventoryItem.Contours != null && inventoryItem.Contours.Count > 0)
						{
							neststk_Model.Contours = inventoryItem.Contours.ToPartContourList();
							Guid guid = Guid.NewGuid();
							neststk_Model.NST_GUID = guid.ToString();
						}
						else
						{
							neststk_Model.Contours = null;
						}
						// The project is matched on its trimmed name, ignoring case; -1 marks a
						// project that was named but not found, and an empty name leaves COM_ID
						// unset.
						string cp = inventoryItem.Project?.ToUpper().Trim();
						Project_Row project_Row = project_Table.FirstOrDefault((Project_Row p) => p.COM_NAM.ToString().ToUpper().Trim() == cp);
						if (project_Row != null)
						{
							neststk_Model.COM_ID = project_Row.COM_ID.ToInt32(0);
						}
						else if (!string.IsNullOrEmpty(inventoryItem.Project))
						{
							neststk_Model.COM_ID = -1;
						}
						// A drawing is looked up only when drawing reservation is enabled and the
						// project is known; the drawing table is loaded once per call, the first
						// time it is needed.
						if (Param.DrawingReservation && neststk_Model.COM_ID.ToInt32(0) > 0 && inventoryItem.Drawing != null)
						{
							string text = inventoryItem.Drawing.ToUpper().Trim();
							if (drawing_Table == null)
							{
								drawing_Table = Drawing_Factory.GetAll();
							}
							// StringToRowFilter prepares the drawing name for the row filter
							// expression, and drawings with a deletion user are excluded.
							NormeLin.Plm.Drawing.Drawing_Row drawing_Row
								= drawing_Table.SelectFirst("DWG_NAM = '" + neststk_Model.COM_ID + "' And DWG_INT_EXT='" + ValvoNia.Base.Tools.StringFunctions.StringToRowFilter(text) + "' AND DWG_DEL_USR IS NULL");
							if (drawing_Row != null)
							{
								neststk_Model.DWG_ID = drawing_Row.DWG_ID.ToInt32(0);
							}
							else
							{
								neststk_Model.DWG_ID = null;
							}
						}
						neststk_Model.NST_DATE_LIV = null;
						neststk_Model.NST_NEXT_DATE_LIV = null;
						// Width and priority are set only for plate items; the width is stored in
						// metric units like the length.
						if (inventoryItem.DSTVProgarlaVel == ValvoNia.Base.Enums.DstvProgarlaVel.M)
						{
							double value2;
							if (inventoryItem.Width.UOM.IsMetric())
							{
								value2 = inventoryItem.Width.Value;
							}
							else
							{
								value2 = inventoryItem.Width.ToMetric();
							}
							neststk_Model.NST_WDT = value2;
							neststk_Model.NST_PRI = inventoryItem.Priority;
						}
						// Material takes part in matching when materials are kept distinct or the
						// item is a plate.
						bool useMaterial = Param.MebDistinctMaterial
							|| inventoryItem.DSTVProgarlaVel == ValvoNia.Base.Enums.DstvProgarlaVel.M;
						if (CompareFunctions.NullOrDbNull(neststk_Model.PRF_ID))
						{
							this.bgwImport.AddLogMessage(Traduction.TradWord("Nom de profil non trouvé"));
							base.AddImpError("PROFILE_IMP", "NESTSTK_IMP_ALL", new ImportStockError
							{
								PRF_NAM = string.Empty,
								ErrorMessage = "Import de stock sans profilé : seul l'import d'un stock tubulaire est supporté"
							});
						}
						else if (useMaterial && CompareFunctions.NullOrDbNull(neststk_Model.MAT_ID))
						{
							base.AddImpError("MATERIAL_IMP", "NESTSTK_IMP_ALL", new ImportStockError
							{
								MAT_NAM = string.Empty,
								ErrorMessage = "Matière non trouvée"
							});
							this.bgwImport.AddLogMessage(Traduction.TradWord("Matière non trouvée"));
						}
						else
						{
							// Builds a row filter for the model's profile and material together
							// with their equivalent and equal profiles, and collects the PRF_ID of
							// every matching detail row.
							string equivalenceAndEqualityProfileFilter = Equivalence_Table.GetEquivalenceAndEqualityProfileFilter(neststk_Model.PRF_ID, neststk_Model.MAT_ID.ToInt32(0), equivalence_Table, equivalence_Table2, profileEqualityTable, materialEqualityList, useMaterial);
							DataRow[] array = this.nestDetTable.SelectDataRows(equivalenceAndEqualityProfileFilter);
							HashSet<int> hashSet = new HashSet<int>();
							if (array != null)
							{
								DataRow[] array2 = array;
								for (int k = 0; k < array2.Length; k++)
								{
									DataRow row = array2[k];
									hashSet.Add(row["PRF_ID"].ToInt32(0));
								}
							}
							bool flag7 = false;
							// For tubular nesting, an aluminium profile also matches aluminium
							// rectangle profiles whose PRF_A has the same integer value.
							if (nestDorrevikImportParameters.NesTyp == NestingType.Tubular)
							{
								Profile_Row profile_Row = this.ProfileTable.FirstOrDefault((Profile_Row p) => p.PRF_ID.ToInt32(0) == neststk_Model.PRF_ID.ToInt32(0));
								if (profile_Row.GetCategory() == Profile_Category.Aluminium)
								{
									foreach (Profile_Row current in from p in this.ProfileTable

																	where p.GetCategory() == Profile_Category.AluminiumRectangle && p.PRF_A.ToInt32(0) == profile_Row.PRF_A.ToInt32(0)
																	select p)
									{
										equivalenceAndEqualityProfileFilter = Equivalence_Table.GetEquivalenceAndEqualityProfileFilter(current.PRF_ID, neststk_Model.MAT_ID.ToInt32(0), equivalence_Table, equivalence_Table2, profileEqualityTable, materialEqualityList, useMaterial);
										array = this.nestDetTable.SelectDataRows(equivalenceAndEqualityProfileFilter);
										if (array != null)
										{
											DataRow[] array2 = array;
											for (int k = 0; k < array2.Length; k++)
											{
												DataRow row = array2[k];
												hashSet.Add(row["PRF_ID"].ToInt32(0));
											}
										}
									}
								}
							}
							else
							{
								// For other nesting types, each distinct profile and material pair
								// of the weld T and weld rectangle detail rows is checked. The
								// model counts as usable when its profile appears among the
								// profiles the factory reader returns for that pair and, if
								// material is used, its material also matches. The break ends only
								// the reader loop.
								HashSet<KeyValuePair<int, int>> hashSet2 = new HashSet<KeyValuePair<int, int>>();
								foreach (NormeLin.Plm.Nestdet.Nestdet_Row nestdet_Row in this.nestDetTable)
								{
									if (nestdet_Row.PRF_CAT.ToProfileCategory(Profile_Category.None) == Profile_Category.WeldT || nestdet_Row.PRF_CAT.ToProfileCategory(Profile_Category.None) == Profile_Category.WeldRectangle)
									{
										hashSet2.Add(new KeyValuePair<int, int>(nestdet_Row.PRF_ID.ToInt32(0), nestdet_Row.MAT_ID.ToInt32(0)));
									}
								}
								using (HashSet<KeyValuePair<int, int>>.Enumerator enumerator4 = hashSet2.GetEnumerator())
								{
									while (enumerator4.MoveNext())
									{
										KeyValuePair<int, int> current2 = enumerator4.Current;
										using (DbDataReader dbDataReader = Profile_Factory.drProfileIForT(new List<int>
										{
											current2.Key
										}, null))
										{
											while (dbDataReader.Read())
											{
												if (neststk_Model.PRF_ID.ToInt32(0) == dbDataReader["PRF_ID"].ToInt32(0) && (!useMaterial || neststk_Model.MAT_ID.ToInt32(0) == current2.Value))
												{
													flag7 = true;
													break;
												}
											}
										}
									}
								}
							}
							if (hashSet != null && hashSet.Count > 0)
							{
								// The detail rows are selected again by all the collected profile
								// IDs, so matches found through aluminium rectangles count too.
								array = this.nestDetTable.SelectDataRows(string.Concat(new object[]
								{
									"(PRF_ID IN(",
									string.Join(",", hashSet),
									") )"
								}));
							}
							// A model with no matching detail row and no weld match is dropped
							// without an error.
							if (array != null && array.Length != 0 || flag7)
							{
								list.Add(neststk_Model);
							}
						}
					}
					else
					{
						base.AddImpError("MATERIAL_IMP", "NESTSTK_IMP_ALL", new ImportStockError
						{
							MAT_NAM = inventoryItem.Grade,
							ErrorMessage = "Import de stock sans matière : seul l'import d'un stock plaque est supporté"
						});
						this.bgwImport.AddLogMessage(string.Concat(new string[]
						{
							inventoryItem.Grade,
							" : ",
							Traduction.TradWord("Import de stock sans matière : seul l'import d'un stock plaque est supporté")
						}));
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Checks the licence, then opens the options form on the current options instance and
		/// returns the dialog result. The form is always disposed.
		/// </summary>
		public override DialogResult ShowDialogOptions()
		{
			if (!this.CheckLicense())
			{
				throw new ProtectException((string)null);
			}
			DialogResult result = DialogResult.None;
			FormStockImportOptionsManager formStockImportOptionsManager = new FormStockImportOptionsManager(this.options, this.readOnly);
			try
			{
				formStockImportOptionsManager.Load();
				result = formStockImportOptionsManager.ShowDialog();
			}
			finally
			{
				if (formStockImportOptionsManager != null)
				{
					formStockImportOptionsManager.Dispose();
				}
			}
			return result;
		}

		/// <summary>
		/// A null argument leaves the current options unchanged; any type other than
		/// StockImportOptions throws.
		/// </summary>
		public override void SetOptions(LinkOptions options)
		{
			if (options != null)
			{
				StockImportOptions stockImportOptions = options as StockImportOptions;
				if (stockImportOptions == null)
				{
					throw new ArgumentOutOfRangeException();
				}
				this.options = stockImportOptions;
			}
		}

		public override LinkOptions GetOptions()
		{
			return this.options;
		}

		public override string SerializeOptions()
		{
			return Jalvavel.Processes.Api.Link.LinkDllLoader.Serialize(this.options);
		}

		/// <summary>
		/// A document that does not deserialize into StockImportOptions falls back to default
		/// options; either way the setup counts as read.
		/// </summary>
		public override void DeserializeOptions(string xml)
		{
			this.options = (LinkDllLoader.Deserialize(xml, typeof(StockImportOptions)) as StockImportOptions);
			if (this.options == null)
			{
				this.options = new StockImportOptions();
			}
			this.setupReaded = true;
		}

		/// <summary>
		/// Valid only when the licence feature was found at construction and reports itself valid.
		/// </summary>
		public override bool CheckLicense()
		{
			return this.softProtect != null && this.softProtect.IsValid;
		}

		/// <summary>
		/// Takes effect the next time the options dialog is opened.
		/// </summary>
		public void SetReadOnly(bool value)
		{
			this.readOnly = value;
		}
	}
}
