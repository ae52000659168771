/*
 * Asks a web service for stock that matches the pieces of the current nesting job and imports the
 * reply as nesting stock. OnBeforeStartConversion groups the nesting detail rows into request
 * headers and passes them to StartWebApiDialog. StartWebApiDialog posts them as JSON, turns the
 * reply into PNI inventory items, saves them to a temporary file and stores that path in filePath.
 * BgwImportDoWork later reads that file on the background worker and maps each item through
 * CreateImportObjectsFromParsedPni. It keeps only the items that fit the job's details and hands
 * them to NestkImpToNestDorrevik. The connection settings come from the ExportOptions in _options,
 * and the license check guards both the import and the options dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Newtonsoft.Json;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Dstv;
using NormeLin.Base.Company;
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
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link.Exceptions;
using Jalvavel.Forms.Plm.Import.Objects;
using Jalvavel.Interfaces.Garledor.Export;
using VelviLor;
using Jalvavel.Pni;
using Jalvavel.Pni.Serialization;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
using Jalvavel.Processes.Plm.Met;
using Jalvavel.Processes.Plm.Pni;
using Jalvavel.Processes.Plm.WebApiTools.BaseData;

namespace Jalvavel.Interfaces.Garledor.ImportGetStock
{
    /// <summary>
  /// Class StockImport
  /// </summary>
  public class StockImport : NestDorrevikImport, INestDorrevikImport, ILinkImport, ILinkDataImport, ILinkObject, SOLVEVANReadOnly
  {
    /// <summary>
    /// Set only when Manager is initialized at construction; it stays null otherwise, so
    /// CheckLicense returns false.
    /// </summary>
    FeatureInfo _licenseInfo;
    /// <summary>
    /// Loaded for the current company at the start of BgwImportDoWork. Storage names are resolved
    /// to ids from it, and its row count decides GestStorage.
    /// </summary>
    Storage_Table _storageTable;
    /// <summary>
    /// Loaded at the start of BgwImportDoWork and used to turn an item's location name into a
    /// location id.
    /// </summary>
    Location_Table _locationTable;
    /// <summary>
    /// Set through SetReadOnly and passed only to the options form.
    /// </summary>
    bool _readOnlyMode;
    /// <summary>
    /// Holds the web service host, port, entry point and credentials read by StartWebApiDialog;
    /// replaced by SetOptions or DeserializeOptions.
    /// </summary>
    ExportOptions _options;

    /// <summary>
    /// Initializes a new instance of the <see cref="StockImport"/> class.
    /// </summary>
    public StockImport()
      : base()
    {
      // Without an initialized Manager the feature list is not read, so the instance stays
      // unlicensed.
      if (Manager.Initialized)
      {
        _licenseInfo = Manager.CompleteFeatureInfoList[Features.CustomInterface];
      }
      // Gives _options a default value so StartWebApiDialog and GetOptions never see null before
      // options are set.
      _options = new ExportOptions();
    }

    /// <summary>
    /// Gets a value indicating whether this instance has options.
    /// </summary>   
    /// <value><c>true</c> if this instance has options; otherwise, <c>false</c>.</value>
    public override bool HasOptions
    {
      get { return true; }
    }

    /// <summary>
    /// Gets the name of the converter.
    /// </summary>
    /// <value>The name.</value>
    public override string Name
    {
      get { return "SAR Get Stock"; }
    }

    /// <summary>
    /// Gets a value indicating whether this instance needs only one file as output name.
    /// </summary>
    public override bool SingleFile
    {
      get { return false; }
    }

    /// <summary>
    /// Gets a value indicating whether to look in sub folders.
    /// </summary>
    /// <value>
    ///   <c>true</c> if look in sub folders; otherwise, <c>false</c>.
    /// </value>
    public override bool LookInSubFolders
    {
      get { return false; }
    }

    /// <summary>
    /// Gets the profile table from memory.
    /// </summary>
    /// <value>The profile table.</value>
    private Profile_Table ProfileTableInMemory
    {
      get
      {
        // Lazy load: if BgwImportDoWork has already copied a profile table from the parameters
        // into profileTable, that table is returned as is. Otherwise every profile is fetched
        // once, and the primary key is set only on that fetched table.
        if (null == profileTable)
        {
          profileTable = Profile_Factory.GetAll();
          profileTable.SetPrimaryKey(Profile_Table.PRF_ID);
        }
        return profileTable;
      }
    }

    #region INestDorrevikImport Members

    /// <summary>
    /// Gets the file filter used by LinkImport to find to converter input files in folder.
    /// </summary>
    /// <returns>Format: &quot;File Name (*.extention)|*.extention&quot;. Return null if no file search needed.<br />
    /// Example: return &quot;MS Excel 2003 File (*.xls)|*.xls&quot;;
    /// </returns>
    public override string GetFileFilter()
    {
      // No folder search is done; the input file is made by OnBeforeStartConversion from the web
      // service reply.
      return null;
    }  

    /// <summary>
    /// Returns false when no detail row has a positive quantity, so conversion stops without
    /// calling the service; otherwise it returns the result of the web call.
    /// </summary>
    protected override bool OnBeforeStartConversion()
    {
      var instanceData = new StockImportInputData();
      string prjName;
      StockImportInputDataElement detail = null;
      // Distinct project names, so the projects can be fetched in one query instead of one per
      // detail row.
      var bradavanComName = new HashSet<string>();
      // Maps a project name to its COM_OBJ value, which is sent as IDExterne.
      var prjDic = new Dictionary<string, string>();
      
      foreach (Nestdet_Row detRow in  nestDetTable)
      {
        bradavanComName.Add(detRow.COM_NAM.ToString());
      }

      if (bradavanComName.Count > 0)
      {
        foreach (Project_Row prjRow in Project_Factory.GetByCpyAndNamesWithoutStd(CurrentCompany.ID, bradavanComName))
        {
          prjName = prjRow.COM_NAM.ToString();
          string prjObj = prjRow.COM_OBJ.ToString();
          // If the query returns the same name twice, the first COM_OBJ wins and Add does not
          // throw on the duplicate key.
          if (!prjDic.ContainsKey(prjName))
          {
            prjDic.Add(prjName, prjObj);
          }
        }
      }

      foreach (var detRow in nestDetTable)
      {          
        prjName = detRow.COM_NAM.ToString();
          
        // Rows with zero or negative quantity neither create a header nor widen an existing one.
        if (detRow.NED_QTY.ToInt32() > 0)
        {
          // Rows whose project was not found get an empty IDExterne, so all such rows share
          // headers with each other.
          string prjObj = prjDic.ContainsKey(prjName) ? prjDic[prjName] : "";

          // Rows without a positive width are matched by profile name, grade and project. Rows
          // with a width are matched by grade, project and PRF_A within 0.001 of the header's
          // ThicknessMin, so a PRF_A of 10 and one of 10.0004 share a header whatever their
          // profile name.
          if (detRow.PCE_WDT.ToDouble() <= 0)
          {
            detail = instanceData.Headers.Find(Flt => Flt.Profile == detRow.PRF_NAM.ToString() && Flt.Grade == detRow.MAT_NAM.ToString() && Flt.IDExterne == prjObj);
          }
          else
          {
            detail = instanceData.Headers.Find(Flt1 => Flt1.Grade == detRow.MAT_NAM.ToString() && System.Math.Abs(detRow.PRF_A.ToDouble() - Flt1.ThicknessMin) < 0.001 && Flt1.IDExterne == prjObj);
          }

          if (null == detail)
          {
            detail = new StockImportInputDataElement();
            instanceData.Headers.Add(detail);
            // A category value that cannot be parsed falls back to Undefined before the DSTV code
            // is derived.
            var profileCategory = detRow.PRF_CAT.ToProfileCategory(Profile_Category.Undefined);
            // Sheets are sent with the literal code "PLT"; every other category goes through the
            // DSTV converter.
            if (profileCategory == Profile_Category.Sheet) { detail.DSTVProgarlaVel = "PLT"; }
            else { detail.DSTVProgarlaVel = DstvConverter.ConvertPrf_CAM_TO_DSTV(profileCategory).ToDstvProgarlaVel().ToString(); }
            detail.IDExterne = prjObj;
            detail.ProfileGroup = profileCategory.ToString();
            if (detRow.PCE_WDT.ToDouble() <= 0)
            {
              detail.Profile = detRow.PRF_NAM.ToString();
            }
            else
            {
              // Plate headers take their profile text and both thickness bounds from PRF_A, which
              // is why the plate lookup above compares ThicknessMin.
              detail.Profile = string.Format("{0} {1}", "IPE", detRow.PRF_A.ToDouble());
              detail.ThicknessMin = detail.ThicknessMax = detRow.PRF_A.ToDouble();
            }
            detail.Grade = detRow.MAT_NAM.ToString();
            // The first row of a header sets equal min and max values; later rows only widen them.
            detail.LengthMin = detRow.PCE_LEN.ToDouble();
            detail.LengthMax = detRow.PCE_LEN.ToDouble();
            if (detRow.PCE_WDT.ToDouble() > 0)
            {
              detail.WidthMin = detRow.PCE_WDT.ToDouble();
              detail.WidthMax = detRow.PCE_WDT.ToDouble();
            }
          }
          else
          {
            // Example: lengths 6000 then 4500 on the same header leave LengthMin at 4500 and
            // LengthMax at 6000.
            detail.LengthMin = System.Math.Min(detail.LengthMin, detRow.PCE_LEN.ToDouble());
            detail.LengthMax = System.Math.Max(detail.LengthMax, detRow.PCE_LEN.ToDouble());
            // Widths are widened only from rows with a positive width, so a header created from a
            // bar row keeps its default width bounds.
            if (detRow.PCE_WDT.ToDouble() > 0)
            {
              detail.WidthMin = System.Math.Min(detail.WidthMin, detRow.PCE_WDT.ToDouble());
              detail.WidthMax = System.Math.Max(detRow.PCE_WDT.ToDouble(),detail.WidthMax);
            }
          }
        }
      }

      // No request is sent when every detail row was skipped.
      if (instanceData.Headers.Count == 0) { return false; }

      return StartWebApiDialog(instanceData);
    }

    /// <summary>
    /// Returns true only after the reply has been saved and filePath points to it. Any exception,
    /// including the ones thrown here for an empty reply or an empty result, is shown in a message
    /// box and turns into false.
    /// </summary>
    bool StartWebApiDialog(StockImportInputData data)
    {
      try
      {
        string inputDataJson = JsonConvert.SerializeObject(data);

        // The caller is disposed when the using block ends, which is after the reply has been
        // fully converted and saved.
        using (var ep = new WaEntryPointCaller(
        new WaBaseData(this._options.PcName, this._options.PcPort, this._options.EntryPointInp,
          false,
          this._options.UserName, this._options.UserPwd),
          false,
          // The other version's Ntlm (the user and password of the options) as Basic, this caller's user-and-password method.
          WaEntryPointCaller.AuthMethod.Basic))
        {
          // The other version's third argument named the call ("Get SAR Stock"); here it is the body's media type: JSON.
          var httpOutput =
            ep.HttpPost(null, inputDataJson, "application/json");

          // An empty or null reply is treated as an error and reported through the catch below.
          if (!string.IsNullOrEmpty(httpOutput))
          {
            // A JSON body of null yields a null object here, which leads to the "WebApiException"
            // branch.
            StockImportOutputData data2 = JsonConvert.DeserializeObject<StockImportOutputData>(httpOutput);

            ProductionNestingIntegration pni = null;
            if (null != data2)
            {
              pni = new ProductionNestingIntegration();
              foreach (var header in data2.Headers)
              {
                // Each reply item becomes one inventory item, and every item takes its profile,
                // grade, DSTV code and profile group from the header around it.
                foreach (var item in header.Items)
                { 
                  var pniItem = new InventoryItem();
                  pniItem.Profile = header.Profile;
                  pniItem.Grade = header.Grade;
                  // Every imported item is marked as a remnant, whatever the service returns.
                  pniItem.StockType = Jalvavel.Pni.StockType.Remnant;
                  // If the header's code does not parse, dp keeps the enum's default value and the
                  // item is still added.
                  Enum.TryParse(header.DSTVProgarlaVel, out DstvProgarlaVel dp);
                  pniItem.DSTVProgarlaVel = dp;
                  // Lengths from the service are taken as millimetres; width and thickness reuse
                  // this unit only for DSTV code B.
                  pniItem.Length.UOM = UOM.mm;
                  pniItem.Length.Value = item.Length;
                  pniItem.Quantity = item.Quantity;
                  pniItem.HeatNumber = item.Batch;
                  pniItem.Location = item.StorageLoc;
                  // The profile group and the plant have no item field of their own, so they are
                  // carried in the two comment fields.
                  pniItem.Comment1 = header.ProfileGroup;
                  pniItem.Comment2 = item.Plant;
                  pniItem.ItemCode = item.MaterialNumber;
                  // Only items with DSTV code B get a width and a thickness; other items leave
                  // them unset.
                  if (dp == DstvProgarlaVel.B)
                  {
                    pniItem.Width.Value = item.Width;
                    pniItem.Thickness.Value = item.Thickness;
                    pniItem.Width.UOM = pniItem.Length.UOM;
                    pniItem.Thickness.UOM = pniItem.Length.UOM;
                  }

                  pni.InventoryItems.Add(pniItem);
                }
              }
            }

            if (null != pni)
            {
              // The file lives at a fixed path in the user's temp folder, so each run overwrites
              // the previous result.
              var dorrevikImport = string.Format("{0}GetStock.pni", Path.GetTempPath());

              try
              {
                // The old file is deleted before saving. Any I/O or serialization failure returns
                // false without a message, unlike the other errors in this method.
                if (File.Exists(dorrevikImport)) { File.Delete(dorrevikImport); }
                PniSerializer.Save(pni, dorrevikImport);
              }
              catch
              {
                return false;
              }

              // This single file is the only entry BgwImportDoWork loops over.
              this.filePath = new[] { dorrevikImport };
              return true;
            }
            else
            {
              throw new Exception("WebApiException");
            }
          }
          else
          {
            throw new Exception("HTTP NORESULT");
          }
        }
      }
      catch (System.Exception e)
      {
        ElnoRa.MessageBox.Show(e);
        return false;
      }
    }

    protected string DebugBuildFictiousResult(StockImportInputData inpData)
    {
      StockImportOuputDataElement outDtl2 = null;
      var output = new StockImportOutputData();
      int wtrId = 0;
      foreach (var inpElm in inpData.Headers)
      {
        outDtl2 = output.Headers.Find(o => o.Profile == inpElm.Profile && o.Grade == inpElm.Grade && o.DSTVProgarlaVel == inpElm.DSTVProgarlaVel);
        if (null ==  outDtl2)
        {
          outDtl2 = new StockImportOuputDataElement();
          outDtl2.ProfileGroup = inpElm.ProfileGroup;
          outDtl2.Profile = inpElm.Profile;
          outDtl2.DSTVProgarlaVel = inpElm.DSTVProgarlaVel;
          outDtl2.Grade = inpElm.Grade;
          output.Headers.Add(outDtl2);
        }
        for (int i = 0; i < 2; i++)
        {
          var outElm = new StockImportOuputDataElementItem();
          outElm.Plant = "SARCAL" + (++wtrId).ToString();
          outElm.StorageLoc = "ECH4FBE" + wtrId.ToString();
          outElm.Batch = "LOT" + wtrId.ToString();
          outElm.MaterialNumber = "56165-165678-6464";
          outElm.Quantity = 5; 
          outElm.Length = 6000;
          if (outDtl2.DSTVProgarlaVel == "PLT" )
          {
            outElm.Width = inpElm.WidthMax;
            outElm.Thickness = inpElm.ThicknessMax;
          }
          outDtl2.Items.Add(outElm);
        }
      }

      return JsonConvert.SerializeObject(output);
    }

    /// <summary>
    /// Launch Import Process.
    /// </summary>
    /// <exception cref="ProtectException">If no license</exception>
    /// <exception cref="ArgumentNullException">If parameters == null</exception>
    /// <exception cref="ArgumentOutOfRangeException">bgwImport_DoWork() Unexpected object type for parameter object.</exception>
    protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
    {
      NestkImpToNestDorrevik nk;
      var bradavanImport = new List<NestDorrevikImp>();
      // Both tables are loaded before the license and parameter checks, so they are filled even
      // when those checks throw.
      _storageTable = Storage_Factory.GetForCompany(CurrentCompany.ID);
			_locationTable = Location_Factory.GetForCurrentCompany();

      // Logging is switched on before any check, so the checks and the per-file steps that follow
      // can write messages.
      bgwImport.StartLogMode(false);
			bgwImport.LogEnabled = true;

			// The license is checked before the parameters; an unlicensed run throws
			// ProtectException even without parameters.
			if (!CheckLicense()) { throw new ProtectException(); }
			if (null == parameters) { throw new ArgumentNullException(); }

			// The as-cast turns parameters of any other type into null, which makes the check
			// below throw ArgumentOutOfRangeException.
			parameters = parameters as NestDorrevikImportParameters;
			if (null != parameters)
			{
				// Copies the job's tables into the base fields. Replacing profileTable here also
				// changes what ProfileTableInMemory returns later.
				this.nestingRow = ((NestDorrevikImportParameters)this.parameters).NestingRow;
				this.treatmentTable = ((NestDorrevikImportParameters)this.parameters).TreatmentTable;
				this.profileTable = ((NestDorrevikImportParameters)this.parameters).ProfileTable;
				this.nestItemTable = ((NestDorrevikImportParameters)this.parameters).NestItemTable;
				this.nestDorrevikTable = ((NestDorrevikImportParameters)this.parameters).NestDorrevikTable;
				this.nestDetTable = ((NestDorrevikImportParameters)this.parameters).NestDetTable;
				this.materialTable = ((NestDorrevikImportParameters)this.parameters).MaterialTable;
				this.fabjobTable = ((NestDorrevikImportParameters)this.parameters).FabJobTable;
			}

			if (null == parameters) { throw new ArgumentOutOfRangeException(); }
			var userId = LinkRow.GetUserId();
			// Cancellation is checked before each file, inside the try block and again after each
			// file, and each check stops the whole run.
			for (int i = 0; i < filePath.Length; i++)
			{
				if (bgwImport.CancellationPending)
				{
					e.Cancel = true;
					return;
				}

				try
				{
					if (bgwImport.CancellationPending)
					{
						e.Cancel = true;
						return;
					}
					bool impOk = false;
					bgwImport.AddLogMessage(string.Empty);
          bgwImport.AddLogMessage(String.Format(Traduction.TradWord("Serveur Pni retourné json: Cession des {0}, réponse: non {0}"), filePath[i]));
           
          // Récupération du pni en mode file.

          var parsedItems = PniSerializer.Open(filePath[i], ref impOk);
					// A file that cannot be read cancels the whole run. Progress is i*100/count,
					// so with two files the second reports 50.
					if (!impOk)
					{
						bgwImport.ReportProgress(i * 100 / filePath.Length,
							new BackgroundWorkerUserState("", false, eProgressBarItemColor.Error));
						bgwImport.AddLogMessage("Cannot read file " + filePath[i]);
						e.Cancel = true;
						return;
					}
					// A file with no inventory items also cancels the run, unlike a failed
					// conversion below, which only logs a message.
					if (null == parsedItems || null == parsedItems.InventoryItems
						|| parsedItems.InventoryItems.Count == 0)
					{
						bgwImport.ReportProgress(i * 100 / filePath.Length,
							new BackgroundWorkerUserState("", false, eProgressBarItemColor.Error));
						bgwImport.AddLogMessage("Empty file " + filePath[i]);
						e.Cancel = true;
						return;
					}
					// A conversion error is logged with the 1-based file index and leaves newImp
					// null, so the file is logged as empty and the loop goes on.
					List<NestDorrevikImp> newImp = null;
					try
					{
						newImp = CreateImportObjectsFromParsedPni(parsedItems.InventoryItems, userId.ToInt32());
					}
					catch (Exception ex)
					{
            bgwImport.AddLogMessage(new LineImportException(i + 1, 0, ex));
					}
					// newImp is also null when CreateImportObjectsFromParsedPni stops on
					// cancellation; the check after Dispose then ends the run.
					if (null != newImp)
					{
						bradavanImport.AddRange(newImp);
					}
					else
					{
            bgwImport.AddLogMessage("Empty file " + filePath[i]);
					}
					// Releases the parsed PNI before the next file is read.
					parsedItems.Dispose();
					parsedItems = null;
					if (bgwImport.CancellationPending) { e.Cancel = true; return; }
					bgwImport.ReportProgress(i * 100 / filePath.Length,
						new BackgroundWorkerUserState("", false, eProgressBarItemColor.Normal));
				}
				catch (System.Exception iex)
				{
					// An unexpected error on one file is logged and shown as an error in the
					// progress bar, and the loop moves on to the next file.
					bgwImport.AddLogMessage(iex);
					bgwImport.AddLogMessage(string.Empty);
					bgwImport.AddLogMessage(Traduction.TradWord(@"Traduction.TradWord(#_(""Erreur"")_#)"));
					bgwImport.ReportProgress(i * 100 / filePath.Length, new BackgroundWorkerUserState(@"Traduction.TradWord(#_(""Erreur"")_#)", true, eProgressBarItemColor.Error));
				}
			}

			// pour la premiere importation, aucune affectation client dans les qualites n'est visible
			// donc on ignore tous les clients non affectes a un metier pour l'importation
			List<int> bradavanComId = nestDetTable.Select(c => c.COM_ID.ToInt32()).Distinct().ToList();
			// Example: if the detail rows use projects 5 and 7, items with COM_ID 9, or -1 for an
			// unknown project name, are dropped, while items with project 0 are kept.
			bradavanImport = bradavanImport.Where(c => bradavanComId.Contains(c.COM_ID.ToInt32()) || c.COM_ID.ToInt32() == 0).ToList();

			// The converter receives only the filtered list, with storage handling turned on when
			// the company has at least one storage.
			nk = new NestkImpToNestDorrevik();
			nk.GestStorage = (_storageTable.Count > 0);
			nk.BradavanNestDorrevikImp = bradavanImport;
			nk.NestingRow = nestingRow;
			nk.NestDorrevikTable = nestDorrevikTable;
			nk.Process();
			// Passes the converter's CountryCreated value back to the caller through the
			// parameters object.
			if (parameters is NestDorrevikImportParameters)
			{
				((NestDorrevikImportParameters)this.parameters).CountryCreated = nk.CountryCreated;
			}
			//Creation des fichier decoupe
			if (bradavanImport.Any(dorrevikImp => dorrevikImp.Contours != null && dorrevikImp.Contours.Count > 0))
			{
				bgwImport.ReportProgress(-1);
				bgwImport.AddLogMessage(Traduction.TradWord("Création des fichiers d'offcut"));

				List<string> generatedOffcut = new List<string>();
				List<string> processedFiles = new List<string>();

				// Each item with contours is matched by the NST_GUID given to it in
				// CreateImportObjectsFromParsedPni, and an offcut is generated from its contours.
				foreach (var item in bradavanImport)
				{
					if (item.Contours != null && item.Contours.Count > 0)
					{
						var stdDorrevikI = nestDorrevikTable.First(t => t.NST_GUID.ToString() == item.NST_GUID.ToString());
						if (stdDorrevikI != null)
						{
							var offcutFile = string.Empty;
							var result = RecalcPlateNesting.GenerateOffcutIniCommon(stdDorrevikI, item.Contours,
								out offcutFile);
							// Blank results are not collected, so only offcuts that produced a
							// result go on to packing.
							if (!string.IsNullOrWhiteSpace(result))
							{
								generatedOffcut.Add(result);
							}
							processedFiles.Add(item.NST_GUID.ToString());
						}
					}
				}
				if (generatedOffcut != null && generatedOffcut.Count > 0)
				{
					PackOffcuts(generatedOffcut);
				}
			}
		
			bgwImport.ReportProgress(100);
			bgwImport.AddLogMessage(Traduction.TradWord("Import stocks terminé."));

      bgwImport.EndLogMode();
    }

    private void PackOffcuts(List<string> offcutList)
    {
    }

	  private void UnPackOffcuts(string packedFile)
	  {
		  
	  }
		#region Filling NestDorrevikImp object list

		/// <summary>
		/// Maps inventory items to NestDorrevikImp objects. Items whose profile or grade is not
		/// found are logged and skipped, and the rest are kept only if they fit the job's detail
		/// rows. The passed list is extended with derived plate items, and the method returns null
		/// on cancellation.
		/// </summary>
		private List<NestDorrevikImp> CreateImportObjectsFromParsedPni(List<InventoryItem> inventoryItems, int userId)
		{
			// Projects of the current company, searched below by item project name.
			var proTable = Project_Factory.GetByCpyId(CurrentCompany.ID, true);
			{
        Drawing_Table drawTable = null;
        Equivalence_Table equivProfileTable = null;
        Equivalence_Table equivMaterialTable = null;

        // The equivalence tables are loaded only under these settings; otherwise null tables are
        // passed to the filter builder.
        if ((Param.MebDistinctMaterial && Param.EquivNuance) || Param.EquivProfile)
        {
          equivProfileTable = Equivalence_Factory.GetEquivProfileForFabjob(nestingRow.MEF_ID.ToInt32());
          equivMaterialTable = Equivalence_Factory.GetEquivMaterialForFabjob(nestingRow.MEF_ID.ToInt32());
        }

		    ProfileEquality_Table tabProfileEquivalence =
            ProfileEquality_Factory.GetAll();
        MaterialEqualityList matEquivalence = null;
        // With job parameters, the shared material equality table is loaded once and cached on
        // them. Without parameters, a fresh list is built from every material equality.
        var naop = parameters as NestDorrevikImportParameters;
        if (null != naop)
        {
          if (naop.MaterialEqualityTable == null)
          {
            naop.MaterialEqualityTable = MaterialEquality_Factory.GetAll();
          }

          matEquivalence = naop.BradavanMaterialEquality;
        }
        else
        {
          matEquivalence = new MaterialEqualityList(MaterialEquality_Factory.GetAll());
        }

        // Holds extra copies of plate items whose profile is rebuilt from the default plate
        // profile and the item's thickness.
        List<InventoryItem> bradavanNewProf = new List<InventoryItem>();
        foreach (InventoryItem parsedItem in inventoryItems.Where(i=> i.DSTVProgarlaVel == DstvProgarlaVel.B))
       {
			    // Only items with a positive thickness get a derived copy.
			    if (null != parsedItem.Thickness && parsedItem.Thickness.Value > 0d)
          {
			      // The default plate profile is chosen by Param.DefaultPrfAutoPlateMetricId; if
			      // no profile has that id, no copy is made.
			      Profile_Row prfRow = ProfileTableInMemory
			        .FirstOrDefault(p => p.PRF_ID.ToInt32() == Param.DefaultPrfAutoPlateMetricId);

					  if (prfRow != null)
					  {
					    var newPrf = parsedItem.Clone();
					    // The new name is the default profile name with CuleaConstantes.PLT
					    // removed, followed by the thickness.
					    newPrf.Profile = prfRow.PRF_NAM.ToString().Replace(CuleaConstantes.PLT, "") +
					                     parsedItem.Thickness.Value.ToString();

					    // The names are compared without regard to case, so an item already named
					    // this way is not duplicated.
					    if (newPrf.Profile.ToUpper() != parsedItem.Profile.ToUpper())
					      bradavanNewProf.Add(newPrf);
					  }
			    }
       }

       // The copies are appended only after the scan, because adding to inventoryItems while Where
       // enumerates it would throw InvalidOperationException.
       foreach (var profile in bradavanNewProf)
       {
         inventoryItems.Add(profile);
       }

				List<NestDorrevikImp> bradavanNestDorrevikImp = new List<NestDorrevikImp>();
        // Parcours de la liste d'InventoryItem.
        foreach (InventoryItem inventoryItem in inventoryItems)
        {
          // Cancellation discards every object built so far and returns null.
          if (bgwImport.CancellationPending)
          {
            return null;
          }
          NestDorrevikImp nestDorrevikImp = new NestDorrevikImp();
          #region Profile
          bool retour;
          object objData = DBNull.Value;
          string strCpdSelect = inventoryItem.Profile;
          // The unit and the stock type are set before the lookups, so they are filled even on
          // items that are skipped later.
          nestDorrevikImp.NST_UNI = inventoryItem.Length.UOM.ToEnumUnite();
          nestDorrevikImp.NST_TYP = (int)inventoryItem.StockType.Value.ToEnumStockType();
          // The profile is first looked up by its exact name, then again with every
          // CuleaConstantes.SEPARATEUR removed.
          retour = GetTableIdValue(profileTable, CuleaConstantes.FIELD_PRFNAM, CuleaConstantes.FIELD_PRFID, strCpdSelect, out objData);
          if (!retour)
          {
            retour = GetTableIdValue(profileTable, CuleaConstantes.FIELD_PRFNAM, CuleaConstantes.FIELD_PRFID, strCpdSelect.Replace(CuleaConstantes.SEPARATEUR, ""), out objData);
          }

          if (retour)
          {
            nestDorrevikImp.PRF_ID = objData;
            // Si la matiere est renseigne.

            if (GetTableIdValue(materialTable, CuleaConstantes.FIELD_MATNAM, CuleaConstantes.FIELD_MATID, inventoryItem.Grade, out objData))
            {
              nestDorrevikImp.MAT_ID = objData;

              // Lengths that are not metric are converted, so NST_LEN is always metric.
              if (UomExtensions.IsMetric(inventoryItem.Length.UOM))
              {
                nestDorrevikImp.NST_LEN = inventoryItem.Length.Value;
              }
              else
              {
                nestDorrevikImp.NST_LEN = inventoryItem.Length.ToMetric();
              }

              nestDorrevikImp.NST_QTY = inventoryItem.Quantity;

              // A location name that matches a location row after trimming stores that row's id;
              // otherwise the raw name is stored in NST_LOC.
              var locRow = _locationTable.FirstOrDefault(s => s.LOC_NAM.ToString().Trim() == inventoryItem.Location);
              if (null != locRow)
              {
                nestDorrevikImp.NST_LOC = locRow.LOC_ID.ToInt32();
              }
              else
              {
                nestDorrevikImp.NST_LOC = inventoryItem.Location;
              }
              // Warehouses follow the same rule: the storage id when a storage name matches,
              // otherwise the raw text.
              var strRow = _storageTable.FirstOrDefault(s => s.STR_NAM.ToString().Trim() == inventoryItem.Warehouse);
              if (null != strRow)
              {
                nestDorrevikImp.NST_STR = strRow.STR_ID.ToInt32();
              }
              else
              {
                nestDorrevikImp.NST_STR = inventoryItem.Warehouse;
              }

              nestDorrevikImp.NST_CST = inventoryItem.HeatNumber; // Colada
              nestDorrevikImp.NST_CMT1 = inventoryItem.Comment1;
              nestDorrevikImp.NST_CMT2 = inventoryItem.Comment2;
              nestDorrevikImp.NST_CMT3 = inventoryItem.Comment3;
              nestDorrevikImp.NST_REF = inventoryItem.ItemCode;
              nestDorrevikImp.NST_ORD = inventoryItem.Order;
              nestDorrevikImp.NST_SUP = inventoryItem.Supplier;
              nestDorrevikImp.NST_CER = inventoryItem.Certificate; // Certif
              nestDorrevikImp.CTY_NAM = inventoryItem.Country;
              // Only items with contours get a new GUID. The offcut step in BgwImportDoWork uses
              // that GUID to find their nestDorrevikTable row.
              if (inventoryItem.Contours != null && inventoryItem.Contours.Count > 0)
              {
                nestDorrevikImp.Contours =
                  inventoryItem.Contours
                    .ToPartContourList();
                nestDorrevikImp.NST_GUID = Guid.NewGuid().ToString();
              }
              else
              {
                nestDorrevikImp.Contours = null;
              }

              #region Project

              // Project names are compared trimmed and without regard to case. An item with no
              // project leaves COM_ID as it is, and an unknown project name sets COM_ID to -1.
              var prjRow = proTable.FirstOrDefault(p => p.COM_NAM.ToString().ToUpper().Trim() == inventoryItem.Project?.ToUpper().Trim());
  
              if (null != prjRow)
              {
                nestDorrevikImp.COM_ID = prjRow.COM_ID.ToInt32();
              }
              else if (!string.IsNullOrEmpty(inventoryItem.Project))
              {
                nestDorrevikImp.COM_ID = -1;
              }

              #endregion
              // Si la Reservation est active.
              if (Param.DrawingReservation && nestDorrevikImp.COM_ID.ToInt32() > 0)
              {
                // Recherche de l'id du dessin.
                if (inventoryItem.Drawing != null)
                {
                  // The drawing is looked up only when reservation is on and the project id is
                  // positive. The name is escaped for the row filter, and the descending COM_ID
                  // sort puts a project-specific drawing ahead of one with COM_ID 0.
                  string drawingName = inventoryItem.Drawing.ToUpper().Trim();
                  if (null == drawTable)
                  {
                    drawTable = Drawing_Factory.GetAll();
                  }
                  Drawing_Row drawRow = drawTable.Select("(COM_ID=" + nestDorrevikImp.COM_ID + " OR COM_ID=0)" + " AND DWG_NAM='" + drawingName.StringToRowFilter() + "'", "COM_ID DESC").FirstOrDefault();
                  if (drawRow != null)
                  {
                    nestDorrevikImp.DWG_ID = drawRow.DWG_ID.ToInt32();
                  }
                  else
                  {
                    nestDorrevikImp.DWG_ID = null;
                  }
                }
              }
              // Both delivery dates are cleared on every imported item.
              nestDorrevikImp.NST_DATE_LIV = null;
              nestDorrevikImp.NST_NEXT_DATE_LIV = null;
              // Width and priority are filled only for DSTV code B, and the width is converted to
              // metric the same way as the length.
              if (inventoryItem.DSTVProgarlaVel == DstvProgarlaVel.B)
              {
                if (UomExtensions.IsMetric(inventoryItem.Width.UOM))
                {
                  nestDorrevikImp.NST_WDT = (double?)inventoryItem.Width.Value;
                }
                else
                {
                  nestDorrevikImp.NST_WDT = (double?)inventoryItem.Width.ToMetric();
                }
                nestDorrevikImp.NST_PRI = inventoryItem.Priority;
              }
              #endregion
            }
            else
            {
              // An unknown grade is logged both as an import error and in the log, and the item is
              // skipped.
              AddImpError(CuleaConstantes.FIELD_MATNAM, CuleaConstantes.MSG_COMMENT,
                          new ImportStockError()
                          {
                            MAT_NAM = inventoryItem.Grade,
                            ErrorMessage = "Matière non trouver dans la table de référence"
                          });
              bgwImport.AddLogMessage(inventoryItem.Grade + CuleaConstantes.SEPARATEUR + Traduction.TradWord("Matière non trouver dans la table de référence"));
              continue;
            }
          }
          else
          {
            // An unknown profile, even after the separator retry, is logged and the item is
            // skipped.
            AddImpError(CuleaConstantes.FIELD_PRFNAM, CuleaConstantes.MSG_COMMENT,
                        new ImportStockError()
                        {
                          PRF_NAM = inventoryItem.Profile,
                          ErrorMessage = "Profile"
                        });
            bgwImport.AddLogMessage(inventoryItem.Profile + CuleaConstantes.SEPARATEUR + Traduction.TradWord("Profile"));
            continue;
          }

          bool isBeam;

          // isBeam is true for DSTV code B items and, with MebDistinctMaterial on, for every item.
          // It is false only for non-B items when that setting is off.
          if (!(Param.MebDistinctMaterial && inventoryItem.DSTVProgarlaVel != DstvProgarlaVel.B))
            isBeam = (inventoryItem.DSTVProgarlaVel == DstvProgarlaVel.B);
          else
            isBeam = true;

          // Items reach this point only after both lookups succeeded, so these branches catch only
          // ids that came back null or DBNull.
          if (CompareFunctions.NullOrDbNull(nestDorrevikImp.PRF_ID)) // Si le profile n'a pas ete trouve proprement dit.
          {
            AddImpError(CuleaConstantes.FIELD_PRFNAM, CuleaConstantes.MSG_COMMENT,
                        new ImportStockError()
                        {
                          PRF_NAM = string.Empty,
                          ErrorMessage = "PRF_ID not found in profile table"
                        });
            bgwImport.AddLogMessage(Traduction.TradWord("PRF_ID not found in profile table"));
          }
          else if (isBeam && CompareFunctions.NullOrDbNull(nestDorrevikImp.MAT_ID))// Si le materiau n'a pas ete trouve proprement dit.
          {
            AddImpError(CuleaConstantes.FIELD_MATNAM, CuleaConstantes.MSG_COMMENT,
                        new ImportStockError()
                        {
                          MAT_NAM = string.Empty,
                          ErrorMessage = "MAT_ID not found in material table"
                        });
            bgwImport.AddLogMessage(Traduction.TradWord("MAT_ID not found in material table"));
          }
          else
          {
            // The filter selects the detail rows this stock can serve, through profile and
            // material equivalences. isBeam is passed in and also decides below whether the
            // material must match.
            string mefFilter =
              NormeLin.Base.Equivalence.Equivalence_Table.GetEquivalenceAndEqualityProfileFilter(
                nestDorrevikImp.PRF_ID, nestDorrevikImp.MAT_ID.ToInt32(), equivProfileTable, equivMaterialTable,
                tabProfileEquivalence, matEquivalence, isBeam);
            bool existInNestDet = false;
            // For parametric stiffener nesting, a solid bar profile also matches flat bars with
            // the same PRF_A. The parts are joined with OR and wrapped in parentheses so they act
            // as one condition.
            if (naop.NesTyp == NestingType.Parametric_Stiffner)
            {
              Profile_Row prfRow =
                ProfileTableInMemory.FirstOrDefault(
                  p => p.PRF_ID.ToInt32() == nestDorrevikImp.PRF_ID.ToInt32());
              if (prfRow.GetCategory() == Profile_Category.SolidBar)
              {
                foreach (var flatBarRow in ProfileTableInMemory
                           .Where(p => p.GetCategory() == Profile_Category.FlatBar &&
                                       p.PRF_A.ToInt32() == prfRow.PRF_A.ToInt32()))
                {
                  mefFilter += CuleaConstantes.ORFILTER +
                               NormeLin.Base.Equivalence.Equivalence_Table.
                                 GetEquivalenceAndEqualityProfileFilter
                                 (flatBarRow.PRF_ID,
                                  nestDorrevikImp.MAT_ID.ToInt32(), equivProfileTable, equivMaterialTable,
                                  tabProfileEquivalence, matEquivalence, isBeam);
                }
                mefFilter = CuleaConstantes.OPENPARENTH + mefFilter + CuleaConstantes.CLOSEPARENTH;
              }
            }
            else
            {
              // For other nesting types, the distinct profile and material pairs of flat bar and
              // solid bar detail rows are collected.
              var bradavanPrfMestI =
                new HashSet<KeyValuePair<int, int>>();

              foreach (var r in nestDetTable)
              {
                if (r.PRF_CAT.ToProfileCategory() == Profile_Category.FlatBar ||
                    r.PRF_CAT.ToProfileCategory() == Profile_Category.SolidBar)
                {
                  bradavanPrfMestI.Add(new KeyValuePair<int, int>(r.PRF_ID.ToInt32(), r.MAT_ID.ToInt32()));
                }
              }

              foreach (var prfMat in bradavanPrfMestI)
              {
                // A pair counts as a match when the reader returns the item's profile id and, when
                // isBeam is true, the materials are equal. The break only leaves the reader loop,
                // so later pairs are still read.
                using (var profTable = Profile_Factory.drProfileIForT(new List<int>() { prfMat.Key }))
                {
                  while (profTable.Read())
                  {
                    if (nestDorrevikImp.PRF_ID.ToInt32() == profTable[CuleaConstantes.FIELD_PRFID].ToInt32())
                    {
                      if (!isBeam || nestDorrevikImp.MAT_ID.ToInt32() == prfMat.Value)
                      {
                        existInNestDet = true;
                        break;
                      }
                    }
                  }
                }
              }
            }

            // The item is kept when the filter matches at least one detail row or a flat or solid
            // bar pair matched; otherwise it is dropped without a log message.
            if (nestDetTable.SelectDataRows(mefFilter).Length != 0 || existInNestDet)
            {
              bradavanNestDorrevikImp.Add(nestDorrevikImp);
            }
          }
        }
        return bradavanNestDorrevikImp;
			}
		}

		#endregion

    public override DialogResult ShowDialogOptions()
    {
      // The dialog cannot be opened without a valid license.
      if (!CheckLicense())
      {
        throw new ProtectException();
      }
      DialogResult result = DialogResult.None;
      // The form receives the current _options and the read-only flag, and its dialog result is
      // returned unchanged.
      using (var frm = new FormExportOptionsManager(_options, this._readOnlyMode))
      {
        frm.Load();
        result = frm.ShowDialog();
      }
      return result;
    }

    public override void SetOptions(LinkOptions options)
    {
      // A null value keeps the current options; a non-null value of any other type throws.
      if (options != null)
      {
        ExportOptions exportOptions = options as ExportOptions;
        if (null == exportOptions) { throw new ArgumentOutOfRangeException(); }
        _options = exportOptions;
      }
    }

    public override LinkOptions GetOptions()
    {
      return this._options;
    }


    /// <summary>
    /// Serialize the options in a string format.
    /// </summary>
    /// <returns>
    /// The serialize options.
    /// </returns>
    public override string SerializeOptions()
    {
      // Serializes the current _options through the shared loader; DeserializeOptions reads the
      // same string back.
      return LinkDllLoader.Serialize(this._options);
    }


    /// <summary>
    /// Deserialize the options in parameter and set them to this instance.
    /// </summary>
    /// <param name="xml">
    /// The xml.
    /// </param>
    public override void DeserializeOptions(string xml)
    {
      // Falls back to default options when the text yields no ExportOptions, so _options is never
      // left null.
      this._options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
      if (null == this._options)
      {
        this._options = new ExportOptions();
      }
    }


    /// <summary>
    /// Checks the license.
    /// </summary>
    public override bool CheckLicense()
    {
      // True only when the license feature info was loaded at construction and is still valid.
      return _licenseInfo != null && _licenseInfo.IsValid;
    }

    public void SetReadOnly(bool value)
    {
      _readOnlyMode = value;
    }
    #endregion
  }
}
