/*
 * Wraps a Tekla Structures Chamfer for the QuavoRio API, and every property reads or writes the
 * wrapped object held in obj. When obj is null, the double getters return 0, Type returns
 * CHAMFER_NONE and all setters do nothing.
 */
using System;

namespace QuavoRio.V2020.Model
{
    [Serializable]
    public class TChamfer : Api.Model.TChamfer
    {
        public override double DZ1 { get => obj != null ? ((global::Tekla.Structures.Model.Chamfer)obj).DZ1 : default; set { if (obj != null) ((global::Tekla.Structures.Model.Chamfer)obj).DZ1 = value; } }
        public override double DZ2 { get => obj != null ? ((global::Tekla.Structures.Model.Chamfer)obj).DZ2 : default; set { if (obj != null) ((global::Tekla.Structures.Model.Chamfer)obj).DZ2 = value; } }
        /// <summary>
        /// Type is converted in both directions the same way: Enum.GetName is asked for a member
        /// name on the target enum type, and Enum.Parse parses that name. If GetName finds no
        /// member, it returns null and Enum.Parse throws.
        /// </summary>
        public override ChamferTypeEnum Type { get => obj != null ? (ChamferTypeEnum)Enum.Parse(typeof(ChamferTypeEnum), Enum.GetName(typeof(ChamferTypeEnum), ((global::Tekla.Structures.Model.Chamfer)obj).Type)) : ChamferTypeEnum.CHAMFER_NONE; set { if (obj != null) ((global::Tekla.Structures.Model.Chamfer)obj).Type = (global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum), value)); } }
        public override double X { get => obj != null ? ((global::Tekla.Structures.Model.Chamfer)obj).X : default; set { if (obj != null) ((global::Tekla.Structures.Model.Chamfer)obj).X = value; } }
        public override double Y { get => obj != null ? ((global::Tekla.Structures.Model.Chamfer)obj).Y : default; set { if (obj != null) ((global::Tekla.Structures.Model.Chamfer)obj).Y = value; } }
        /// <summary>
        /// The parameterless constructor always creates a fresh Tekla Chamfer, so a wrapper built
        /// this way never starts with a null obj.
        /// </summary>
        public TChamfer()
        {
            obj = new global::Tekla.Structures.Model.Chamfer();
        }
        public TChamfer(double X, double Y, ChamferTypeEnum Type)
        {
            // Type goes through the same GetName and Parse conversion as the Type setter before
            // the Tekla constructor receives it.
            obj = new global::Tekla.Structures.Model.Chamfer(X, Y, (global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum), Type)));
        }
        /// <summary>
        /// The properties cast obj to a Tekla Chamfer, so if obj holds any other type they throw
        /// InvalidCastException.
        /// </summary>
        public TChamfer(object obj) : base(obj) { }
    }

}
