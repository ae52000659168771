/*
 * Imports part files into reference tubes for one cutting machine, then turns the resulting
 * nestable tubes into machinable tubes with a cut condition. It also wraps nesting stages for
 * callers. ImportStepFileList resolves the machine, the coordinate-system origin and a quality,
 * then sends each part through the DSTV path or the CAD path. It returns parts whose Guid holds
 * the new entity id as a decimal string, which is the form CreateMachinableTubeList parses back
 * into a long id. Both import methods read SolrozoCamContext.Context and share the lazily created
 * reference tube manager. Per-part failures are reported as events and the loop goes on.
 */
using Actcut.ResourceManager;
using Actcut.SolidIdentifierManager;
using Actcut.TubeModelManager;
using Solrozo.BaseUI.ErrorMessage;
using Solrozo.NetKernel;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V412.R1.ImplementationSolrozoCam;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Remoting.Interfaces;
using ValvoNia.Base.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Wpm.Implement.Manager;
using IEntity = Wpm.Implement.Manager.IEntity;
using IContext = Wpm.Implement.Manager.IContext;
using ICut3DMachine = Actcut.ResourceManager.ICut3DMachine;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    public partial class SolrozoCamTubeManager : Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation.SolrozoCamBase, Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamTubeManager
    {
    	#region Constants

    	/// <summary>
    	/// Entity type and field names passed to the entity layer as plain strings; the internal
    	/// ones can also be read by other classes in this assembly.
    	/// </summary>
    	private const string ReferenceTubeEntity = "_REFERENCE_TUBE";
    	private const string ReferenceTubeEntityToProduce = "_TO_PRODUCE_REF_TUBE";
    	internal const string EntitySequencedNestingTable = "_SEQUENCED_NESTING_TUBE";
    	internal const string EntityToCutNestingTable = "_TO_CUT_NESTING_TUBE";
    	private const string ClosedNestingTableEntity = "_CLOSED_NESTING_TUBE";
    	private const string WsReferenceEntityFieldName = "_REFERENCE";
    	private const string EntityFieldNameWhenImportingDST = "_NAME";
    	private const string MachiningEntityName = "_MACHINABLE_TUBE";

    	#endregion Constants

    	#region Properties

    	/// <summary>
    	/// Holds the manager after first use; stays null until the property below is read.
    	/// </summary>
    	private IActcutReferenceTubeManager m_ReferenceTubeManager;

    	/// <summary>
    	/// Creates the manager on first read and returns the same instance afterwards, so deletions
    	/// and creations in one call go through one manager.
    	/// </summary>
    	private IActcutReferenceTubeManager ReferenceTubeManager
        {
            get
            {
                if (m_ReferenceTubeManager == null)
                {
                    m_ReferenceTubeManager = ActcutReferenceTubeManager.Create();
                }
                return m_ReferenceTubeManager;
            }
        }

    	/// <summary>
    	/// Both import methods convert this context's Context to IContext on entry, so it has to be
    	/// set before they are called, for example through the second constructor.
    	/// </summary>
    	public Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamContext SolrozoCamContext { get; set; }

    	#endregion Properties

    	#region Constructor

        public SolrozoCamTubeManager() : base() { }

        public SolrozoCamTubeManager(Interface.ISolrozoCamContext solrozoCamContext) : this()
        {
            SolrozoCamContext = solrozoCamContext;
        }

    	#endregion Constructor

    	#region Methods


    	/// <summary>
    	/// Wraps each stage from CreateNestingTubes in a NestingTube, keeping the order, so three
    	/// stages give a list of three wrappers. A null or empty source gives null rather than an
    	/// empty list.
    	/// </summary>
    	public List<INestingTube> GetNestingStages(string nestingName)
    	{
    		List<Actcut.TubeNestingManager.INestingTube> nestingTubeList = CreateNestingTubes(nestingName);

    		if (nestingTubeList != null && nestingTubeList.Any())
    		{
    			List<INestingTube> list = new List<INestingTube>();

    			foreach (Actcut.TubeNestingManager.INestingTube nestTube in nestingTubeList)
    			{
    				list.Add(new NestingTube(nestTube));
    			}

				return list;
    		}

    		return null;
    	}

    	/// <summary>
    	/// Returns null when the input has no parts or when the machine, origin or quality cannot
    	/// be resolved. Otherwise it returns a new MaterialData holding one entry per part that
    	/// produced at least one tube. Five input parts with one missing file therefore give at
    	/// most four output parts.
    	/// </summary>
    	public MaterialData ImportStepFileList(MaterialData materialData)
        {
            if (materialData.NestParts == null || materialData.NestParts.Count == 0)
            {
                RaiseSolrozoCAMError(Resources.Messages.ErrorMessageParameterIsNull);
                return null;
            }

            // The same title message is raised again after the loop, so it brackets the whole
            // import.
            RaiseSolrozoMessageEvent(Traduction.TradWord("TitleTubeManager") + " - " + Traduction.TradWord("TubeManagerImportSolidsList"));

            IContext context = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);

            // Solid identifier
            ISolidIdentifierEngine solidIdentifierEngine = ActcutTubeImportManager.Create().NewSolidIdentifierEngine(context);

            solidIdentifierEngine.AllowGenerateNewSection = true;

            SolrozoCamCuttingMachine cuttingMachine;
            ICut3DMachine cut3DMachine;

            // A false result is handled as "machine not found" and ends the import. The out values
            // supply the machine for the origin lookup and the 3D machine for quality defaults and
            // existing-tube lookup.
            if (!IsCutMachineExcluded(materialData.WsName, out cuttingMachine, out cut3DMachine))
            {
                RaiseSolrozoCAMError("Unable to find machine " + materialData.WsName + " !");
                return null;
            }

            //Evaluate reference
            IEntity origin;

            // The origin entity's id becomes the reference id given to every tube created below.
            if (!CheckCutMachine(context, cuttingMachine, out origin))
            {
                RaiseSolrozoCAMError("Unable to find coordinate system " + cuttingMachine.DefaultValue + " !");
                return null;
            }

            long referenceId = origin.Id;

            //Quality
            var wsManager = new SolrozoCamMaterialManager(SolrozoCamContext);

            IEntity quality = null;

            // With AutoMaterialCode set and no code given, the default value of the 3D machine's
            // first quality set is used. If the machine or the list is absent, the ?. chain leaves
            // the code empty and the lookup below decides.
            if (materialData.AutoMaterialCode)
            {
                if (string.IsNullOrEmpty(materialData.MaterialCode))
                {
                    var defaultSurfaceQuality = cut3DMachine?.QualitySetEntityList?.FirstOrDefault()?.DefaultValue;

                    if (!string.IsNullOrEmpty(defaultSurfaceQuality))
                        materialData.MaterialCode = defaultSurfaceQuality;
                }
            }

            // A quality is found or created only when a material matching this grade and thickness
            // exists; otherwise quality stays null and the import stops.
            if (wsManager.FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness, false, true) != null)
            {
                quality = wsManager.FindOrCreateQuality(materialData.MaterialCode);
            }

            if (quality == null)
            {
                RaiseSolrozoCAMError("Unable to find machine " + cuttingMachine.DefaultValue + ", material code: " + materialData.MaterialCode + " !");
                return null;
            }

            long materialId = quality.Id;

            // For DSTV parts, a grade with no mapping is logged and reported, but the import still
            // goes on.
            if (materialData.NestParts.Any(prt => prt.FileType == Jalvavel.Solrozo.Base.Model.Solrozo3DFileType.Dstv))
            {
	            if (!wsManager.CheckMappingGradeItem(materialData.MaterialName, quality.Id32))
	            {
		            Log.WriteLog(LogEventType.Error, "Unable to find grade corresponding to grade managed by cam: " + materialData.MaterialName + "/" + quality.DefaultValue, "ImportStepFileList", "");
		            RaiseSolrozoCAMError("Unable to find grade corresponding to grade managed by cam: " + materialData.MaterialName + "/" + quality.DefaultValue);
	            }
            }
            
            // Progress counter shown as "cnt/total". It only advances when a part gets through
            // without an exception, so with a missing second file out of three, the third part
            // reports "2/3".
            int cnt = 1;

            MaterialData outMaterialData = new MaterialData(new UnitConverter());

            outMaterialData.NestParts = new List<NestPart>();

            // Deleting existing reference tubes goes through this transaction. Its changes are
            // saved after the loop, whether or not AutoMaterialCode is set.
            var transaction = context.CreateTransaction();

            foreach (var nestPart in materialData.NestParts)
            {
	            string partPath = nestPart.DprFilePath;

	            // A missing file is reported and skipped without advancing the counter.
	            if (!System.IO.File.Exists(partPath))
	            {
		            RaiseSolrozoCAMError(Resources.Messages.ErrorMessageFileNotFound + partPath);
		            continue;
	            }

	            try
	            {
		            IErrorMessageList errorMessageList = null;

		            if (nestPart.FileType == Jalvavel.Solrozo.Base.Model.Solrozo3DFileType.Dstv)
		            {
			            int idVectorFile = nestPart.NestdetId;

			            // The part's NestdetId as text, together with the machine entity id, finds
			            // a tube from an earlier import. If one with an internal entity exists, it
			            // is deleted so that the new import replaces it.
			            Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity existingTube = FindReferenceTube(idVectorFile.ToString(), cut3DMachine.MachineEntity.Id);

			            if (existingTube != null)
			            {
				            if (existingTube.InternalEntity != null)
				            {
					            ReferenceTubeManager.DeleteReferenceTube(transaction, SolrozoCamHelper.ToEntity(existingTube));
					            RaiseSolrozoMessageEvent(nestPart.PartName + " - " + Traduction.TradWord("ObjetExistingActcut"));
				            }
			            }

			            IDstvConfiguration defaultConfiguration = Actcut.CommonModelManager.DstvConfigurationManager.Create().GetDefaultDstvConfiguration(context);

			            MessageList msg;

			            // Item1 is the created tube or null. The messages in msg are reported
			            // separately, whether or not a tube was created.
			            var result = ReferenceTubeManager.CreateTubeFromDSTVFile(context, partPath, materialId, referenceId, defaultConfiguration, out msg);

			            if (result.Item1 != null)
			            {
				            // The output part keeps the input PartId and stores the new entity id
				            // as text in Guid, the form CreateMachinableTubeList expects.
				            var newNestPart = new NestPart {PartId = nestPart.PartId, Guid = result.Item1.Id.ToString()};
				            UpdateNestPartEntities(nestPart, new List<IEntity> {result.Item1}, encoder);
				            outMaterialData.NestParts.Add(newNestPart);
				            RaiseSolrozoMessageEvent(string.Format("{0}/{1}: {2} created", cnt, materialData.NestParts.Count, result.Item1.DefaultValue));
			            }
			            else
			            {
				            RaiseSolrozoMessageEvent(string.Format("{0}/{1}: {2} not created. {3}", cnt, materialData.NestParts.Count, nestPart.PartName, Traduction.TradWord("CheckMessageError")));
			            }

			            if (msg != null)
			            {
				            if (msg.Messages.Count > 0)
				            {
					            RaiseSolrozoCAMError(nestPart.NestdetId + "- Error tube imported - " +
					                              nestPart.PartName + "\n" +
					                              string.Join(Environment.NewLine, msg.Messages.Select(m => m.Content)));
				            }
			            }
		            }
		            else
		            {
			            // One CAD file can give several tubes. All of them go to
			            // UpdateNestPartEntities, but only the first one's id goes into the output
			            // Guid, so a file that gives three tubes yields one output part.
			            var createTubes = ReferenceTubeManager.CreateTubesFromCADFile(context, partPath, materialId, referenceId, ref solidIdentifierEngine, ref errorMessageList);

			            if (createTubes != null && createTubes.Count() > 0)
			            {
				            var newNestPart = new NestPart {PartId = nestPart.PartId, Guid = createTubes.First().Id.ToString()};
				            UpdateNestPartEntities(nestPart, createTubes.ToList(), encoder);
				            outMaterialData.NestParts.Add(newNestPart);
				            RaiseSolrozoMessageEvent(string.Format("{0}/{1}: {2} created", cnt, materialData.NestParts.Count, createTubes.First().DefaultValue));
			            }
			            else
			            {
				            RaiseSolrozoMessageEvent(string.Format("{0}/{1}: {2} not created. {3}", cnt, materialData.NestParts.Count, nestPart.PartName, Traduction.TradWord("CheckMessageError")));
			            }

			            if (errorMessageList != null)
			            {
				            if (errorMessageList.Count > 0)
				            {
					            RaiseSolrozoCAMError(nestPart.PartName + "\n" + string.Join(Environment.NewLine, errorMessageList.Select(item => item.Message)));
				            }
			            }
		            }

		            cnt++;
	            }
	            catch (Exception e)
	            {
		            Log.WriteLog(e, "ImportStepFileList", "", false);
		            RaiseSolrozoCAMError(Resources.Errors.TubeImportErrorStepFile + partPath + "');");
	            }
            }

            // Commits the deletions queued in the loop; this runs even when every part failed.
            transaction.Save();

            RaiseSolrozoMessageEvent(Traduction.TradWord("TitleTubeManager") + " - " + Traduction.TradWord("TubeManagerImportSolidsList"));

            return outMaterialData;
    }

    /// <summary>
    /// Returns false only when the input is empty or the machine, cut condition or cell cannot be
    /// resolved. Failures on single parts are reported, but the method still returns true.
    /// </summary>
    public bool CreateMachinableTubeList(MaterialData materialData)
    {
        if (materialData.NestParts == null || materialData.NestParts.Count == 0)
        {
            this.RaiseSolrozoCAMError(Resources.Messages.ErrorMessageParameterIsNull);
            return false;
        }

        RaiseSolrozoMessageEvent(Traduction.TradWord("TitleTubeManager") + " - " + Traduction.TradWord("TubeManagerCreateTubeSectionList"));

        IContext context = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);

        SolrozoCamCuttingMachine SolrozoCamMachine;
        ICut3DMachine cut3DMachine;

        if (!IsCutMachineExcluded(materialData.WsName, out SolrozoCamMachine, out cut3DMachine))
        {
            RaiseSolrozoCAMError("Unable to find machine " + materialData.WsName + " !");

            return false;
        }

        IEntity cutCondition = null;

        // An Amperage of -1 skips the laser condition lookup. The default condition is then used,
        // as it also is when that lookup returns null.
        if (materialData.Amperage != -1)
        {
            cutCondition = GetLaserCondition(cut3DMachine, materialData);
        }

        if (cutCondition == null)
        {
            if (!GetDefaultCondition(cut3DMachine, materialData, out cutCondition))
            {
                RaiseSolrozoCAMError("Unable to create or find cut condition " + materialData.MaterialCode + " on machine " + materialData.WsName + " !");
                return false;
            }
        }

        long cutConditionId = cutCondition.Id;

        IEntity cut3DCell;

        // The cell found here gives both the cell id and the name used for every machinable tube.
        if (!CheckCutMachine(context, SolrozoCamMachine, out cut3DCell))
        {
            RaiseSolrozoCAMError("Unable to find laser cell-" + SolrozoCamMachine.DefaultValue + " !");
            return false;
        }

        var transaction = context.CreateTransaction();

        int cnt = 1;

        // One settings object is shared by all parts, so every tube gets the same cell, condition
        // and name.
        NewMachinableTubeData newMachinableTubeData = new NewMachinableTubeData
        {
        	Cut3dCellId = cut3DCell.Id,
        	CutConditionId = cutConditionId,
        	IsReversedConfiguration = false,
        	Name = cut3DCell.DefaultValue,
        };

        // Nestable tubes that were found are kept so that material codes can be written back to
        // them after tooling.
        List<IEntity> nestingTubeLinks = new List<IEntity>();
        List<IEntity> machinableTubeList = new List<IEntity>();

        foreach (var item in materialData.NestParts)
        {
        	long guid;

        	// A Guid that does not parse is skipped with no message and no counter step. An id
        	// that parses but has no entity is reported and does advance the counter.
        	if (long.TryParse(item.Guid, out guid))
        	{
        		var entity = context.EntityManager.GetEntity(guid, $"_NESTABLE_TUBE");

        		if (entity == null)
        		{
        			RaiseSolrozoCAMError($"Unable to create tube section Id {guid} {materialData.WsName}");
        			cnt++;
        			continue;
        		}

        		nestingTubeLinks.Add(entity);

        		// Created inside the transaction, which is saved once after the loop.
        		var tube = ReferenceTubeManager.CreateMachinableTube(transaction, entity, newMachinableTubeData);


        		if (tube != null)
        		{
        			RaiseSolrozoMessageEvent(string.Format("{0}/{1}: {2}", cnt, materialData.NestParts.Count, tube.DefaultValue));
        			machinableTubeList.Add(tube);
        		}
        		else
        		{
        			RaiseSolrozoMessageEvent(string.Format("{0}/{1}: {2}", cnt, materialData.NestParts.Count, Traduction.TradWord("NestingSectionNotCreated")));
        		}

        		cnt++;
        	}
        }

        transaction.Save();

        RaiseSolrozoMessageEvent("... " + Traduction.TradWord("TitleTubeManager") + " - " + Traduction.TradWord("TubeManagerSetQuantities"));
        // Automatic tooling runs on the saved tubes. Its result is only reported and does not
        // change the return value.
        if (CalTubeAutoTooling(context, machinableTubeList))
        {
        	RaiseSolrozoMessageEvent("... " + Traduction.TradWord("TubeManagerSetQuantities") + " - " + Traduction.TradWord("OK"));
        }
        else
        {
        	RaiseSolrozoMessageEvent("... " + Traduction.TradWord("TubeManagerSetQuantities") + " - " + Traduction.TradWord("NestingSectionNotCreated"));
        }

        if (materialData.AutoMaterialCode)
        {
        	RaiseSolrozoMessageEvent("... " + Traduction.TradWord("TitleTubeManager") + " - " + Traduction.TradWord("TubeManagerSetMaterial"));
        	// The returned map is keyed by an int entity id and holds material codes.
        	Dictionary<int, string> materialCodesList = GetTubeProgramFilePath(context, machinableTubeList);

        	if (materialCodesList != null && materialCodesList.Count > 0)
        	{
        		RaiseSolrozoMessageEvent("... " + Traduction.TradWord("TubeManagerSetMaterial") + " - " + Traduction.TradWord("OK"));
        		foreach (var nestPart in materialData.NestParts)
        		{
        			long guidOut;
        			string materialCode;

        			if (long.TryParse(nestPart.Guid, out guidOut))
        			{
        				// The key is the parsed Guid cast to int, and the entity is then matched
        				// by comparing its id text with Guid. For Guid "1234" and a map entry
        				// {1234: "M1"}, the field becomes "M1-".
        				if (materialCodesList.TryGetValue((int)guidOut, out materialCode))
        				{
        					var entity = nestingTubeLinks.FirstOrDefault(i => i.Id.ToString() == nestPart.Guid);

        					if (entity != null)
        					{
        						var matCode = materialCode + "-";

        						// The entity is saved directly rather than through the
        						// transaction, which has already been saved.
        						entity.SetFieldValue("_MATERIAL_CODE", matCode);
        						entity.Save();
        					}
        				}
        			}
        		}
        	}
        	else
        	{
        		RaiseSolrozoMessageEvent("... " + Traduction.TradWord("TubeManagerSetMaterial") + " - " + Traduction.TradWord("NestingSectionNotCreated"));
        	}
        }

        // Repeats the opening message to mark the end of the batch.
        RaiseSolrozoMessageEvent(Traduction.TradWord("TitleTubeManager") + " - " + Traduction.TradWord("TubeManagerCreateTubeSectionList"));

        return true;
    }

    	#endregion Methods
    }
}
