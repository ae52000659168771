using QuavoRio.Api.Forming;
using System.Collections;
using System;

namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TPart
    {
        public virtual IAssembly GetAssembly() => throw new NotSupportedException("TPart.GetAssembly: the version's wrapper does this");
        public virtual bool CompareTo(IPart PartToCompare) => throw new NotSupportedException("TPart.CompareTo: the version's wrapper does this");
        public virtual IModelObjectEnumerator GetBolts() => throw new NotSupportedException("TPart.GetBolts: the version's wrapper does this");
        public virtual IModelObjectEnumerator GetBooleans() => throw new NotSupportedException("TPart.GetBooleans: the version's wrapper does this");
        public virtual ArrayList GetCenterLine(bool withCutsFittings) => throw new NotSupportedException("TPart.GetCenterLine: the version's wrapper does this");
        public virtual IModelObjectEnumerator GetComponents() => throw new NotSupportedException("TPart.GetComponents: the version's wrapper does this");
        public virtual string GetPartMark() => throw new NotSupportedException("TPart.GetPartMark: the version's wrapper does this");
        public virtual ArrayList GetReferenceLine(bool withCutsFittings) => throw new NotSupportedException("TPart.GetReferenceLine: the version's wrapper does this");
        public virtual IModelObjectEnumerator GetReinforcements() => throw new NotSupportedException("TPart.GetReinforcements: the version's wrapper does this");
        public virtual ISolid GetSolid() => throw new NotSupportedException("TPart.GetSolid: the version's wrapper does this");
        public virtual ISolid GetSolid(IFormingStates formingStates) => throw new NotSupportedException("TPart.GetSolid: the version's wrapper does this");
        public virtual ISolid GetSolid(TSolid.SolidCreationTypeEnum SolidCreationType) => throw new NotSupportedException("TPart.GetSolid: the version's wrapper does this");
        public virtual IModelObjectEnumerator GetSurfaceTreatments() => throw new NotSupportedException("TPart.GetSurfaceTreatments: the version's wrapper does this");
        public virtual IModelObjectEnumerator GetWelds() => throw new NotSupportedException("TPart.GetWelds: the version's wrapper does this");
    }
}
