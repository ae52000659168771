/*
 * Forwards model operations to the static Tekla Structures Operation class. Each method takes the
 * Obj of its wrapper arguments, casts it to the matching Tekla type and returns Tekla's result,
 * wrapping a returned model object in a new TModelObject.
 */
using System;

namespace QuavoRio.V2021.Model.Operations
{
    /// <summary>
    /// Provides Tekla Structures API operations. It works directly with the API by calling its static methods.
    /// </summary>
    [Serializable]
    public class TOperation : Api.Model.Operations.TOperation
    {
        public TOperation()
        {
            // The wrapped object stays null because every method below calls static Tekla methods
            // and none reads obj.
            obj = null;
        }
        public TOperation(object obj) : base(obj)
        {
        }

        public override bool IsNumberingUpToDate(Api.Model.IModelObject ModelObject)
        {
            // ModelObject must wrap a Tekla ModelObject; any other wrapped type makes the cast
            // throw InvalidCastException.
            return global::Tekla.Structures.Model.Operations.Operation.IsNumberingUpToDate((global::Tekla.Structures.Model.ModelObject)ModelObject.Obj);
        }

        public override bool CreateNCFilesByPartId(string NCFileSettings, string DestinationFolder, Api.IIdentifier PartID, out string DstvOutput,
            bool CreatePopMarks = false, string PopMarkSettingsFileName = "", bool CreateContourMarking = false, string ContourMarkingSettingsFileName = "")
        {
            // The flags and settings file names go through unchanged, and DstvOutput receives
            // whatever Tekla writes to its out parameter.
            return global::Tekla.Structures.Model.Operations.Operation.CreateNCFilesByPartId(NCFileSettings, DestinationFolder, (global::Tekla.Structures.Identifier)PartID.Obj,
                out DstvOutput, CreatePopMarks, PopMarkSettingsFileName, CreateContourMarking, ContourMarkingSettingsFileName); 
        }

        public override Api.Model.IModelObject CopyObject(Api.Model.IModelObject Object, Api.Geometry3d.IVector CopyVector)
        {
            // The object Tekla returns from the copy is wrapped in a new TModelObject, so callers
            // get a new wrapper rather than the Object they passed in.
            return new TModelObject (global::Tekla.Structures.Model.Operations.Operation.CopyObject((global::Tekla.Structures.Model.ModelObject)Object.Obj, (global::Tekla.Structures.Geometry3d.Vector)CopyVector.Obj));
        }
    }
}
