using System;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
 
namespace QuavoRio.V2026.Model.Operations
{
	/// <summary>
	/// Specifying model operations that are not directly related to either
	/// class Model or class Part.
	/// </summary>
	[Serializable]
	public class TOperation : QuavoRio.Api.Model.Operations.TOperation
	{
		/// <summary>
		/// Construct a new instance of Operation
		/// </summary>
		public TOperation()
		{
			// obj stays null because every member calls static API methods and never uses the
			// instance.
			obj = null; // API doesn't have constructor
		}
		public TOperation(object obj)
			: base(obj)
		{
		}
		/// <summary>
		/// Checks whether the mark and position numbers are up to date, runs
		/// numbering if needed. If ModelObject is an assembly, method will run
		/// numbering for all sub-assemblies, otherPart-marks and components and
		/// all objects belonging to other-part-marks.
		/// </summary>
		/// <param name="ModelObject">ModelObject under inspection.</param>
		/// <returns>TRUE if model objects have wanted marks and position numbers.</returns>
		public override bool IsNumberingUpToDate(IModelObject ModelObject)
		{
			// ModelObject is dereferenced without a check; the call may run numbering, so it can
			// change the model as well as report on it.
			return global::Tekla.Structures.Model.Operations.Operation.IsNumberingUpToDate(
				(global::Tekla.Structures.Model.ModelObject)ModelObject.Obj);
		}
		/// <summary>
		/// Creates NC files with given NC file settings to destination folder by selected part ID.
		/// Available for parts which are shipping units (main parts). NC files created by this method will not contain
		/// those parts mark/position numbering/dstv markings which was changed after main part was numbered in settled manner.
		/// </summary>
		/// <param name="NCFileSettings">Existing NC file settings (specify file name without extension).</param>
		/// <param name="DestinationFolder">Destination folder to create file.
		/// If parameter is empty path, default folder is used.</param>
		/// <param name="PartID">Id of TS part to create NC file for.</param>
		/// <param name="DstvOutput">DSTV output.</param>
		/// <param name="CreatePopMarks">Parameters of popmarks. True, if popmarks will be created.</param>
		/// <param name="PopMarkSettingsFileName">Popmark DSTV settings file name.
		/// Existing file name in popmarking settings directory
		/// (specify file name without extension).</param>
		/// <param name="CreateContourMarking">Creates file which contents contour markings.</param>
		/// <param name="ContourMarkingSettingsFileName">Contour markings settings filename.
		/// Specify file name without extension.</param>
		/// <returns>True if creation was successful, otherwise false.</returns>
		public override bool CreateNCFilesByPartId(string NCFileSettings,
			string DestinationFolder, QuavoRio.Api.IIdentifier PartID, out string DstvOutput,
			bool CreatePopMarks = false, string PopMarkSettingsFileName = "",
			bool CreateContourMarking = false, string ContourMarkingSettingsFileName = "")
		{
			// An empty DestinationFolder selects the default folder. DstvOutput is filled by the
			// API and passed straight through.
			return global::Tekla.Structures.Model.Operations.Operation.CreateNCFilesByPartId(NCFileSettings,
				DestinationFolder, (global::Tekla.Structures.Identifier)PartID.Obj,  out DstvOutput,
				 CreatePopMarks,  PopMarkSettingsFileName,  CreateContourMarking,
				 ContourMarkingSettingsFileName );
		}
		/// <summary>
		/// Copies a model object. This can be used for copying objects like beams, plates, welds, etc.
		/// </summary>
		/// <param name="Object">The object to be copied.</param>
		/// <param name="CopyVector">The movement vector for the copy that is created.
		/// The direction of the vector defines the movement direction and the length of the vector defines the distance the object is moved.</param>
		/// <returns>The copied object.</returns>
		public override IModelObject CopyObject(IModelObject Object, 
			IVector CopyVector)
		{
			// The copy is returned as a plain TModelObject wrapper whatever its real type, so
			// callers cannot cast it to a more specific wrapper type.
			return new TModelObject(global::Tekla.Structures.Model.Operations.Operation
				.CopyObject((global::Tekla.Structures.Model.ModelObject)Object.Obj,
				(global::Tekla.Structures.Geometry3d.Vector)CopyVector.Obj));
		}
	}
}
