/*
 * Adapts static host model operations to the Api.Model.Operations.TOperation contract. Each method
 * unwraps its Api arguments through their Obj, casting them to the host ModelObject, Identifier or
 * Vector types, then calls the matching static Operation method and returns its result. A copied
 * object comes back wrapped in a new TModelObject. None of the methods read the wrapped instance,
 * so an operation built by the default constructor, with no host object, still works.
 */
using System;
using TS = Tekla.Structures;

namespace QuavoRio.V2025.Model.Operations
{
    [Serializable()]
    public class TOperation : Api.Model.Operations.TOperation
    {
        #region constructors

        #region is default constructor

        public TOperation()
        {
            this.obj = null;
        }

        #endregion

        public TOperation(object obj) : base(obj)
        {

        }

        #endregion

        #region public methods

        #region checks if the object numbering is up to date

        public override bool IsNumberingUpToDate(Api.Model.IModelObject ModelObject)
        {
            // ModelObject must be non-null and its Obj must be a host ModelObject, otherwise the
            // cast throws before the host is asked.
            return TS.Model.Operations.Operation.IsNumberingUpToDate((TS.Model.ModelObject)ModelObject.Obj);
        }

        #endregion

        #region creates NC file(s) for the specified part

        public override bool CreateNCFilesByPartId(string NCFileSettings, string DestinationFolder, Api.IIdentifier PartID, out string DstvOutput, bool CreatePopMarks = false, string PopMarkSettingsFileName = "", bool CreateContourMarking = false, string ContourMarkingSettingsFileName = "")
        {
            // DstvOutput is filled by the host call and handed back unchanged; by default the
            // trailing options ask for no pop marks and no contour marking, with empty settings
            // names.
            return TS.Model.Operations.Operation.CreateNCFilesByPartId(NCFileSettings, DestinationFolder, (TS.Identifier)PartID.Obj, out DstvOutput, CreatePopMarks, PopMarkSettingsFileName, CreateContourMarking, ContourMarkingSettingsFileName);
        }

        #endregion

        #region copies an object to the specified vector

        public override Api.Model.IModelObject CopyObject(Api.Model.IModelObject Object, Api.Geometry3d.IVector CopyVector)
        {
            return new TModelObject(TS.Model.Operations.Operation.CopyObject((TS.Model.ModelObject)Object.Obj, (TS.Geometry3d.Vector)CopyVector.Obj));
        }
        #endregion
        #endregion
    }
}
