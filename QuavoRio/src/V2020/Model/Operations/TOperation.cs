/*
 * Forwards model operations to Tekla's static Operation class: checking whether numbering is up to
 * date, writing NC files for one part, and copying a model object by a vector. Arguments are
 * unwrapped through Obj and cast to Tekla types, and a copied object comes back wrapped in a new
 * TModelObject. obj plays no part, and the default constructor leaves it null.
 */
using QuavoRio.Api.Model;
using QuavoRio.Api.Geometry3d;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

using QuavoRio.Api;
using QuavoRio.Api.Model.Operations;
using System;

namespace QuavoRio.V2020.Model.Operations
{
    [Serializable]
    public class TOperation : Api.Model.Operations.TOperation
    {
        public TOperation() : base()
        {
            obj = null;
        }

        public TOperation(object obj) : base(obj)
        {
        }

        public override bool IsNumberingUpToDate(IModelObject ModelObject)
        {
            return global::Tekla.Structures.Model.Operations.Operation.IsNumberingUpToDate((global::Tekla.Structures.Model.ModelObject)ModelObject.Obj);
        }

        public override bool CreateNCFilesByPartId(string NCFileSettings, string DestinationFolder, Api.IIdentifier PartID, out string DstvOutput, bool CreatePopMarks = false, string PopMarkSettingsFileName = "", bool CreateContourMarking = false, string ContourMarkingSettingsFileName = "")
        {

            // DstvOutput is filled by the Tekla call through the out parameter. The marking flags
            // and settings names pass through unchanged, so the defaults here are what Tekla
            // receives when callers omit them.
            return global::Tekla.Structures.Model.Operations.Operation.CreateNCFilesByPartId(NCFileSettings, DestinationFolder, (global::Tekla.Structures.Identifier)PartID.Obj, out DstvOutput, CreatePopMarks, PopMarkSettingsFileName, CreateContourMarking, ContourMarkingSettingsFileName);
        }

        public override IModelObject CopyObject(IModelObject Object, IVector CopyVector)
        {
            return new TModelObject(
            global::Tekla.Structures.Model.Operations.Operation.CopyObject(
                (global::Tekla.Structures.Model.ModelObject)Object.Obj, (global::Tekla.Structures.Geometry3d.Vector)CopyVector.Obj)
                );
        }
    }
}
