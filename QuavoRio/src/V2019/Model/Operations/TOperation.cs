/*
 * Exposes selected static Tekla Operation calls as overridable instance methods on a wrapper. The
 * default constructor holds no Tekla object, and none of the methods here read obj. Each method
 * unwraps its model object, identifier or vector through Obj. CopyObject wraps the copied Tekla
 * model object in a new TModelObject.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace QuavoRio.V2019.Model.Operations
{
    [Serializable()]
    public class TOperation : QuavoRio.Api.Model.Operations.TOperation
    {
        public TOperation()
        {
            obj = null;
        }

        public TOperation(object obj)
            : base(obj)
        { }

        public override bool IsNumberingUpToDate(Api.Model.IModelObject ModelObject)
        {
            return global::Tekla.Structures.Model.Operations.Operation.IsNumberingUpToDate((global::Tekla.Structures.Model.ModelObject)ModelObject.Obj);
        }

        public override bool CreateNCFilesByPartId(string NCFileSettings, string DestinationFolder, Api.IIdentifier PartID, out string DstvOutput, bool CreatePopMarks = false, string PopMarkSettingsFileName = "", bool CreateContourMarking = false, string ContourMarkingSettingsFileName = "")
        {
            // DstvOutput and the optional pop-mark and contour-marking arguments go to Tekla as
            // given, with the same defaults the wrapper declares.
            return global::Tekla.Structures.Model.Operations.Operation.CreateNCFilesByPartId(NCFileSettings, DestinationFolder, (global::Tekla.Structures.Identifier)PartID.Obj, out DstvOutput, CreatePopMarks, PopMarkSettingsFileName, CreateContourMarking, ContourMarkingSettingsFileName);
        }

        public override Api.Model.IModelObject CopyObject(Api.Model.IModelObject Object, QuavoRio.Api.Geometry3d.IVector CopyVector)
        {
            return new TModelObject(global::Tekla.Structures.Model.Operations.Operation.CopyObject((global::Tekla.Structures.Model.ModelObject)Object.Obj, (global::Tekla.Structures.Geometry3d.Vector)CopyVector.Obj));
        }
    }
}
