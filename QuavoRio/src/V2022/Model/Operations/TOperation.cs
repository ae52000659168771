/*
 * Adapts the Tekla static model operations to the QuavoRio interfaces. Each method unwraps its
 * arguments through their Obj property, casts them to the matching Tekla type, calls the static
 * Operation method of the same name and wraps any returned model object back into a QuavoRio type.
 */
using System;

namespace QuavoRio.V2022.Model.Operations
{
	using Api.Geometry3d;
	using Api.Model;
	using Tekla = global::Tekla;

	[Serializable]
	public class TOperation : QuavoRio.Api.Model.Operations.TOperation
	{
		#region Constructors
		public TOperation() : base()
		{
			// obj stays null because the methods here call only static Tekla members and never
			// read obj.
			this.obj = null;
		}

		public TOperation(object obj)
			: base(obj)
		{
		}

		#endregion Constructors

		#region Public methods
		/// <summary>
		/// Method for checking if object numbering is up-to-date
		/// </summary>
		public override bool IsNumberingUpToDate(IModelObject ModelObject)
		{
			return Tekla.Structures.Model.Operations.Operation.IsNumberingUpToDate((Tekla.Structures.Model.ModelObject)ModelObject.Obj);
		}
		/// <summary>
		/// Create NC files by Part ID
		/// </summary>
		public override bool CreateNCFilesByPartId(
			string NCFileSettings, 
			string DestinationFolder, 
			QuavoRio.Api.IIdentifier PartID, 
			out string DstvOutput, 
			bool CreatePopMarks = false, 
			string PopMarkSettingsFileName = "", 
			bool CreateContourMarking = false, 
			string ContourMarkingSettingsFileName = "")
		{
			// The optional pop-mark and contour defaults are passed on unchanged, and DstvOutput
			// is filled by the Tekla call's own out argument.
			return Tekla.Structures.Model.Operations.Operation.CreateNCFilesByPartId(
				NCFileSettings,
				DestinationFolder,
				(Tekla.Structures.Identifier)PartID.Obj,
				out DstvOutput,
				CreatePopMarks,
				PopMarkSettingsFileName,
				CreateContourMarking,
				ContourMarkingSettingsFileName);
		}
		/// <summary>
		/// Copy object
		/// </summary>
		public override IModelObject CopyObject(IModelObject Object, IVector CopyVector)
		{
			// The copy is wrapped in the general TModelObject, whatever kind of object was copied.
			return new QuavoRio.V2022.Model.TModelObject(Tekla.Structures.Model.Operations.Operation.CopyObject((Tekla.Structures.Model.ModelObject)Object.Obj, (Tekla.Structures.Geometry3d.Vector)CopyVector.Obj));
		}
		#endregion Public methods
	}
}
