/*
 * Forwards model operations to the static Tekla Structures Operation methods, unwrapping each
 * argument's Obj to the Tekla type it expects. The parameterless constructor leaves obj null, and
 * none of these methods read it. CreateNCFilesByPartId passes its optional settings and the
 * DstvOutput out value straight through. CopyObject wraps the returned copy in a new TModelObject.
 */
using System;

namespace QuavoRio.V2023.Model.Operations
{
    [Serializable]
    public class TOperation : QuavoRio.Api.Model.Operations.TOperation
    {
        public TOperation() : base() { obj = null; }
        public TOperation(object obj) : base(obj) { }

        public override bool IsNumberingUpToDate(Api.Model.IModelObject ModelObject)
        { return global::Tekla.Structures.Model.Operations.Operation.IsNumberingUpToDate(
            (global::Tekla.Structures.Model.ModelObject)ModelObject.Obj); }

        public override bool CreateNCFilesByPartId(string NCFileSettings, string DestinationFolder,
            Api.IIdentifier PartID, out string DstvOutput, bool CreatePopMarks = false, string PopMarkSettingsFileName = "",
            bool CreateContourMarking = false, string ContourMarkingSettingsFileName = "")
        { return global::Tekla.Structures.Model.Operations.Operation.CreateNCFilesByPartId(NCFileSettings, DestinationFolder,
            (global::Tekla.Structures.Identifier)PartID.Obj, out DstvOutput, CreatePopMarks,
            PopMarkSettingsFileName, CreateContourMarking, ContourMarkingSettingsFileName); }

        /// <summary>
        /// Object and CopyVector must be non-null wrappers of a Tekla ModelObject and Vector, or
        /// the casts fail.
        /// </summary>
        public override Api.Model.IModelObject CopyObject(Api.Model.IModelObject Object, Api.Geometry3d.IVector CopyVector)
        {
            return new TModelObject(global::Tekla.Structures.Model.Operations.Operation.CopyObject(
                (global::Tekla.Structures.Model.ModelObject)Object.Obj, (global::Tekla.Structures.Geometry3d.Vector)CopyVector.Obj));
        }
    }
}
