/*
 * Exposes the deforming, folding and wrapping states of a core FormingStates object as API enums.
 * Each property converts between the API and core enum types through Enum.GetName and Enum.Parse,
 * in both directions. When no core object is held, reads return NOT_SPECIFIED and writes are
 * ignored.
 */
using System;
using QuavoRio.Api.Forming;

using Core = global::Tekla.Structures.Forming;
using Tekla = QuavoRio.Api.Forming;

namespace QuavoRio.V2026.Forming
{
    [global::System.Serializable]
    public class TFormingStates: Api.Forming.TFormingStates
    {
        /// <summary>
        /// Getter and setter alike look up a name in the target enum type from the source value.
        /// When GetName finds none it returns null and Enum.Parse throws, so both enums need
        /// matching members.
        /// </summary>
        public override TFormingStates.DeformingType Deforming { get { return obj == null ? Api.Forming.TFormingStates.DeformingType.NOT_SPECIFIED : (Api.Forming.TFormingStates.DeformingType)Enum.Parse(typeof(Api.Forming.TFormingStates.DeformingType), Enum.GetName(typeof(Api.Forming.TFormingStates.DeformingType), ((Core.FormingStates)obj).Deforming)); } set { if (obj != null) ((Core.FormingStates)obj).Deforming = (Core.DeformingType)Enum.Parse(typeof(Core.DeformingType), Enum.GetName(typeof(Core.DeformingType), value)); } }
        public override TFormingStates.FoldingType Folding { get { return obj == null ? Api.Forming.TFormingStates.FoldingType.NOT_SPECIFIED : (Api.Forming.TFormingStates.FoldingType)Enum.Parse(typeof(Api.Forming.TFormingStates.FoldingType), Enum.GetName(typeof(Api.Forming.TFormingStates.FoldingType), ((Core.FormingStates)obj).Folding)); } set { if (obj != null) ((Core.FormingStates)obj).Folding = (Core.FoldingType)Enum.Parse(typeof(Core.FoldingType), Enum.GetName(typeof(Core.FoldingType), value)); } }
        public override TFormingStates.WrappingType Wrapping { get { return obj == null ? Api.Forming.TFormingStates.WrappingType.NOT_SPECIFIED : (Api.Forming.TFormingStates.WrappingType)Enum.Parse(typeof(Api.Forming.TFormingStates.WrappingType), Enum.GetName(typeof(Api.Forming.TFormingStates.WrappingType), ((Core.FormingStates)obj).Wrapping)); } set { if (obj != null) ((Core.FormingStates)obj).Wrapping = (Core.WrappingType)Enum.Parse(typeof(Core.WrappingType), Enum.GetName(typeof(Core.WrappingType), value)); } }
    
        /// <summary>
        /// The parameterless constructor starts from a new core FormingStates with the core's
        /// default states.
        /// </summary>
        public TFormingStates() { obj = new Core.FormingStates(); }
        public TFormingStates(object obj) : base(obj) { }
    }
}
