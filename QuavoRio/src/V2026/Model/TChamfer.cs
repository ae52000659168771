/*
 * Wraps a Tekla Chamfer and forwards its Type, X, Y, DZ1 and DZ2 to obj. When obj is null, getters
 * return CHAMFER_NONE or 0.0 and setters do nothing.
 */
using QuavoRio.Api.Model;
using System;

namespace QuavoRio.V2026.Model
{
    /// <summary>
    /// Class to access TeklaOpenAPI:Chamfer.
    /// </summary>
    [Serializable]
    public class TChamfer : Api.Model.TChamfer
    {
        public TChamfer()
        {
            obj = new global::Tekla.Structures.Model.Chamfer();
        }

        /// <summary>
        /// Builds the Tekla Chamfer directly from X, Y and the converted type; the base() call
        /// leaves obj to this line. Type is matched by number: GetName finds the Tekla member with
        /// the same number as the API value, and Parse yields it. An API value whose number Tekla
        /// lacks therefore makes Parse throw on a null name.
        /// </summary>
        public TChamfer(Double X, Double Y, Api.Model.TChamfer.ChamferTypeEnum Type) : base()
        {
            obj = new global::Tekla.Structures.Model.Chamfer(X, Y,
                (global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum)Enum.Parse(
                    typeof(global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum),
                    Enum.GetName(typeof(global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum), Type)));
        }
        /// <summary>
        /// Wraps an existing object; the casts below throw InvalidCastException if it is not a
        /// Chamfer.
        /// </summary>
        public TChamfer(Object obj) : base(obj) { }

        public override double DZ1
        {
            get { if (obj == null) return 0.0; return ((global::Tekla.Structures.Model.Chamfer)obj).DZ1; }
            set { if (obj != null) ((global::Tekla.Structures.Model.Chamfer)obj).DZ1 = value; }
        }
        public override double DZ2
        {
            get { if (obj == null) return 0.0; return ((global::Tekla.Structures.Model.Chamfer)obj).DZ2; }
            set { if (obj != null) ((global::Tekla.Structures.Model.Chamfer)obj).DZ2 = value; }
        }
        public override Api.Model.TChamfer.ChamferTypeEnum Type
        {
            get
            {
                // Reads map Tekla's number back to the API member with that number, which is the
                // reverse of the constructor's route.
                if (obj == null) return Api.Model.TChamfer.ChamferTypeEnum.CHAMFER_NONE;
                return (Api.Model.TChamfer.ChamferTypeEnum)Enum.Parse(
                typeof(Api.Model.TChamfer.ChamferTypeEnum),
                Enum.GetName(typeof(Api.Model.TChamfer.ChamferTypeEnum),
                ((global::Tekla.Structures.Model.Chamfer)obj).Type));
            }
            set
            {
                if (obj != null) ((global::Tekla.Structures.Model.Chamfer)obj).Type =
     (global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum)Enum.Parse(
         typeof(global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum),
         Enum.GetName(typeof(global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum),
     value));
            }
        }
        public override double X
        {
            get { if (obj == null) return 0.0; return ((global::Tekla.Structures.Model.Chamfer)obj).X; }
            set { if (obj != null) ((global::Tekla.Structures.Model.Chamfer)obj).X = value; }
        }
        public override double Y
        {
            get { if (obj == null) return 0.0; return ((global::Tekla.Structures.Model.Chamfer)obj).Y; }
            set { if (obj != null) ((global::Tekla.Structures.Model.Chamfer)obj).Y = value; }
        }
    }
}
