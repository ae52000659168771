/*
 * Forwards model operations to the host's static Operation class. Arguments are unwrapped through
 * Obj, and results pass straight back or, for CopyObject, are wrapped in TModelObject. The methods
 * work only on their arguments, so an instance built with the parameterless constructor, whose obj
 * is null, can still call them.
 */
using QuavoRio.Api.Model.Operations;
using System;
using Tekla.Structures.Model;
using Tekla.Structures.Model.Operations;
using Id = QuavoRio.Api.IIdentifier;

namespace QuavoRio.V2019i.Model.Operations
{
    [Serializable]
    public class TOperation : Api.Model.Operations.TOperation
    {
        public TOperation()
        {
            this.obj = null;
        }
        public TOperation(object obj)
            : base(obj)
        {
        }
        public override bool IsNumberingUpToDate(Api.Model.IModelObject ModelObject)
        {
            return global::Tekla.Structures.Model.Operations.Operation.IsNumberingUpToDate(
                (global::Tekla.Structures.Model.ModelObject)ModelObject.Obj
            );
        }
        /// <summary>
        /// An override's default values come from the declaration a call is compiled against, so
        /// calls made through the base type use the base class's defaults, not the ones written
        /// here. DstvOutput is set by the host call and passed back unchanged.
        /// </summary>
        public override bool CreateNCFilesByPartId(
            string NCFileSettings,
            string DestinationFolder,
            Id PartID,
            out string DstvOutput,
            bool CreatePopMarks = false,
            string PopMarkSettingsFileName = "",
            bool CreateContourMarking = false,
            string ContourMarkingSettingsFileName = ""
        )
        {
            return global::Tekla.Structures.Model.Operations.Operation.CreateNCFilesByPartId(
                NCFileSettings, DestinationFolder, (global::Tekla.Structures.Identifier)PartID.Obj, out DstvOutput, CreatePopMarks, PopMarkSettingsFileName, CreateContourMarking, ContourMarkingSettingsFileName
            );
        }
        public override Api.Model.IModelObject CopyObject(Api.Model.IModelObject Object, Api.Geometry3d.IVector CopyVector)
        {
            var t=global::Tekla.Structures.Model.Operations.Operation
                .CopyObject((global::Tekla.Structures.Model.ModelObject)Object.Obj, (global::Tekla.Structures.Geometry3d.Vector)CopyVector.Obj);
            return new TModelObject((object)t);
        }
    }
}
