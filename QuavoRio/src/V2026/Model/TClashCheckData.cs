/*
 * Wraps one Tekla clash result: the two objects involved, their Overlap and the clash Type, all
 * read-only. Object1 and Object2 go through WrapModelObject, which picks a typed wrapper from the
 * object's runtime type.
 */
using QuavoRio.Api.Model;
using System;

namespace QuavoRio.V2026.Model
{
    /// <summary>
    /// Class to access Clash check detection results.
    /// </summary>
    public class TClashCheckData : Api.Model.TClashCheckData
    {
        /// <summary>
        /// Passes null to the base, then gives obj a new, empty Tekla ClashCheckData of its own.
        /// </summary>
        public TClashCheckData() : base((Object)null)
        {
            obj = new global::Tekla.Structures.Model.ClashCheckData();
        }

        public TClashCheckData(Object obj) : base(obj) { }

        public override IModelObject Object1
        {
            get
            {
                if (obj == null) return null;
                global::Tekla.Structures.Model.ModelObject model = ((global::Tekla.Structures.Model.ClashCheckData)obj).Object1;
                return WrapModelObject(model);
            }
        }

        /// <summary>
        /// Only Beam and ContourPlate get wrappers (TBeam and TContourPlate). Any other type throws
        /// NotSupportedException with that type in the message, and a null model throws
        /// NullReferenceException at GetType.
        /// </summary>
        private IModelObject WrapModelObject(global::Tekla.Structures.Model.ModelObject model)
        {
            if (model is global::Tekla.Structures.Model.Beam)
                return new TBeam((global::Tekla.Structures.Model.Beam)model);
            else if (model is global::Tekla.Structures.Model.ContourPlate)
                return new TContourPlate((global::Tekla.Structures.Model.ContourPlate)model);

            throw new NotSupportedException(string.Format(av.ti(9595), model.GetType()));
        }

        public override IModelObject Object2
        {
            get
            {
                if (obj == null) return null;
                global::Tekla.Structures.Model.ModelObject model = ((global::Tekla.Structures.Model.ClashCheckData)obj).Object2;
                return WrapModelObject(model);
            }
        }

        public override double Overlap
        {
            get { if (obj == null) return 0.0; return ((global::Tekla.Structures.Model.ClashCheckData)obj).Overlap; }
        }

        public override ClashTypeEnum Type
        {
            get
            {
                // CLASH_TYPE_INVALID is returned when obj is null. Otherwise the value is mapped
                // by number through GetName and Parse, which throws if the API enum lacks that
                // number.
                if (obj == null) return TClashCheckData.ClashTypeEnum.CLASH_TYPE_INVALID;
                return (TClashCheckData.ClashTypeEnum)Enum.Parse(
                typeof(TClashCheckData.ClashTypeEnum),
                Enum.GetName(typeof(TClashCheckData.ClashTypeEnum),
                ((global::Tekla.Structures.Model.ClashCheckData)obj).Type));
            }
        }
    }
}
