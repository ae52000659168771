namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Implementation
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using Jalvavel.SolrozoCam.Wrapper.Interface;
	using Jalvavel.SolrozoCam.Wrapper.Model;
	using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
	using Jalvavel.Solrozo.Base.Interfaces;
	using Jalvavel.Solrozo.Base.Model;
	using Jalvavel.Solrozo.Base.Enums;
	using ValvoNia.Base;
	using ValvoNia.Base.Extensions;
	using ValvoNia.Base.Tools;
	using ValvoNia.Cad.Cam3D;
	using ValvoNia.Cad.Geometry.Geometry3D;
	using Wpm.Implement.Manager;
	using Wpm.Schema.Kernel;
	using Actcut.ActcutModelManager;
	using global::Solrozo.BaseUI.ErrorMessage;
	using IEntity = Wpm.Implement.Manager.IEntity;
	using Math = System.Math;
	using SolrozoCamEntity = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity;
	using LogEventType = ValvoNia.Base.Enums.LogEventType;
	using ExportPartAction = Jalvavel.Solrozo.Base.SolrozoCamConstants.Drafter.ExportPartAction;

	public class SolrozoCamPartManager : SolrozoCamBase, ISolrozoCamPartManager
	{
		#region Interface implementation


		public ISolrozoCamContext SolrozoCamContext
		{
			get { return this._SolrozoCamContext; }
			set { this._SolrozoCamContext = value; }
		}

		public SolrozoCamCuttingMachine SolrozoCamCuttingMachine
		{
			get { return this._SolrozoCamCuttingMachine; }
			set { this._SolrozoCamCuttingMachine = value; }
		}

		#endregion


		#region Private members
		/// <summary>
		/// FieldName : is the (false) name of the field of the evoliris
		/// entity. Link the value.
		/// </summary>
		private const string FieldNamePartId = @"_REFERENCE";

		/// <summary>
		/// FieldName : is the (false) name of the field of the evoliris
		/// entity. Link the value.
		/// </summary>
		private const string FieldNamePartName = @"_NAME";

		/// <summary>
		/// FieldName : is the (false) name of the field of the evoliris
		/// entity. Link the value.
		/// </summary>
		private const string FieldNamePartDefaultTechno = @"_DEFAULT_CUT_MACHINE_TYPE";

		/// <summary>
		/// FieldName : is the (false) name of the field of the evoliris
		/// entity. Link the value.
		/// </summary>
		private const string FieldNamePartMaterial = "_MATERIAL";

		/// <summary>
		/// FieldName : is the (false) name of the field of the evoliris
		/// entity. Link the value.
		/// </summary>
		private const string FieldNamePartProcess = "_MACHINABLE_PART";

		/// <summary>
		/// FieldName : is the (false) name of the field of the evoliris
		/// entity. Link the value.
		/// </summary>
		private const string FieldNamePartTechno = "_CUT_MACHINE_TYPE";

		/// <summary>
		/// FieldName : is the (false) name of the field of the evoliris
		/// entity. Link the value.
		/// </summary>
		private const string FieldNamePartToProduce = "_TO_PRODUCE_REFERENCE";

		/// <summary>
		/// FieldName : is the (false) name of the field of the evoliris
		/// entity. Link the value.
		/// </summary>
		private const string FieldNamePartPrep = "_PREPARATION";

		/// <summary>
		/// FieldName : is the (false) name of the field of the evoliris
		/// entity. Link the value.
		/// </summary>
		private const string FieldNamePartNested = "_NESTED_REFERENCE";

		/// <summary>
		/// FieldName : is the (false) name of the field of the evoliris
		/// entity. Link the value.
		/// </summary>
		private const string FieldNamePartSheet = "_SHEET";

		/// <summary>
		/// The interface solrozo cam context.
		/// </summary>
		private ISolrozoCamContext _SolrozoCamContext;

		/// <summary>
		/// The solrozo cam cutting machine.
		/// </summary>
		private SolrozoCamCuttingMachine _SolrozoCamCuttingMachine;

		/// <summary>
		/// Part list.
		/// </summary>
		private List<SolrozoCamPart> _PartList;

		/// <summary>
		/// The drafter
		/// </summary>
		private ISolrozoCamDrafter _Drafter;

		/// <summary>
		/// The solrozo cam util.
		/// </summary>
		private SolrozoCamUtil _SolrozoCamUtil;
		#endregion

		#region Properties

		private bool _CustomizedMethod;

		private SolrozoCamUtil SolrozoCamUtil
		{
			get { return this._SolrozoCamUtil ?? (this._SolrozoCamUtil = new SolrozoCamUtil()); }
		}

		/// <summary>
		/// Gets the drafter.
		/// </summary>
		/// <value>
		/// The drafter - Drafter instance.
		/// </value>
		public ISolrozoCamDrafter Drafter
		{
			get
			{
				// The drafter is created on first access and bound to the context model and
				// cutting machine of that moment. Later changes to either are not seen by it.
				return this._Drafter ??
					   (this._Drafter =
						   new global::Jalvavel.SolrozoCam.Wrapper.V402.R1.Drafter.SolrozoCamDrafter(this.SolrozoCamUtil.SolrozoCamBinPath,
							   SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context).Model.Id32,
							   Convert.ToInt32(this._SolrozoCamCuttingMachine.Id)));
			}
		}

		/// <summary>
		/// Gets the Part list.
		/// </summary>
		/// <value>The Part list.</value>
		public List<SolrozoCamPart> PartList
		{
			get
			{
				if (this.SolrozoCamContext != null)
				{
					// The list is queried and rebuilt on every get. The result is filtered on the
					// current cutting machine id.
					var entityList = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context).EntityManager.GetEntityList(bu.xm(7357), bu.xm(7369), ConditionOperator.Equal, this._SolrozoCamCuttingMachine.Id);

					entityList.Fill(false);

					this._PartList = entityList
						.Select<IEntity, SolrozoCamPart>(item => new SolrozoCamPart(item.Id, item.DefaultValue))
						.ToList();

					return this._PartList;
				}

				// Without a context there is no list, and null is returned instead of an empty
				// list.
				return null;
			}
		}

		public bool CustomizedMethod
		{
			get { return this._CustomizedMethod; }
			set { this._CustomizedMethod = value; }
		}

		#endregion


		#region Constructors

		public SolrozoCamPartManager()
		{
		}


		public SolrozoCamPartManager(ISolrozoCamContext solrozoCamContext,
			SolrozoCamCuttingMachine solrozoCamCuttingMachine)
			: this(solrozoCamContext)
		{
			this._SolrozoCamCuttingMachine = solrozoCamCuttingMachine;
		}

		public SolrozoCamPartManager(ISolrozoCamContext solrozoCamContext) : this()
		{
			this._SolrozoCamContext = solrozoCamContext;
		}


		#endregion


		#region ISolrozoCamPartManager Members
		/// <summary>
		/// Parts Export From CAM3D.
		/// </summary>
		/// <param name="cuttingMachineManager">Interface for the cutting machine manager.</param>
		/// <param name="partCam3D">is the cam3D instance of the part.</param>
		/// <param name="partAction">Export the part (or only the geometry or only the machining) in SolrozoCam.</param>
		/// <param name="partGuid">is the guid of the part.</param>
		/// <param name="previewFile">is the path of the emf preview file generated with this method.</param>
		/// <param name="toolingGrants">The tooling grants.</param>
		/// <param name="materialCodeName">is the material code name of the part.</param>
		/// <param name="bradavanStartingPoints">is the list of start point for every path.</param>
		/// <param name="partTools">is the tool list of the part.</param>
		/// <returns>
		///   <c>true</c> if the part has been successfully exported in the database, <c>false</c> otherwise.
		/// </returns>
		public bool PartExportFromCam3D(ISolrozoCamCuttingMachineManager cuttingMachineManager, Cam3D partCam3D, ExportPartAction partAction, string partGuid, string previewFile, SolrozoCamDrafterToolingGrants toolingGrants, string materialCodeName, List<StartingPoint> bradavanStartingPoints, out List<RemoteTool> partTools)
		{
            // Returns false as soon as the machine, the first part profile, the material for the
            // grade and thickness, or the default cut condition is missing.
            Log.WriteLog(LogEventType.Information, string.Concat(bu.xm(7175), partGuid, bu.xm(7212)), "", "");
            var result = false;

            partTools = null;

            var context = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context);

            var materialManager = new SolrozoCamMaterialManager(this.SolrozoCamContext);
            var actcutRM = ActcutReferenceManager.Create();
			var cm = SolrozoCamHelper.ToCutMachine(cuttingMachineManager.GetCutMachine(this._SolrozoCamCuttingMachine.Id));
			if (cm == null)
                return result;


			//On récupère la matière du plateau.
			var partProfile = partCam3D.ProjectStructure.Parts.GetFirst();

            if (partProfile == null)
                return result;

			var partProfileFirst = partProfile.GetProfile();
            if (partProfileFirst == null)
                return result;

			var alMaterial = SolrozoCamHelper.ToEntity(materialManager.FindMaterialFromGradeAndThickness(materialCodeName, partProfileFirst.GetThickness(), true, false));
            if (alMaterial == null)
                return result;

            var cutCondition = cm.CutMachineInfo.GetDefaultCondition(alMaterial);

            if (cutCondition == null)
                return result;

			var partEntityId = -1L;

			this.Drafter.CustomizedMethod = this.CustomizedMethod;
			// The callback makes the geometry of the machinable part id it receives the default
			// one.
			var singlePathCallback = this.singlePath(actcutRM);
			var partEntity = this.FindInTempTableMachinablePartEntity(partGuid, alMaterial.Id);

			// The delete-and-redraw path runs for every action other than Create, except Update
			// when no part exists yet with this material. Those two cases fall through to the
			// branch below.
			if ((partAction != ExportPartAction.Create) && ((partAction != ExportPartAction.Update) || (partEntity != null)))
			{
				Log.WriteLog(LogEventType.Information, string.Concat(bu.xm(7175), partGuid, bu.xm(6766)), "", "");
				result = this.DeletePartTemp(partGuid, partCam3D, toolingGrants, bradavanStartingPoints, actcutRM, partEntity, out partEntityId, out partTools, cm.MachineEntity, cutCondition);
			}
			else
			{
				// The part does not exist with this material: we change the material of the existing one.
				if (partAction == ExportPartAction.Update)
				{
					Log.WriteLog(LogEventType.Information, string.Concat(bu.xm(7175), partGuid, bu.xm(7288)), "", "");

					// The search is repeated with -1 so that the part is found whatever its
					// material. Its material is then changed to the one found from the grade and
					// thickness.
					partEntity = this.FindInTempTableMachinablePartEntity(partGuid, -1L);

					if (partEntity != null)
					{
						var changeMaterialData = new ChangeReferenceMaterialData();
						changeMaterialData.DoPreparation = true;
						changeMaterialData.MaterialId = alMaterial.Id;

						var transaction = context.CreateTransaction();
						IList<IEntity> machinableParts = null;
						IErrorMessageList errorMessages = null;

						actcutRM.ChangeReferenceMaterial((Transaction)transaction, partEntity, changeMaterialData, ref machinableParts, ref errorMessages);

						// The machinable parts returned by the material change are saved one by one
						// before the transaction is saved.
						if (machinableParts != null)
						{
							foreach (var machinablePart in machinableParts)
							{
								actcutRM.SaveMachinablePart(context, machinablePart, true);
							}
						}

						transaction.Save();
					}
				}

				if (partEntity != null)
				{
					Log.WriteLog(LogEventType.Information, string.Concat(bu.xm(7175), partGuid, bu.xm(7266)), "", "");
					var checkAndDelete = false;

					// A quality value within 0.01 of zero on the reference counts as unset, and
					// forces the part to be rebuilt.
					var defaultQuality = partEntity.GetFieldValueAsDouble(bu.xm(7559));
					var currentQuality = partEntity.GetFieldValueAsDouble(bu.xm(7607));
					if ((Math.Abs(defaultQuality - 0.0) < 0.01) || (Math.Abs(currentQuality - 0.0) < 0.01))
					{
						checkAndDelete = true;
					}

					// A part bound to another cutting machine is always rebuilt for the current
					// machine.
					if (partEntity.GetFieldValueAsLong(bu.xm(6871)) != this._SolrozoCamCuttingMachine.Id)
					{
						checkAndDelete = true;
					}
					else
					{
						// On the same machine, the machinable part's own quality values are
						// checked too. When no machinable part is found, both values count as zero
						// and the part is rebuilt.
						var mpest = SolrozoCamHelper.ToEntity(this.FindMachinablePart(partGuid, this._SolrozoCamCuttingMachine.Id));
						defaultQuality = (mpest != null) ? mpest.GetFieldValueAsDouble(bu.xm(7559)) : 0;
						currentQuality = (mpest != null) ? mpest.GetFieldValueAsDouble(bu.xm(7607)) : 0;
						if ((Math.Abs(defaultQuality - 0.0) < 0.01) || (Math.Abs(currentQuality - 0.0) < 0.01))
						{
							checkAndDelete = true;
						}
					}

					if (checkAndDelete)
					{
						Log.WriteLog(LogEventType.Information, string.Concat(bu.xm(7175), partGuid, bu.xm(6894)), "", "");
						result = this.DeletePartTemp(partGuid, partCam3D, toolingGrants, bradavanStartingPoints, actcutRM, partEntity, out partEntityId, out partTools, cm.MachineEntity, cutCondition);
					}
					else
					{
						// Here the existing part is kept as it is and nothing is drawn.
						// partEntityId is taken from its machinable part on this machine.
						partEntityId = SolrozoCamHelper.ToEntity(this.FindMachinablePart(partGuid, this._SolrozoCamCuttingMachine.Id)).Id32;
						result = true;
					}
				}
				else
				{
					Log.WriteLog(LogEventType.Information, string.Concat(bu.xm(7175), partGuid, bu.xm(6678)), "", "");

					// We create the reference and draw the geometry of the part.
					partEntity = this.CreateReferenceWithMachinablePart(partGuid, alMaterial, cm.MachineEntity, actcutRM, cutCondition);
					// A new reference is drawn with the last argument false, while the redraw of
					// an existing part passes true.
					result = this.Drafter.DrawPart(this.SolrozoCamContext.Context, partEntity.Id32, partCam3D, toolingGrants, bradavanStartingPoints, singlePathCallback, out partTools, false);
					partEntity.Refresh();
					partEntityId = partEntity.Id32;

					// A drawn length or width within 0.01 of zero means the drafter produced no
					// geometry, so the export is reported as failed even if DrawPart returned
					// true.
					if ((Math.Abs(this.Drafter.Length - 0.0) < 0.01) || (Math.Abs(this.Drafter.Width - 0.0) < 0.01))
					{
						// The export has failed.
						Log.WriteLog(LogEventType.Error, string.Concat(bu.xm(7175), partGuid, bu.xm(6713)), "", "");
						result = false;
					}
				}
			}

			// partEntityId is -1 unless one of the branches above set it.
			var machiningPartEntity = context.EntityManager.GetEntity(partEntityId, bu.xm(7101));

			// Only parts with chamfers get one field's content copied into another, through a
			// temporary file. The entity is then saved and refreshed before the preview is read.
			if ((machiningPartEntity != null) && (partCam3D.Toolings.Parts.Chamfers != null) && (partCam3D.Toolings.Parts.Chamfers.Count > 0))
			{
				var fileName = Path.GetTempFileName();
				machiningPartEntity.GetFieldValueInFile(bu.xm(7131), ref fileName);

				machiningPartEntity.SetFieldValueFromFile(bu.xm(7104), fileName);

				machiningPartEntity.Save();

				machiningPartEntity.Refresh();
			}

			// On génère le preview de la pièce.
			this.GeneratePreview(previewFile, actcutRM, machiningPartEntity);

			return result;
		}


		/// <summary>
		/// Parts Export from cam 3D file.
		/// </summary>
		/// <param name="cuttingMachineManager">Interface for the cutting machine manager.</param>
		/// <param name="fileName">is the name of the input file.</param>
		/// <param name="partGuid">is the guid of the part.</param>
		/// <param name="partThickness">is the thickness part.</param>
		/// <param name="previewFile">is the path of the emf preview file generated with this method.</param>
		/// <param name="materialCodeName">is the material code name of the part.</param>
		/// <param name="partTools">is the tool list of the part.</param>
		/// <returns>
		///   <c>true</c> if the part has been successfully exported in the database, <c>false</c> otherwise.
		/// </returns>
		public bool PartExportFrom3DFile(ISolrozoCamCuttingMachineManager cuttingMachineManager, string fileName, string partGuid, double partThickness, string previewFile, string materialCodeName, out List<RemoteTool> partTools)
		{
            Log.WriteLog(LogEventType.Information, string.Concat(bu.xm(5948), partGuid, bu.xm(5922)), "", "");
            var result = false;

			partTools = null;

			var cm = SolrozoCamHelper.ToCutMachine(cuttingMachineManager.GetCutMachine(this._SolrozoCamCuttingMachine.Id));

			if (cm == null)
				return result;

			// On récupère la matière.
			var materialManager = new SolrozoCamMaterialManager(this.SolrozoCamContext);
			// The material is looked up from the grade and the given thickness. The quality is
			// found or created from the grade alone.
			var material = SolrozoCamHelper.ToEntity(materialManager.FindMaterialFromGradeAndThickness(materialCodeName, partThickness, true, false));

			if (material == null)
				return result;

			// On récupère la qualité.
			var quality = materialManager.FindOrCreateQuality(materialCodeName);

			if (quality == null)
				return result;

			// On récupère la condition automatique de la matière.
			var cutCondition = cm.CutMachineInfo.GetDefaultCondition(material);

			if (cutCondition == null)
				return result;

			var actcutRM = ActcutReferenceManager.Create();

			// on crée le référentiel.
			var query = actcutRM.CreateReferenceFrom3DFile(SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context), partGuid, fileName, quality, cm.MachineEntity, cutCondition)?.Select(t => (t.Item1, t.Item2));
			System.ValueTuple<IEntity, IEntity> val = default(System.ValueTuple<IEntity, IEntity>);
			// Each reference and machinable part pair from the 3D file is saved and its chamfers
			// prepared. The preview is written for every pair that succeeds, so the last one wins.
			// result is true if any pair succeeded.
			if ((query != null) && query.Count() > 0)
			{
				foreach (System.ValueTuple<IEntity, IEntity> item in query)
				{
					val = item;
					IEntity referenceEntity = val.Item1, mpartEntity = val.Item2;

					// on enregistre la partie usinage machinable part.
					actcutRM.SaveMachinablePart(SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context), mpartEntity, true);

					var callback = this.singlePath(actcutRM);
					if (this.Drafter.PrepareChanfer(this.SolrozoCamContext.Context, referenceEntity.Id32, callback, out partTools))
					{
						this.GeneratePreview(previewFile, actcutRM, referenceEntity);
						result = true;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Generates the preview of the given part.
		/// </summary>
		/// <param name="resultPart">The part entity.</param>
		/// <param name="emfFile">The preview file.</param>
		/// <returns>True if the preview has been generated.</returns>
		public bool PartExportPreview(SolrozoCamEntity resultPart, string emfFile)
		{
			var actcutRM = ActcutReferenceManager.Create();
			return this.GeneratePreview(emfFile, actcutRM, SolrozoCamHelper.ToEntity(resultPart));
		}

		/// <summary>
		/// Finds the machinable part of a part.
		/// </summary>
		/// <param name="partName">The part name.</param>
		/// <param name="cutMachineId">The cut machine id, -1 for the current one.</param>
		/// <returns>The machinable part entity.</returns>
		public SolrozoCamEntity FindMachinablePart(string partName, long cutMachineId = -1L)
		{
			var context = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context);
			// A cutMachineId of -1 selects the current cutting machine.
			var machineId = (cutMachineId == -1L) ? this._SolrozoCamCuttingMachine.Id : cutMachineId;

			var referenceList = context.EntityManager.GetEntityList(bu.xm(5985), LogicOperator.And, bu.xm(5290), ConditionOperator.Equal, machineId, bu.xm(5183), ConditionOperator.Equal, partName);
			referenceList.Fill(false);

			// When a reference matches both machine and name, its first machinable part is
			// returned. Otherwise the machinable parts of the machine are searched by name,
			// ignoring case.
			if (referenceList.Count > 0)
			{
				var actcutRM = ActcutReferenceManager.Create();
				var reference = referenceList.First();
				return new ImplementationSolrozoCam.Entity(actcutRM.GetReferenceMachinablePartList(context, reference).FirstOrDefault());
			}

			var machinablePartList = context.EntityManager.GetEntityList(bu.xm(5164), bu.xm(5213), ConditionOperator.Equal, machineId);
			machinablePartList.Fill(false);

			return new ImplementationSolrozoCam.Entity(machinablePartList.FirstOrDefault(item => item.DefaultValue.ToUpperInvariant() == partName.ToUpperInvariant()));
		}


		/// <summary>
		/// Part Get List Tools.
		/// </summary>
		/// <param name="partGuidList">The part guid list.</param>
		/// <returns>List of tools.</returns>
		public Dictionary<string, List<RemoteTool>> GetPartListTools(string[] partGuidList)
		{
			IEntity partEntity;
			string partTempName;
			Dictionary<string, List<RemoteTool>> result = null;

			// The result stays null, not empty, when no part yields any tool.
			if ((partGuidList != null) && (partGuidList.Count()) > 0)
			{
				for (int i = 0; i < partGuidList.Length; i++)
				{
					partTempName = partGuidList[i];

					// Get id from guid.
					partEntity = SolrozoCamHelper.ToEntity(this.FindMachinablePart(partTempName));

					if ((partEntity == null) || (partEntity.Id32 <= 0))
						continue;

					// Get Tools from Drafter.
					var tools = this.Drafter.GetPartListTools(this.SolrozoCamContext.Context, partEntity.Id32);

					if ((tools == null) || (tools.Count <= 0))
						continue;
					
					if (result == null)
						result = new Dictionary<string, List<RemoteTool>>();

					// Insert items to part list
					foreach (RemoteTool toolSource in tools)
					{
						if (!result.ContainsKey(partTempName))
							result.Add(partTempName, new List<RemoteTool>());

						// Tools are merged by Code. The first one keeps its source quantity; each
						// later duplicate adds its own quantity.
						var toolFinal = result[partTempName].Where(tool => tool.Code == toolSource.Code).FirstOrDefault();

						if (toolFinal == null)
						{
							toolFinal = new RemoteTool {Code = toolSource.Code, Libelle = toolSource.Libelle, Qty = toolSource.Qty};

							result[partTempName].Add(toolFinal);
						}
						else
						{
							toolFinal.Qty += toolSource.Qty;
						}
					}
				}
			}
			return result;
		}

		#endregion

		#region ISolrozoCamPartManager Members

		/// <summary>
		/// Part Add Or Update Custom Fields.
		/// </summary>
		/// <param name="fixError">
		///   <c>true</c> if [fix error].
		/// </param>
		/// <returns>
		///   <c>true</c> if [success], <c>false</c> otherwise.
		/// </returns>
		public bool CheckCustomFields(bool fixError)
		{
			var context = this.SolrozoCamContext.Context;
			var customFieldList = this.CreateCustomFieldList();

			// The second set of custom fields is only checked when the first one succeeded. Its
			// outcome is the return value.
			if (this.CreateCustomFields(context, bu.xm(2902), customFieldList, fixError))
			{
				return this.CreateCustomFields(context, bu.xm(2037), customFieldList, fixError);
			}

			return false;
		}

		#endregion

		#region ISolrozoCamPartManager Members

		/// <summary>
		/// Offcuts the rotate.
		/// </summary>
		/// <param name="offcutGuid">The offcut guid.</param>
		/// <param name="angle">The angle.</param>
		/// <returns>The drafter's rotation result; false when the offcut is not found.</returns>
		public bool RotateOffcut(string offcutGuid, double angle)
		{
			var result = false;

			var solrozoCamStockManager = new SolrozoCamStockManager(this._SolrozoCamContext);
			var offcutEntity = SolrozoCamHelper.ToEntity(solrozoCamStockManager.GetSolrozoCamOffcutEntity(offcutGuid));

			// An unknown offcut guid is skipped without error.
			if (offcutEntity != null)
			{
				result = this.Drafter.RotateOffcut(this._SolrozoCamContext.Context, offcutEntity.Id32, angle);
			}

			return result;
		}

		#endregion

		public bool DoAutomaticMachining(List<NestPart> nestParts)
		{
			var result = true;

			if ((nestParts != null) && (nestParts.Count > 0))
			{
				foreach (var part in nestParts)
				{

					var partCompute = SolrozoCamHelper.ToEntity(this.FindMachinablePart(part.Guid));

					if (partCompute != null)
					{

						// Only parts found by guid are marked complete. Missing ones leave the
						// result true.
						partCompute.Complete = true;
						partCompute.Save();
					}
				}
			}

			return result;
		}

        public bool OffcutExportFromFace3D(ISolrozoCamCuttingMachineManager cuttingMachineManager, bool offcutExists, Face3D face, string offcutGuid, string previewFile, string materialCodeName, double thickness)
        {
            var result = false;

			// Get cm infos...
			var materialManager = new SolrozoCamMaterialManager(this.SolrozoCamContext);
			var cm = SolrozoCamHelper.ToCutMachine(
				cuttingMachineManager.GetCutMachine(this._SolrozoCamCuttingMachine.Id));


			if (cm == null)
				return result;

			// On récupère la matière.
			var material =
				SolrozoCamHelper.ToEntity(materialManager.FindMaterialFromGradeAndThickness(materialCodeName, thickness, true, false));

			if (material == null)
				return result;

			// The cut condition is not checked for null here, unlike in the part exports.
			var cutCondition = cm.CutMachineInfo.GetDefaultCondition(material);

			var solrozoCamStockManager = new SolrozoCamStockManager(this.SolrozoCamContext);

			IEntity offcutEntity = null;
			// With a face, a new offcut entity is created and drawn. Without one, the existing
			// offcut is reused and only its export and preview are redone.
			if (face != null)
			{
				var entity = new ImplementationSolrozoCam.Entity(material);

				// Create offcut entity...
				offcutEntity =
					SolrozoCamHelper.ToEntity(solrozoCamStockManager.CreateSolrozoCamOffcutEntity(offcutGuid, entity));

				result = this.Drafter.DrawOffcut(this.SolrozoCamContext.Context, offcutEntity.Id32,
					face, offcutExists);

				offcutEntity.Refresh();
			}
			else
			{
				offcutEntity =
					SolrozoCamHelper.ToEntity(
						solrozoCamStockManager.GetSolrozoCamOffcutEntity(offcutGuid));
			}

			if (offcutEntity != null)
			{
				var mpEntity = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context).EntityManager.GetEntity(offcutEntity.Id,
					bu.xm(1819));

				// The old preview is removed first, so a stale file is never left when the offcut
				// cannot be exported.
				if (System.IO.File.Exists(previewFile))
				{
					System.IO.File.Delete(previewFile);
				}

				if ((mpEntity != null) && (mpEntity.Id >= 0))
				{
					var nestingManager = new SolrozoCamNestingManager(this.SolrozoCamContext);

					nestingManager.ExportOffcutDprAndPreviewFromGuid(offcutGuid);
				}
			}

			return result;
		}




		#region Private Methods

        /// <summary>
        /// Gets or creates the machinable part of the reference and draws the part.
        /// </summary>
        /// <returns>True if the operation succeeded, else false.</returns>
        private bool DeletePartTemp(
		    string partGuid,
            Cam3D partCam3D,
            SolrozoCamDrafterToolingGrants toolingGrants,
            List<StartingPoint> bradavanStartingPoints,
            IActcutReferenceManager actcutRM,
            IEntity partEntity,
            out long partEntityId,
            out List<RemoteTool> partTools,
            IEntity cutMachineEntity,
            IEntity cutCodition)
		{
			var result = true;

			partTools = null;

			// The machinable part id is -1 when none could be kept or created. Then nothing is
			// drawn, and the result stays true.
			var machinablePartId = this.GetOrCreateMachinablePart(actcutRM, partEntity, cutMachineEntity, cutCodition);

			if (machinablePartId > 0)
			{
				var skipDrawing = false;

				// For chamfered parts, the geometry is reset before drawing. If no machinable part
				// is found by guid, drawing is skipped.
				if ((partCam3D.Toolings.Parts.Chamfers != null) && (partCam3D.Toolings.Parts.Chamfers.Count > 0))
				{
					var machinablePart = SolrozoCamHelper.ToEntity(this.FindMachinablePart(partGuid));

					if (machinablePart != null)
					{
						actcutRM.InitMachinablePartGeometry(SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context), machinablePart);
					}
					else
					{
						skipDrawing = true;
					}
				}

				if (!skipDrawing)
				{
					// We draw the geometry of the part.
					var callback = this.singlePath(actcutRM);
					// The drawing result is combined with &=, so one failure makes the method
					// return false.
					result &= this.Drafter.DrawPart(this.SolrozoCamContext.Context, machinablePartId, partCam3D, toolingGrants,
						bradavanStartingPoints, callback, out partTools, true);
				}
			}

			partEntityId = machinablePartId;

			return result;
		}

		/// <summary>
		/// Keeps the machinable part of the reference for the cut machine, deletes the others
		/// and creates it if it does not exist.
		/// </summary>
		/// <returns>The machinable part id, -1 if none.</returns>
		private int GetOrCreateMachinablePart(IActcutReferenceManager actcutRM, IEntity reference, IEntity cutMachineEntity, IEntity cutCondition)
		{
			IEntity machinablePart = null;
			var context = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context);

			var machinablePartList = actcutRM.GetReferenceMachinablePartList(context, reference);
			var found = false;

			if (machinablePartList.Count() > 0)
			{
				foreach (var item in machinablePartList)
				{
					// Machinable parts of other machines are deleted, each in its own transaction,
					// and a failed delete is ignored. If several parts match the machine, the last
					// one is kept.
					if (item.GetFieldValueAsLong(bu.xm(754)) != cutMachineEntity.Id32)
					{
						try
						{
							var trans = context.CreateTransaction();
							trans.DeleteEntity(item);
							trans.Save();
						}
						catch
						{
						}

						continue;
					}

					found = true;
					machinablePart = item;
				}
			}

			// A created machinable part is saved and the machine is recorded on the reference.
			if (!found)
			{
				machinablePart = actcutRM.CreateMachinablePart(context, reference, cutMachineEntity, cutCondition, reference.DefaultValue, 0d, false);
				actcutRM.SaveMachinablePart(context, machinablePart, true);
				reference.SetFieldValue(bu.xm(533), cutMachineEntity);
				reference.Save();
			}

			// Returns -1 when no machinable part exists after the steps above.
			return (machinablePart == null) ? -1 : machinablePart.Id32;
		}

		#region BasePart

		/// <summary>
		/// Create an Reference Entity with the Machinable Part Associated.
		/// </summary>
		/// <param name="partGuid"> Guid of the part</param>
		/// <param name="materialEntity">The material entity.</param>
		/// <param name="cutMachineEntity">The cut machine entity.</param>
		/// <param name="actcutRM">The actcut reference manager.</param>
		/// <param name="cutMachineCondition">The cut condition.</param>
		/// <returns>The machinable part entity.</returns>
		private IEntity CreateReferenceWithMachinablePart(string partGuid, IEntity materialEntity, IEntity cutMachineEntity, IActcutReferenceManager actcutRM, IEntity cutMachineCondition)
		{
			// create base reference
			var reference = actcutRM.CreateReference(SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context), partGuid, 
                materialEntity);

			// The machine is stored on the reference and saved before the machinable part is
			// created from it.
			reference.SetFieldValue(bu.xm(1351), cutMachineEntity);
			reference.Save();

			// Create reference entity with machinable part.
			var result = actcutRM.CreateMachinablePart(SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context), reference,
				cutMachineEntity, cutMachineCondition, partGuid, 0d, false);

			result.Refresh();

			return result;
		}

		/// <summary>
		/// Find the Part Entity In TempTable
		/// </summary>
		/// <param name="partGuid">The Part GUId</param>
		/// <param name="idmaterial">The material id, negative for any material.</param>
		/// <returns>The part entity, null if not found.</returns>
		private IEntity FindInTempTableMachinablePartEntity(string partGuid, long idmaterial)
		{
			IEntityList partEntitys;

			// A negative material id searches the part whatever its material.
			if (idmaterial >= 0L)
			{
				partEntitys = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context).EntityManager.GetEntityList(bu.xm(617), LogicOperator.And, bu.xm(612), ConditionOperator.Equal, idmaterial, bu.xm(914), ConditionOperator.Equal, partGuid);
			}
			else
			{
				partEntitys = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context).EntityManager.GetEntityList(bu.xm(617), bu.xm(914), ConditionOperator.Equal, partGuid);
			}

			partEntitys.Fill(false);

			if (partEntitys.Count == 0)
				return null;

			// Only the first match is returned when several exist.
			return partEntitys[0];
		}
		#endregion

		/// <summary>
		/// Part Save Nest Part List.
		/// </summary>
		/// <param name="nestParts">The part list.</param>
		/// <param name="plmUserName">Name of the PLM user.</param>
		/// <param name="validPrep">if set to <c>true</c> save the other machinable parts of the reference.</param>
		/// <param name="forceCreation">if set to <c>true</c> the parts to produce are created.</param>
		/// <returns>List of ids.</returns>
		public List<long> PartSendToProduction(List<NestPart> nestParts, string plmUserName, bool validPrep, bool forceCreation)
		{
			var result = new List<long>();
			var updatedParts = new List<long>();
			IActcutReferenceManager actcutRM = null;

			if ((nestParts != null) && (nestParts.Count > 0))
			{
				// Nest parts are grouped by guid. The reference is updated from the first part of
				// each group.
				foreach (var partGroup in nestParts.GroupBy(np => np.Guid))
				{
					var firstNestedPart = partGroup.First();
					var referentialUpdated = false;
					IEntity referentialEntity = null;

					var referentialEntityList = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context).EntityManager.GetEntityList(bu.xm(5465), bu.xm(4830), ConditionOperator.Equal, firstNestedPart.Guid);
					referentialEntityList.Fill(false);

					#region UpdateTemp data
					if ((referentialEntityList != null) && (referentialEntityList.Count > 0))
					{
						referentialEntity = referentialEntityList.FirstOrDefault();

						// updatedParts makes sure a reference is written at most once per call.
						// The parts to produce are only updated when that write succeeded.
						if (!updatedParts.Contains(referentialEntity.Id))
						{
							try
							{
								UpdateTempBaseMachinablePart(firstNestedPart, referentialEntity, this.encoder);

								referentialEntity.Save();
								updatedParts.Add(referentialEntity.Id);
								referentialUpdated = true;
							}
							catch (Exception ex)
							{
								this.RaiseSolrozoCAMError(ex.Message);
							}
						}

						// now update all the parts data
						if (referentialUpdated)
						{
							result.AddRange(this.UpdatePartDrafter(partGroup.ToList(), referentialEntity, forceCreation));
						}


						// Save the nest entity
						var cloudNestEntity = SolrozoCamHelper.ToEntity(this.FindMachinablePart(firstNestedPart.Guid));

						if (cloudNestEntity != null)
						{
							// The non-short-circuit | makes both updates run. The entity is saved
							// only when either changed something.
							if (this.UpdatePartDrafterPartialData(firstNestedPart, cloudNestEntity)
								| this.UpdatePartDrafterTempData(firstNestedPart, cloudNestEntity))
							{
								cloudNestEntity.Save();
							}
						}


						// With validPrep, every other machinable part of the reference is saved as
						// well. The one just saved above is skipped.
						if (validPrep)
						{
							IEnumerable<IEntity> referentialList = null;

							actcutRM = ActcutReferenceManager.Create();
							referentialList = actcutRM.GetReferenceMachinablePartList(SolrozoCamHelper.ToContext(this._SolrozoCamContext.Context),
								referentialEntity);

							if ((referentialList != null) && (referentialList.Count() > 0))
							{
								foreach (var item in referentialList)
								{
									// A missing nest entity compares as -1, so then every
									// machinable part is saved.
									if ((cloudNestEntity?.Id32 ?? -1) != item.Id32)
									{
										actcutRM.SaveMachinablePart(SolrozoCamHelper.ToContext(this._SolrozoCamContext.Context), item, true);
									}
								}
							}
						}

					}


					#endregion



				}
			}
			return result;
		}
		#region ISolrozoCamPartManager Members


		/// <summary>
		/// Parts Remove List from production.
		/// </summary>
		/// <param name="nestParts">The part list.</param>
		/// <returns>True if the operation succeeded.</returns>
		public bool PartRemoveListFromProduction(List<NestPart> nestParts)
		{
			var result = true;
			if ((nestParts != null) && (nestParts.Count > 0))
			{
				// Only parts of the current cutting machine are removed, and only their production
				// info entities.
				nestParts.ForEach(part => result &= this.DeleteMachinablePart(part.Guid, PartStep.MachinablePart, true));
			}
			return result;
		}

		public bool PartUpdateItemList(List<NestPart> nestParts)
		{
			var result = true;
			if ((nestParts != null) && (nestParts.Count > 0))
			{
				foreach (var nestPart in nestParts)
				{
					var temporaryEntityList =
						SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context).EntityManager.GetEntityList(bu.xm(4909), bu.xm(4044), ConditionOperator.Equal, nestPart.Guid);
					temporaryEntityList.Fill(false);
					var temporaryEntity = temporaryEntityList.FirstOrDefault();
					// A guid with no entity makes the whole result false, but the remaining parts
					// are still processed.
					if (temporaryEntity == null)
					{
                        result = false;
                        continue;
                    }

                    result &= this.UpdatePartQuantity(temporaryEntity, nestPart);

				}
			}
			return result;
		}


		#endregion
		public List<long> GetListFromNestPart(List<NestPart> nestParts)
		{
			var result = new List<long>();
			if ((nestParts != null) && (nestParts.Count > 0))
			{
				// Guids are de-duplicated, so each one is queried only once.
				foreach (var part in nestParts.Select(part => part.Guid).Distinct())
				{
					var temporaryEntityList = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context).EntityManager.GetEntityList(bu.xm(3294), bu.xm(3323), ConditionOperator.Equal, part);
					temporaryEntityList.Fill(false);

					foreach (IEntity entity in temporaryEntityList)
					{
						if (entity != null)
						{
							result.Add(entity.Id);
						}
					}

				}
			}

			return result;
		}
		/// <summary>
		/// Get the Entity list from ids
		/// </summary>
		/// <param name="partToProduceRefList">The id list.</param>
		/// <returns>The entity list.</returns>
		internal List<IEntity> GetEntityListFromGuid(List<long> partToProduceRefList)
		{
			var result = new List<IEntity>();
			if ((partToProduceRefList != null) && (partToProduceRefList.Count > 0))
			{
				foreach (var partid in partToProduceRefList)
				{
					var temporaryEntity = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context).EntityManager.GetEntity(partid, bu.xm(3297));
					if (temporaryEntity != null)
					{
						result.Add(temporaryEntity);
					}
				}
			}
			return result;
		}

		public bool PartRemoveList(List<string> partGuidList)
		{
			var result = true;
			foreach (var part in partGuidList)
			{
				// Every step is removed for every machine. The result is the combination of all
				// calls.
				result &= this.DeleteMachinablePart(part, PartStep.All, false);
			}
			return result;
		}

		public bool DeleteMachinablePartBase(string partName)
		{
			return DeleteMachinablePart(partName, PartStep.All, false);
		}

		/// <summary>
		/// Delete machinable parts in database.
		/// </summary>
		/// <param name="partName">Name of the part.</param>
		/// <param name="partStep">The machinable part step (Temp, ProdInfo, etc).</param>
		/// <param name="filterOnWS">if set to <c>true</c> only the parts of the current cutting machine are deleted.</param>
		/// <returns>
		///   <c>true</c> if the part is successfully deleted, <c>false</c> otherwise. 
		/// </returns>
		public bool DeleteMachinablePart(string partName, PartStep partStep = PartStep.All, bool filterOnWS = false)
		{
			IEntityList entityListWhereReference;
			IEntityList entityList2;
			var context = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context);

			// On parcourt les pièces.
			var entities = context.EntityManager.GetEntityList(bu.xm(3145), bu.xm(3142), ConditionOperator.Equal, partName);
			entities.Fill(false);

			foreach (var phase in entities)
			{
				// With filterOnWS, entries whose machine differs from the current one are skipped.
				// An entry with no machine is skipped too.
				if (filterOnWS)
				{
					var valueId = phase.ImplementedEntity?.GetFieldValueAsEntity(bu.xm(3196))?.Id;
					if (valueId != this._SolrozoCamCuttingMachine.Id)
					{
						continue;
					}
				}

				var entityList1 = context.EntityManager.GetEntityList(bu.xm(3182), bu.xm(3142), ConditionOperator.Equal, partName);

				// Each list is filled only when partStep contains the matching flag. Only filled
				// lists give entities to delete.
				if ((partStep & PartStep.ToProduce) == PartStep.ToProduce)
				{
					entityList1.Fill(false);
				}

				entityListWhereReference = context.EntityManager.GetEntityList(bu.xm(3516), bu.xm(3536), ConditionOperator.Equal, phase.ImplementedEntityId);
				entityList2 = context.EntityManager.GetEntityList(bu.xm(3539), bu.xm(3536), ConditionOperator.Equal, phase.ImplementedEntityId);

				// Treatment into production info entity.
				if ((partStep & PartStep.MachinablePart) == PartStep.MachinablePart)
				{
					entityListWhereReference.Fill(false);
					entityList2.Fill(false);
				}

				var entityList3 = context.EntityManager.GetEntityList(bu.xm(3524), bu.xm(3536), ConditionOperator.Equal, phase.GetFieldValue(bu.xm(3524)));

				if ((partStep & PartStep.Reference) == PartStep.Reference)
				{
					entityList3.Fill(false);
				}

				// All deletions of one entry go through a single transaction, saved once.
				var trans = context.CreateTransaction();

				foreach (IEntity entity in entityListWhereReference)
				{
					trans.DeleteEntity(entity);
				}

				foreach (IEntity entity in entityList1)
				{
					trans.DeleteEntity(entity);
				}

				foreach (IEntity entity in entityList2)
				{
					trans.DeleteEntity(entity);
				}

				foreach (IEntity entity in entityList3)
				{
					trans.DeleteEntity(entity);
				}

				// Enregistrement de la transaction.
				trans.Save();
			}

			// Always returns true once the loop ends.
			return true;
		}

		#region NestPart

		/// <summary>
		/// Update the parts to produce of the reference from the Nest Parts.
		/// </summary>
		/// <param name="nestParts">The nest parts of the same part.</param>
		/// <param name="referenceEntity">The reference entity.</param>
		/// <param name="forceCreation">if set to <c>true</c> the parts to produce are created.</param>
		/// <returns>The ids of the parts to produce.</returns>
		private List<long> UpdatePartDrafter(List<NestPart> nestParts, IEntity referenceEntity, bool forceCreation)
		{
			var result = new List<long>();
			var context = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context);

			var partToProduceList = context.EntityManager.GetEntityList(bu.xm(1832), bu.xm(1873), ConditionOperator.Equal, nestParts.First().Guid);
			partToProduceList.Fill(false);

			// When no part to produce exists yet, or forceCreation is set, one is created per nest
			// part and linked to the reference id. Existing ones are not reused.
			if ((partToProduceList.Count == 0) || forceCreation)
			{
				foreach (var nestPart in nestParts)
				{
					var partToProduce = context.EntityManager.CreateEntity(bu.xm(1832));
					partToProduce.SetFieldValue(bu.xm(1865), referenceEntity.Id);
					this.AddPartToProduce(result, nestPart, partToProduce);
				}
			}
			else
			{
				var updatedNestDetIds = new List<int>();

				// Existing parts to produce are matched to nest parts by nest detail id. Unmatched
				// ones are only logged.
				foreach (var partToProduce in partToProduceList)
				{
					var nestDetId = partToProduce.GetFieldValueAsInt(bu.xm(1860));
					var nestPart = nestParts.FirstOrDefault(np => np.NestdetId == nestDetId);

					if (nestPart != null)
					{
						this.AddPartToProduce(result, nestPart, partToProduce);
						updatedNestDetIds.Add(nestDetId);
					}
					else
					{
						Log.WriteLog(LogEventType.Warning, string.Format(bu.xm(1906), nestDetId), "", "");
					}
				}

				if (updatedNestDetIds.Count > 0)
				{
					// A warning is logged when some nest parts matched no existing part to
					// produce. No entity is created for them.
					if (nestParts.Select(np => np.NestdetId).ToList().Except(updatedNestDetIds).Any())
					{
						Log.WriteLog(LogEventType.Warning, bu.xm(1260), "", "");
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Fills and saves a part to produce from the Nest Part.
		/// </summary>
		/// <param name="partToProduceIds">The list receiving the id of the part to produce.</param>
		/// <param name="nestPart">The nest part.</param>
		/// <param name="partToProduce">The part to produce entity.</param>
		private void AddPartToProduce(List<long> partToProduceIds, NestPart nestPart, IEntity partToProduce)
		{
			try
			{
				// The common fields are written and saved first. Guid, quantity, catalog flag and
				// priority are set afterwards with a second save.
				UpdateTempBaseMachinablePart(nestPart, partToProduce, this.encoder, nestPart.NestdetId);
				partToProduce.Save();

				partToProduce.SetFieldValue(bu.xm(1430), nestPart.Guid);
				partToProduce.SetFieldValue(bu.xm(1535), nestPart.Quantity);
				partToProduce.SetFieldValue(bu.xm(1135), nestPart.IsCatalogPart);
				partToProduce.SetFieldValue(bu.xm(1412), nestPart.Priority);
				partToProduce.Save();

				partToProduceIds.Add(partToProduce.Id);
			}
			catch (Exception ex)
			{
				// Errors are reported but not rethrown, so the id is not added and the other parts
				// go on.
				this.RaiseSolrozoCAMError(ex.Message);
			}
		}

		/// <summary>
		/// Updates the quantity of the part from the Nest Part.
		/// </summary>
		/// <param name="entity">The part entity.</param>
		/// <param name="part">The nest part.</param>
		/// <returns>True if the quantity of the entity is the one of the nest part.</returns>
		private bool UpdatePartQuantity(IEntity entity, NestPart part)
		{
			bool result;

			try
			{
				UpdateTempBaseMachinablePart(part, entity, this.encoder);

				var currentQuantity = entity.GetFieldValueAsInt(bu.xm(1003));
				var nestedQuantity = entity.GetFieldValueAsInt(bu.xm(776));

				// The quantity is raised to the nest quantity, or lowered when the part still
				// unnested covers it. For example, with a current quantity of 10 and 4 nested: a
				// nest quantity of 7 is applied (10 - 4 = 6 <= 7), but 5 is not (6 > 5). The
				// method then returns false.
				if ((currentQuantity < part.Quantity)
					|| ((currentQuantity > part.Quantity) && (currentQuantity - nestedQuantity <= part.Quantity)))
				{
					entity.SetFieldValue(bu.xm(1003), part.Quantity);
				}

				entity.Save();

				result = entity.GetFieldValueAsInt(bu.xm(1003)) == part.Quantity;
			}
			catch (Exception ex)
			{
				this.RaiseSolrozoCAMError(part.PartName + bu.xm(809) + ex.Message);
				result = false;
			}

			return result;
		}

		/// <summary>
		/// Update the temp Part in Cloud Database from the Nest Part
		/// </summary>
		/// <param name="part"> Nest Part to read from</param>
		/// <param name="machinablePartEntity">The Cloud entity</param>
		/// <param name="enCoder">The encoder used to keep the data in ASCII format.</param>
		/// <param name="nestDetId">The nest detail id, if any.</param>
		private static void UpdateTempBaseMachinablePart(NestPart part, IEntity machinablePartEntity, Encoder enCoder, int? nestDetId = null)
		{
			try
			{
				machinablePartEntity.SetFieldValue(bu.xm(12977), part.ContractName.ToASCII(enCoder));
				machinablePartEntity.SetFieldValue(bu.xm(12975), part.TreatmentName.ToASCII(enCoder));
				machinablePartEntity.SetFieldValue(bu.xm(12836), part.FinishName.ToASCII(enCoder));
				machinablePartEntity.SetFieldValue(bu.xm(12892), part.ProjectSource.ToASCII(enCoder));
				machinablePartEntity.SetFieldValue(bu.xm(12887), part.PartSource.ToASCII(enCoder));
				machinablePartEntity.SetFieldValue(bu.xm(12879), part.AssemblyName.ToASCII(enCoder));
				machinablePartEntity.SetFieldValue(bu.xm(12871), part.PartName.ToASCII(enCoder));
				machinablePartEntity.SetFieldValue(bu.xm(12927), part.ToolNameList.ToASCII(enCoder));
				machinablePartEntity.SetFieldValue(bu.xm(12910), part.ContractDescription.ToASCII(enCoder));

				machinablePartEntity.SetFieldValue(bu.xm(13210), part.ProjectName.ToASCII(enCoder));

				machinablePartEntity.SetFieldValue(bu.xm(13202), part.Comment3.ToASCII(enCoder));
				machinablePartEntity.SetFieldValue(bu.xm(13195), part.Comment4.ToASCII(enCoder));

				machinablePartEntity.SetFieldValue(bu.xm(13242), part.PreparationDegree.ToASCII(enCoder));

				machinablePartEntity.SetFieldValue(bu.xm(12447), part.ExecutionClass.ToASCII(enCoder));
				machinablePartEntity.SetFieldValue(bu.xm(12430), part.CustomerName.ToASCII(enCoder));
				machinablePartEntity.SetFieldValue(bu.xm(12422), part.ProjectComment1.ToASCII(enCoder));

				machinablePartEntity.SetFieldValue(bu.xm(12464), part.LengthUnit.ToASCII(enCoder));
				machinablePartEntity.SetFieldValue(bu.xm(12461), part.WidthUnit.ToASCII(enCoder));

				machinablePartEntity.SetFieldValue(bu.xm(12490), part.Comment1.ToASCII(enCoder));
				machinablePartEntity.SetFieldValue(bu.xm(12483), part.Comment2.ToASCII(enCoder));

				machinablePartEntity.SetFieldValue(bu.xm(12540), part.MaterialName.ToASCII(enCoder));
				machinablePartEntity.SetFieldValue(bu.xm(12532), part.Description.ToASCII(enCoder));

				machinablePartEntity.SetFieldValue(bu.xm(12524), part.PhaseName.ToASCII(enCoder));
				machinablePartEntity.SetFieldValue(bu.xm(12516), part.JobName.ToASCII(enCoder));

				machinablePartEntity.SetFieldValue(bu.xm(12318), part.ProjectDescription.ToASCII(enCoder));
				machinablePartEntity.SetFieldValue(bu.xm(12298), part.DrawingName.ToASCII(enCoder));
				machinablePartEntity.SetFieldValue(bu.xm(12290), part.ProjectComment2.ToASCII(enCoder));
				machinablePartEntity.SetFieldValue(bu.xm(12348), part.ProjectComment3.ToASCII(enCoder));

				// The nest detail id is written only when given. Otherwise the field keeps its
				// value.
				if (nestDetId.HasValue)
				{
					machinablePartEntity.SetFieldValue(bu.xm(12342), nestDetId);
				}
			}
			catch (Exception ex)
			{
				// The error is logged here and rethrown, so every caller handles its own failure.
				Log.WriteLog(ex, bu.xm(12324), "", false);
				throw ex;
			}
		}

		/// <summary>
		/// Update The rotation flags of the MachinablePart entity from the Nest Part flags
		/// </summary>
		/// <param name="part"></param>
		/// <param name="entity"></param>
		/// <returns>True if there is an update, else false</returns>
		private bool UpdatePartDrafterTempData(NestPart part, IEntity entity)
		{
			var flag = false;
			// Symmetry is allowed if either axis allows it.
			var allowSymmetry = part.AllowSymX || part.AllowSymY;

			// convert the rotation flags of the nestpart into solrozo cam rotation flag.
			var rotationSymFlag = RotationAuthorization.None;

			// The checks run in this order: any rotation, 90 degrees, XY symmetry. The first flag
			// set wins, and None is the default.
			if (part.AllowAnyRotation)
			{
				rotationSymFlag = RotationAuthorization.Any;
			}
			else if (part.AllowRotation90)
			{
				rotationSymFlag = RotationAuthorization.Quarter;
			}
			else if (part.AllowSymXY)
			{
				rotationSymFlag = RotationAuthorization.Half;
			}

			// The non-short-circuit | makes both values get written.
			return flag | UpdateEntityValue<long>(entity, bu.xm(12654), (int)rotationSymFlag) |
					UpdateEntityValue<bool>(entity, bu.xm(11893), allowSymmetry);
		}

		/// <summary>
		/// Update The gaps of the MachinablePart entity from the Nest Part
		/// </summary>
		/// <param name="part"></param>
		/// <param name="entity"></param>
		/// <returns>True if there is an update, else false</returns>
		private bool UpdatePartDrafterPartialData(NestPart part, IEntity entity)
		{
			var flag = false;
			flag |= UpdateEntityValue<double>(entity, bu.xm(12200), part.GapBottom);
			flag |= UpdateEntityValue<double>(entity, bu.xm(12251), part.GapRight);
			flag |= UpdateEntityValue<double>(entity, bu.xm(12224), part.GapTop);
			flag |= UpdateEntityValue<double>(entity, bu.xm(12105), part.GapLeft);

			// Add a mutilation space; otherwise the stored flag is kept
			if (flag || part.GapType == 2 /*MutilationSpace*/)
				flag |= UpdateEntityValue<bool>(entity, bu.xm(12144), true);

			return flag;
		}

		/// <summary>
		/// crates the custom field list.
		/// </summary>
		/// <returns>The custom field list.</returns>
		private List<ISolrozoCamCustomField> CreateCustomFieldList()
		{
			var customFieldList = new List<ISolrozoCamCustomField>();

			customFieldList.Add(new SolrozoCamCustomField(bu.xm(183), bu.xm(223), FieldDescriptionType.OldFieldManagement, FieldDescriptionEditableType.OldFieldManagement, FieldDescriptionVisibilityType.Visible, null));
			customFieldList.Add(new SolrozoCamCustomField(bu.xm(215), bu.xm(195), FieldDescriptionType.OldFieldManagement, FieldDescriptionEditableType.OldFieldManagement, FieldDescriptionVisibilityType.Visible, null));
			customFieldList.Add(new SolrozoCamCustomField(bu.xm(255), bu.xm(247), FieldDescriptionType.OldFieldManagement, FieldDescriptionEditableType.OldFieldManagement, FieldDescriptionVisibilityType.Visible, null));
			customFieldList.Add(new SolrozoCamCustomField(bu.xm(239), bu.xm(27), FieldDescriptionType.OldFieldManagement, FieldDescriptionEditableType.OldFieldManagement, FieldDescriptionVisibilityType.Visible, null));
			customFieldList.Add(new SolrozoCamCustomField(bu.xm(4), bu.xm(60), FieldDescriptionType.OldFieldManagement, FieldDescriptionEditableType.OldFieldManagement, FieldDescriptionVisibilityType.Visible, null));
			customFieldList.Add(new SolrozoCamCustomField(bu.xm(49), bu.xm(41), FieldDescriptionType.OldFieldManagement, FieldDescriptionEditableType.OldFieldManagement, FieldDescriptionVisibilityType.Visible, null));
			customFieldList.Add(new SolrozoCamCustomField(bu.xm(36), bu.xm(92), FieldDescriptionType.OldFieldManagement, FieldDescriptionEditableType.OldFieldManagement, FieldDescriptionVisibilityType.Visible, null));
			customFieldList.Add(new SolrozoCamCustomField(bu.xm(73), bu.xm(112), FieldDescriptionType.OldFieldManagement, FieldDescriptionEditableType.OldFieldManagement, FieldDescriptionVisibilityType.Visible, null));
			customFieldList.Add(new SolrozoCamCustomField(bu.xm(119), bu.xm(111), FieldDescriptionType.OldFieldManagement, FieldDescriptionEditableType.OldFieldManagement, FieldDescriptionVisibilityType.Visible, null));
			customFieldList.Add(new SolrozoCamCustomField(bu.xm(407), bu.xm(399), FieldDescriptionType.OldFieldManagement, FieldDescriptionEditableType.OldFieldManagement, FieldDescriptionVisibilityType.Visible, null));
			customFieldList.Add(new SolrozoCamCustomField(bu.xm(442), bu.xm(434), FieldDescriptionType.OldFieldManagement, FieldDescriptionEditableType.OldFieldManagement, FieldDescriptionVisibilityType.Visible, null));
			customFieldList.Add(new SolrozoCamCustomField(bu.xm(427), bu.xm(471), FieldDescriptionType.OldFieldManagement, FieldDescriptionEditableType.OldFieldManagement, FieldDescriptionVisibilityType.Visible, null));
			customFieldList.Add(new SolrozoCamCustomField(bu.xm(15592), bu.xm(15585), FieldDescriptionType.OldFieldManagement, FieldDescriptionEditableType.OldFieldManagement, FieldDescriptionVisibilityType.Visible, null));
			customFieldList.Add(new SolrozoCamCustomField(bu.xm(15391), bu.xm(15368), FieldDescriptionType.OldFieldManagement, FieldDescriptionEditableType.OldFieldManagement, FieldDescriptionVisibilityType.Visible, null));
			customFieldList.Add(new SolrozoCamCustomField(bu.xm(15366), bu.xm(15423), FieldDescriptionType.OldFieldManagement, FieldDescriptionEditableType.OldFieldManagement, FieldDescriptionVisibilityType.Visible, null));
			customFieldList.Add(new SolrozoCamCustomField(bu.xm(15405), bu.xm(15397), FieldDescriptionType.OldFieldManagement, FieldDescriptionEditableType.OldFieldManagement, FieldDescriptionVisibilityType.Visible, null));
			customFieldList.Add(new SolrozoCamCustomField(bu.xm(15452), bu.xm(15446), FieldDescriptionType.OldFieldManagement, FieldDescriptionEditableType.OldFieldManagement, FieldDescriptionVisibilityType.Visible, null));
			customFieldList.Add(new SolrozoCamCustomField(bu.xm(15480), bu.xm(15474), FieldDescriptionType.OldFieldManagement, FieldDescriptionEditableType.OldFieldManagement, FieldDescriptionVisibilityType.Visible, null));
			customFieldList.Add(new SolrozoCamCustomField(bu.xm(15460), bu.xm(15774), FieldDescriptionType.OldFieldManagement, FieldDescriptionEditableType.OldFieldManagement, FieldDescriptionVisibilityType.Visible, null));
			customFieldList.Add(new SolrozoCamCustomField(bu.xm(15744), bu.xm(15777), FieldDescriptionType.OldFieldManagement, FieldDescriptionEditableType.OldFieldManagement, FieldDescriptionVisibilityType.Visible, null));
			customFieldList.Add(new SolrozoCamCustomField(bu.xm(15823), bu.xm(15617), FieldDescriptionType.OldFieldManagement, FieldDescriptionEditableType.OldFieldManagement, FieldDescriptionVisibilityType.Visible, null));
			customFieldList.Add(new SolrozoCamCustomField(bu.xm(15650), bu.xm(15706), FieldDescriptionType.OldFieldManagement, FieldDescriptionEditableType.OldFieldManagement, FieldDescriptionVisibilityType.Visible, null));
			customFieldList.Add(new SolrozoCamCustomField(bu.xm(15692), bu.xm(13799), FieldDescriptionType.OldFieldManagement, FieldDescriptionEditableType.OldFieldManagement, FieldDescriptionVisibilityType.Visible, null));
			customFieldList.Add(new SolrozoCamCustomField(bu.xm(13597), bu.xm(13578), FieldDescriptionType.OldFieldManagement, FieldDescriptionEditableType.OldFieldManagement, FieldDescriptionVisibilityType.Visible, null));
			customFieldList.Add(new SolrozoCamCustomField(bu.xm(13628), bu.xm(13611), FieldDescriptionType.OldFieldManagement, FieldDescriptionEditableType.OldFieldManagement, FieldDescriptionVisibilityType.Visible, null));
			// Only these two fields carry a unit.
			customFieldList.Add(new SolrozoCamCustomField(bu.xm(13660), bu.xm(13641), FieldDescriptionType.OldFieldManagement, FieldDescriptionEditableType.OldFieldManagement, FieldDescriptionVisibilityType.Visible, UnitConverter.sLibUnit()));
			customFieldList.Add(new SolrozoCamCustomField(bu.xm(13634), bu.xm(13681), FieldDescriptionType.OldFieldManagement, FieldDescriptionEditableType.OldFieldManagement, FieldDescriptionVisibilityType.Visible, UnitConverter.sLibUnit()));
			customFieldList.Add(new SolrozoCamCustomField(bu.xm(13673), bu.xm(12952), FieldDescriptionType.OldFieldManagement, FieldDescriptionEditableType.OldFieldManagement, FieldDescriptionVisibilityType.Visible, null));
			// This last field uses the generic description type; all others use the old field
			// management.
			customFieldList.Add(new SolrozoCamCustomField(bu.xm(12948), bu.xm(12930), FieldDescriptionType.Generic, FieldDescriptionEditableType.OldFieldManagement, FieldDescriptionVisibilityType.Visible, null));

			return customFieldList;
		}

        #endregion

		/// <summary>
		/// Generates the preview of the part.
		/// </summary>
		/// <param name="previewFile">The preview file.</param>
		/// <param name="actcutRM">The actcut reference manager.</param>
		/// <param name="machinablePartEntity">The machinable part entity.</param>
		/// <returns>True if the preview has been generated.</returns>
		private bool GeneratePreview(string previewFile, IActcutReferenceManager actcutRM, IEntity machinablePartEntity)
		{
			var actionResult = false;

			// 1er on efface le précédent fichier
			if (System.IO.File.Exists(previewFile))
			{
				System.IO.File.Delete(previewFile);
			}

			if (machinablePartEntity != null)
			{
				if (machinablePartEntity.Id >= 0L)
				{
					// The field content is written to previewFile. Only a null entity or a
					// negative id returns false.
					machinablePartEntity.GetFieldValueInFile(bu.xm(11425), ref previewFile);
					actionResult = true;
				}
			}

			return actionResult;
		}

		/// <summary>
		/// Creates the callback which sets the machinable part geometry as default.
		/// </summary>
		/// <param name="actcutRM">The actcut reference manager.</param>
		private Action<int> singlePath(IActcutReferenceManager actcutRM)
		{

			// The drafter calls this with the piece id it has drawn. The context is resolved at
			// call time, not when the callback is created.
			return (solrozoPceId) => 
			{
				Log.WriteLog(LogEventType.Information, string.Format(bu.xm(7411), solrozoPceId), "", "");

				var context = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context);
				var machinablePart = context.EntityManager.GetEntity(solrozoPceId, bu.xm(7190));

				actcutRM.SetMachinablePartGeometryAsDefault(context, machinablePart, false, false);
			};
		}
					
		#endregion
	}
}
