/*
 * Creates, updates, reads and deletes parts and offcuts on a remote model by calling the base
 * class's remoting helpers. Each operation takes the model item from context.RemotingContext and
 * configures the constructor of a named remoting item (PartItemFm, OffcutItemFm, CamPartItemFm or
 * DorviLia3DFileExport). It then reads a property or invokes a method on that item and converts or
 * casts the returned object. Methods returning Boolean map a null reply to false. Creating and
 * updating from Cam3D share one private routine that differs only in the action it passes.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Base;
using Jalvavel.SolrozoCam.Loader;

namespace Jalvavel.DorviLia.Loader
{
	/// <summary>
	/// Holds no state of its own; every operation relies on the base class's named remoting items
	/// and helpers, reconfiguring their constructors on each call.
	/// </summary>
	public class DorviLiaRemotingPart : DorviLiaRemotingBase
	{
        public DorviLiaRemotingPart(String dorviLiaWrapperPath, String modelName) : base(dorviLiaWrapperPath, modelName) {}
		/// <summary>
		/// Returns an empty list, not null, when cuttingMachine is null. Otherwise it reads the
		/// Parts property of PartItemFm and converts each element, using the Guid property as the
		/// key.
		/// </summary>
		public List<RemoteItem> GetPartList(SolrozoCamRemotingContext context, RemoteItem cuttingMachine)
		{
			List<RemoteItem> result = new List<RemoteItem>();

			if(cuttingMachine != null)
			{
				DorviLiaRemotingItem dorviLiaModel = context.RemotingContext;

				// The constructor signature is built from the runtime type of the machine's
				// DorviLiaItem, so it follows whatever concrete type the machine item holds.
				SetDorviLiaConstructor(DorviLiaRemotingItems.PartItemFm, new Type[] { dorviLiaModel.DorviLiaType, cuttingMachine.DorviLiaItem.GetType() }, dorviLiaModel.DorviLiaItem, cuttingMachine.DorviLiaItem);

				Object parts = DorviLiaProperty(DorviLiaRemotingItems.PartItemFm, DorviLiaRemotingProperties.Parts);
				// result is handed to the converter to fill, so it is returned even when parts
				// yields nothing to add.
				ConvertRemoteItemList(result, parts, DorviLiaRemotingItems.Part, DorviLiaRemotingProperties.Guid, null);
			}

			return result;
		}

		/// <summary>
		/// Requires a non-null cuttingMachine: unlike GetPartList, there is no guard, and both its
		/// DorviLiaItem and its Id are dereferenced.
		/// </summary>
		public RemoteItem GetPart(SolrozoCamRemotingContext context, RemoteItem cuttingMachine, String partGuid)
		{
			DorviLiaRemotingItem dorviLiaModel = context.RemotingContext;

			SetDorviLiaConstructor(DorviLiaRemotingItems.PartItemFm, new Type[] { dorviLiaModel.DorviLiaType, cuttingMachine.DorviLiaItem.GetType() }, dorviLiaModel.DorviLiaItem, cuttingMachine.DorviLiaItem);

			// The lookup is keyed by both the part guid and the machine's Id, so the same guid on
			// another machine is a different query.
			Object part = DorviLiaMethod(DorviLiaRemotingItems.PartItemFm, DorviLiaRemotingMethods.GetPart, new Object[] { partGuid, cuttingMachine.Id });
			return ConvertRemoteItem(part, DorviLiaRemotingItems.Part, DorviLiaRemotingProperties.Guid, null);
		}

		/// <summary>
		/// Thin wrapper over PartExport that fixes the action to Create; all other arguments pass
		/// through unchanged, including the out tool list.
		/// </summary>
		public Boolean PartCreateFromCam3D(SolrozoCamRemotingContext context, RemoteItem cuttingMachine, Cam3D camPart, String partGuid, String previewFile, SolrozoCamDrafterToolingGrants toolingGrants, String materialCodeName, Boolean customizedMethod, List<StartingPoint> bradavanStartingPoints, out List<RemoteTool> partTools)
		{
			return this.PartExport(context, cuttingMachine, camPart, SolrozoCamConstants.Drafter.ExportPartAction.Create, partGuid, previewFile, toolingGrants, materialCodeName, customizedMethod, bradavanStartingPoints, out partTools);
		}

		/// <summary>
		/// Same as PartCreateFromCam3D except that the action is Update.
		/// </summary>
		public Boolean PartUpdateFromCam3D(SolrozoCamRemotingContext context, RemoteItem cuttingMachine, Cam3D camPart, String partGuid, String previewFile, SolrozoCamDrafterToolingGrants toolingGrants, String materialCodeName, Boolean customizedMethod, List<StartingPoint> bradavanStartingPoints, out List<RemoteTool> partTools)
		{
			return this.PartExport(context, cuttingMachine, camPart, SolrozoCamConstants.Drafter.ExportPartAction.Update, partGuid, previewFile, toolingGrants, materialCodeName, customizedMethod, bradavanStartingPoints, out partTools);
		}

		/// <summary>
		/// When cuttingMachine is null it returns false and partTools stays null, with no remote
		/// call made. Otherwise the file is imported through the 3D export item, and the tool list
		/// comes back through the arguments array.
		/// </summary>
		public Boolean PartCreateFrom3DFile(SolrozoCamRemotingContext context, RemoteItem cuttingMachine, String fileName, String partGuid, Double partThickness, String previewFile, String materialCodeName, out List<RemoteTool> partTools)
		{
			DorviLiaRemotingItem partItemFm;
			Boolean result = false;
			partTools = null;

			if(cuttingMachine != null)
			{
				DorviLiaRemotingItem dorviLiaModel = context.RemotingContext;

				// The PartItemFm entry is fetched here so that its DorviLiaItem can be passed as
				// the first export argument.
				partItemFm = Find(DorviLiaRemotingItems.PartItemFm);
				// Unlike GetPartList, PartItemFm is configured here with the model alone (a
				// one-type signature), while the machine goes to the export item instead.
				SetDorviLiaConstructor(DorviLiaRemotingItems.PartItemFm, new Type[] { dorviLiaModel.DorviLiaType }, dorviLiaModel.DorviLiaItem);
				SetDorviLiaConstructor(DorviLiaRemotingItems.DorviLia3DFileExport, new Type[] { dorviLiaModel.DorviLiaType, cuttingMachine.DorviLiaItem.GetType() }, dorviLiaModel.DorviLiaItem, cuttingMachine.DorviLiaItem);

				Object[] args = new Object[] { partItemFm.DorviLiaItem, fileName, partGuid, partThickness, previewFile, materialCodeName, null };
				Object value = DorviLiaMethod(DorviLiaRemotingItems.DorviLia3DFileExport, DorviLiaRemotingMethods.PartCreateFromCAM3DExt, args);
				// The tool list comes back through the last slot of the same args array after the
				// call, so the null placeholder must stay last and the array must be the one
				// passed to DorviLiaMethod.
				partTools = (List<RemoteTool>) args[args.Length - 1];
				// A null reply counts as failure; any other reply is unboxed as Boolean.
				result = ((value == null)? false : (Boolean) value);
			}

			return result;
		}

		/// <summary>
		/// Returns null, not an empty dictionary, when cuttingMachine is null. It also returns null
		/// when the reply is not a Dictionary&lt;String, List&lt;RemoteTool&gt;&gt;, because the
		/// as-cast yields null.
		/// </summary>
		public Dictionary<String, List<RemoteTool>> GetToolList(SolrozoCamRemotingContext context, RemoteItem cuttingMachine, String[] partGuidList)
		{
			Dictionary<String, List<RemoteTool>> result = null;

			if(cuttingMachine != null)
			{
				DorviLiaRemotingItem dorviLiaModel = context.RemotingContext;

				SetDorviLiaConstructor(DorviLiaRemotingItems.PartItemFm, new Type[] { dorviLiaModel.DorviLiaType, cuttingMachine.DorviLiaItem.GetType() }, dorviLiaModel.DorviLiaItem, cuttingMachine.DorviLiaItem);

				// Wrapping the String[] in a new Object[] makes it a single argument. Passed
				// directly, the array would convert to Object[] and its elements would become
				// separate arguments.
				Object toolDictionary = DorviLiaMethod(DorviLiaRemotingItems.PartItemFm, DorviLiaRemotingMethods.GetToolList, new Object[] { partGuidList });
				result = toolDictionary as Dictionary<String, List<RemoteTool>>;
			}

			return result;
		}

		/// <summary>
		/// Returns an empty list when cuttingMachine is null or the reply is null. A reply that is
		/// not an IEnumerable&lt;Int64&gt; also leaves the empty list in place.
		/// </summary>
		public List<Int64> GetDorviLiaRefList(SolrozoCamRemotingContext context, RemoteItem cuttingMachine, List<NestPart> nestParts)
		{
			List<Int64> result = new List<Int64>();

			if(cuttingMachine != null)
			{
				DorviLiaRemotingItem dorviLiaModel = context.RemotingContext;

				SetDorviLiaConstructor(DorviLiaRemotingItems.PartItemFm, new Type[] { dorviLiaModel.DorviLiaType, cuttingMachine.DorviLiaItem.GetType() }, dorviLiaModel.DorviLiaItem, cuttingMachine.DorviLiaItem);
				// The nest parts list is passed as one argument inside the Object[] wrapper.
				Object refList = DorviLiaMethod(DorviLiaRemotingItems.PartItemFm, DorviLiaRemotingMethods.GetSolrozoRefList, new Object[] { nestParts });
				if (refList != null)
				{
					if (refList is IEnumerable<Int64>)
					{
						result = refList as List<long>;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Requires a non-null cuttingMachine; there is no guard before its DorviLiaItem is
		/// dereferenced.
		/// </summary>
		public Boolean DeletePart(SolrozoCamRemotingContext context, RemoteItem cuttingMachine, String partGuid)
		{
			DorviLiaRemotingItem dorviLiaModel = context.RemotingContext;

			SetDorviLiaConstructor(DorviLiaRemotingItems.PartItemFm, new Type[] { dorviLiaModel.DorviLiaType, cuttingMachine.DorviLiaItem.GetType() }, dorviLiaModel.DorviLiaItem, cuttingMachine.DorviLiaItem);

			Object value = DorviLiaMethod(DorviLiaRemotingItems.PartItemFm, DorviLiaRemotingMethods.Delete, new Object[] { partGuid });
			return ((value == null)? false : (Boolean) value);
		}

		/// <summary>
		/// Requires a non-null cuttingMachine; there is no guard before its DorviLiaItem is
		/// dereferenced.
		/// </summary>
		public Boolean RotateOffcut(SolrozoCamRemotingContext context, RemoteItem cuttingMachine, String offcutGuid, Double angle)
		{
			DorviLiaRemotingItem dorviLiaModel = context.RemotingContext;

			SetDorviLiaConstructor(DorviLiaRemotingItems.OffcutItemFm, new Type[] { dorviLiaModel.DorviLiaType, cuttingMachine.DorviLiaItem.GetType() }, dorviLiaModel.DorviLiaItem, cuttingMachine.DorviLiaItem);

			Object value = DorviLiaMethod(DorviLiaRemotingItems.OffcutItemFm, DorviLiaRemotingMethods.RotateOffcut, new Object[] { offcutGuid, angle });
			return ((value == null)? false : (Boolean) value);
		}

		/// <summary>
		/// Needs no cutting machine: OffcutItemFm is configured with the model alone, and the
		/// offcut is looked up by guid and converted using its Guid property.
		/// </summary>
		public RemoteItem GetOffcut(SolrozoCamRemotingContext context, String offcutGuid)
		{
			DorviLiaRemotingItem dorviLiaModel = context.RemotingContext;

			SetDorviLiaConstructor(DorviLiaRemotingItems.OffcutItemFm, new Type[] { dorviLiaModel.DorviLiaType }, dorviLiaModel.DorviLiaItem);
			Object offcut = DorviLiaMethod(DorviLiaRemotingItems.OffcutItemFm, DorviLiaRemotingMethods.GetOffcut, new Object[] { offcutGuid });
			return ConvertRemoteItem(offcut, DorviLiaRemotingItems.Offcut, DorviLiaRemotingProperties.Guid, null);
		}

		/// <summary>
		/// Built the same way as GetOffcut, but it calls CreateOffcut. The reply, which may be an
		/// existing or a new offcut, is converted in the same way.
		/// </summary>
		public RemoteItem CreateOffcut(SolrozoCamRemotingContext context, String offcutGuid)
		{
			DorviLiaRemotingItem dorviLiaModel = context.RemotingContext;

			SetDorviLiaConstructor(DorviLiaRemotingItems.OffcutItemFm, new Type[] { dorviLiaModel.DorviLiaType }, dorviLiaModel.DorviLiaItem);
			Object offcut = DorviLiaMethod(DorviLiaRemotingItems.OffcutItemFm, DorviLiaRemotingMethods.CreateOffcut, new Object[] { offcutGuid });
			return ConvertRemoteItem(offcut, DorviLiaRemotingItems.Offcut, DorviLiaRemotingProperties.Guid, null);
		}

		/// <summary>
		/// Returns false without a remote call when cuttingMachine is null. Unlike the part
		/// exports, it has no out parameter and no trailing null slot in its arguments.
		/// </summary>
		public Boolean OffcutCreateFromFace(SolrozoCamRemotingContext context, RemoteItem cuttingMachine, Boolean offcutExists, Face3D face, String offcutGuid, String previewFile, String materialCodeName, Double thickness)
		{
			Boolean result = false;

			if(cuttingMachine != null)
			{
				DorviLiaRemotingItem dorviLiaModel = context.RemotingContext;

				// The OffcutItemFm entry is fetched so that its DorviLiaItem can be the first
				// argument of the export call. offcutExists is passed through unchanged for the
				// remote side to act on.
				DorviLiaRemotingItem offcutItemFm = Find(DorviLiaRemotingItems.OffcutItemFm);
				SetDorviLiaConstructor(DorviLiaRemotingItems.OffcutItemFm, new Type[] { dorviLiaModel.DorviLiaType }, dorviLiaModel.DorviLiaItem);
				SetDorviLiaConstructor(DorviLiaRemotingItems.DorviLia3DFileExport, new Type[] { dorviLiaModel.DorviLiaType, cuttingMachine.DorviLiaItem.GetType() }, dorviLiaModel.DorviLiaItem, cuttingMachine.DorviLiaItem);

				// The arguments go in a fixed order: offcut item, offcutExists, face, guid,
				// preview file, material code, thickness.
				Object value = DorviLiaMethod(DorviLiaRemotingItems.DorviLia3DFileExport, DorviLiaRemotingMethods.OffcutCreateFromFace, new Object[] { offcutItemFm.DorviLiaItem, offcutExists, face, offcutGuid, previewFile, materialCodeName, thickness });
				result = ((value == null)? false : (Boolean) value);
			}

			return result;
		}

		/// <summary>
		/// Works only on the model: OffcutItemFm is configured without a machine, and the guid is
		/// the only argument.
		/// </summary>
		public Boolean ExportSolrozoOffcut(SolrozoCamRemotingContext context, String offcutGuid)
		{
			DorviLiaRemotingItem dorviLiaModel = context.RemotingContext;

			SetDorviLiaConstructor(DorviLiaRemotingItems.OffcutItemFm, new Type[] { dorviLiaModel.DorviLiaType }, dorviLiaModel.DorviLiaItem);

			Object value = DorviLiaMethod(DorviLiaRemotingItems.OffcutItemFm, DorviLiaRemotingMethods.ExportSolrozoOffcut, new Object[] { offcutGuid });
			return ((value == null)? false : (Boolean) value);
		}

		/// <summary>
		/// The whole list of offcut guids goes as one argument to DeleteSelectedOffcuts, so a
		/// single call covers every entry. An empty list is still sent.
		/// </summary>
		public Boolean DeleteOffcut(SolrozoCamRemotingContext context, List<String> deletedOffcuts)
		{
			DorviLiaRemotingItem dorviLiaModel = context.RemotingContext;

			SetDorviLiaConstructor(DorviLiaRemotingItems.OffcutItemFm, new Type[] { dorviLiaModel.DorviLiaType }, dorviLiaModel.DorviLiaItem);

			Object value = DorviLiaMethod(DorviLiaRemotingItems.OffcutItemFm, DorviLiaRemotingMethods.DeleteSelectedOffcuts, new Object[] { deletedOffcuts });
			return ((value == null)? false : (Boolean) value);
		}

		#region Private methods
		/// <summary>
		/// Shared body of PartCreateFromCam3D and PartUpdateFromCam3D. When cuttingMachine is null
		/// it returns false with partTools null. Otherwise it configures CamPartItemFm and the
		/// export item, sets the CustomizedMethod flag, then calls PartExportFromCAM3DExt.
		/// </summary>
		private Boolean PartExport(SolrozoCamRemotingContext context, RemoteItem cuttingMachine, Cam3D camPart, SolrozoCamConstants.Drafter.ExportPartAction action, String partGuid, String previewFile, SolrozoCamDrafterToolingGrants toolingGrants, String materialCodeName, Boolean customizedMethod, List<StartingPoint> bradavanStartingPoints, out List<RemoteTool> partTools)
		{
			DorviLiaRemotingItem camPartItemFm;
			Boolean result = false;

			partTools = null;
			if(cuttingMachine != null)
			{
				DorviLiaRemotingItem dorviLiaModel = context.RemotingContext;

				// CamPartItemFm is fetched so that its DorviLiaItem can lead the export arguments.
				// Its own constructor is configured with the model only.
				camPartItemFm = Find(DorviLiaRemotingItems.CamPartItemFm);
				SetDorviLiaConstructor(DorviLiaRemotingItems.CamPartItemFm, new Type[] { dorviLiaModel.DorviLiaType }, dorviLiaModel.DorviLiaItem);
				SetDorviLiaConstructor(DorviLiaRemotingItems.DorviLia3DFileExport, new Type[] { dorviLiaModel.DorviLiaType, cuttingMachine.DorviLiaItem.GetType() }, dorviLiaModel.DorviLiaItem, cuttingMachine.DorviLiaItem);

				// The flag is set on the export item after its constructor is configured and
				// before the export call, with the three-argument form of DorviLiaProperty writing
				// the value.
				DorviLiaProperty(DorviLiaRemotingItems.DorviLia3DFileExport, DorviLiaRemotingProperties.CustomizedMethod, customizedMethod);

				// The null at index 8 is the slot for the returned tool list, and the action value
				// tells the remote side whether to create or update.
				Object[] args = new Object[] { camPartItemFm.DorviLiaItem, camPart, action, partGuid, previewFile, toolingGrants, materialCodeName, bradavanStartingPoints, null };
				Object value = DorviLiaMethod(DorviLiaRemotingItems.DorviLia3DFileExport, DorviLiaRemotingMethods.PartExportFromCAM3DExt, args);
				// Reads the same trailing out slot as in PartCreateFrom3DFile. Here that is index
				// 8, the last of the nine arguments.
				partTools = (List<RemoteTool>) args[args.Length - 1];
				result = ((value == null)? false : (Boolean) value);
			}

			return result;
		}
		#endregion
	}
}
