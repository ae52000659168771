using QuavoRio.Api.Geometry3d;
using System.Collections;
using System;

namespace QuavoRio.Api.Model.Operations
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TOperation
    {
        public virtual IModelObject CopyObject(IModelObject Object, IVector CopyVector) => throw new NotSupportedException("TOperation.CopyObject: the version's wrapper does this");
        public virtual bool CreateNCFilesByPartId(string NCFileSettings, string DestinationFolder, IIdentifier PartID, out string DstvOutput, bool CreatePopMarks = false, string PopMarkSettingsFileName = "", bool CreateContourMarking = false, string ContourMarkingSettingsFileName = "") => throw new NotSupportedException("TOperation.CreateNCFilesByPartId: the version's wrapper does this");
        public virtual bool IsNumberingUpToDate(IModelObject ModelObject) => throw new NotSupportedException("TOperation.IsNumberingUpToDate: the version's wrapper does this");
    }
}
