/*
 * Exposes the vendor's forming states through the API's TFormingStates and keeps the vendor object
 * in obj. Each of the three properties converts its enum by member name in both directions. With
 * obj null, reads return NOT_SPECIFIED and writes are ignored.
 */
using System;

namespace QuavoRio.V2025.Forming {
    using QuavoRio.Api.Forming;
    using global::Tekla.Structures.Forming;

    [Serializable]
    public class TFormingStates : Api.Forming.TFormingStates {

        public override DeformingType Deforming {
            // Read path: the vendor value's name is looked up in the API enum, and a vendor member
            // whose name the API enum lacks makes Enum.Parse throw ArgumentException.
            get => obj == null ? DeformingType.NOT_SPECIFIED : (DeformingType) Enum.Parse(typeof(DeformingType), Enum.GetName(typeof(DeformingType), ((FormingStates) obj).Deforming));
            // The global:: qualification names the vendor enum, so this runs the getter's mapping
            // in reverse.
            set { if ( obj != null ) ((FormingStates) obj).Deforming = (global::Tekla.Structures.Forming.DeformingType) Enum.Parse(typeof(global::Tekla.Structures.Forming.DeformingType), Enum.GetName(typeof(global::Tekla.Structures.Forming.DeformingType), value)); }
        }

        public override FoldingType Folding {
            get => obj == null ? FoldingType.NOT_SPECIFIED : (FoldingType) Enum.Parse(typeof(FoldingType), Enum.GetName(typeof(FoldingType), ((FormingStates) obj).Folding));
            set { if ( obj != null ) ((FormingStates) obj).Folding = (global::Tekla.Structures.Forming.FoldingType) Enum.Parse(typeof(global::Tekla.Structures.Forming.FoldingType), Enum.GetName(typeof(global::Tekla.Structures.Forming.FoldingType), value)); }
        }

        public override WrappingType Wrapping {
            get => obj == null ? WrappingType.NOT_SPECIFIED : (WrappingType) Enum.Parse(typeof(WrappingType), Enum.GetName(typeof(WrappingType), ((FormingStates) obj).Wrapping));
            set { if ( obj != null ) ((FormingStates) obj).Wrapping = (global::Tekla.Structures.Forming.WrappingType) Enum.Parse(typeof(global::Tekla.Structures.Forming.WrappingType), Enum.GetName(typeof(global::Tekla.Structures.Forming.WrappingType), value)); }
        }

        /// <summary>
        /// Creates a fresh vendor object, so the null branches above apply only to wrappers built
        /// from a null object.
        /// </summary>
        public TFormingStates() => obj = new global::Tekla.Structures.Forming.FormingStates();

        public TFormingStates(object obj) : base(obj)
        { }
    }
}
