/*
 * Exposes a weld object of the Tekla Structures model library through the IBaseWeld interface by
 * forwarding property reads and writes to the library object held in the inherited obj field, cast
 * to BaseWeld on each access. Nothing is cached: each get reads the library object again and each
 * set writes to it at once. When obj is null, getters return fixed defaults (zero, false,
 * string.Empty, a chosen enum member, or null) and setters do nothing, so an unbound wrapper reads
 * as empty and ignores writes. Enum properties translate between Api and library enums by
 * underlying number, and object-valued properties wrap through new TModelObject instances and
 * unwrap through Obj. GetWeldGeometries is the one member that reaches obj without a null check.
 */
using QuavoRio.Api.Model;
using System;
using System.Collections;

namespace QuavoRio.V2023.Model
{
    /// <summary>
    /// Every member is virtual, so a derived wrapper can replace a single accessor while inheriting
    /// all the others.
    /// </summary>
    [Serializable]
    public class TBaseWeld : TModelObject, IBaseWeld
    {
        /// <summary>
        /// Numeric pattern shared by the double and int properties below: with no bound object the
        /// getter yields 0 and the setter drops the value; otherwise both go straight to the
        /// library property of the same name, and no range check is made here.
        /// </summary>
        public virtual double AngleAbove
        {
            get
            {
                // The guard must come before the cast: casting a null obj succeeds, but reading
                // the member would throw NullReferenceException, so this check is what lets an
                // unbound wrapper be read.
                if (null == obj)
                    return 0;
                // The cast requires obj to be a BaseWeld or a type derived from it; any other
                // object raises InvalidCastException on every access, not only the first.
                return ((global::Tekla.Structures.Model.BaseWeld)obj).AngleAbove;
            }
            set
            {
                // A value set while obj is null is thrown away, not stored, so it is not applied
                // later when an object is bound.
                if (null != obj)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).AngleAbove = value;
            }
        }
        public virtual double AngleBelow
        {
            get
            {
                if (null == obj)
                    return 0;
                return ((global::Tekla.Structures.Model.BaseWeld)obj).AngleBelow;
            }
            set
            {
                if (null != obj)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).AngleBelow = value;
            }
        }
        /// <summary>
        /// Boolean properties use the same forwarding and report false when no object is bound,
        /// which cannot be told apart from a real false.
        /// </summary>
        public virtual bool AroundWeld
        {
            get
            {
                if (null == obj)
                    return false;
                return ((global::Tekla.Structures.Model.BaseWeld)obj).AroundWeld;
            }
            set
            {
                if (null != obj)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).AroundWeld = value;
            }
        }
        public virtual bool ConnectAssemblies
        {
            get
            {
                if (null == obj)
                    return false;
                return ((global::Tekla.Structures.Model.BaseWeld)obj).ConnectAssemblies;
            }
            set
            {
                if (null != obj)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).ConnectAssemblies = value;
            }
        }
        /// <summary>
        /// Enum properties convert between the Api enum and the library enum of the same name. The
        /// match is by underlying number, not by member name: Enum.GetName looks up the incoming
        /// value's number in the type it is given, and Enum.Parse turns the name found there into
        /// the result.
        /// </summary>
        public virtual Api.Model.TBaseWeld.WeldContourEnum ContourAbove
        {
            get
            {
                if (null == obj)
                    return Api.Model.TBaseWeld.WeldContourEnum.WELD_CONTOUR_NONE;
                // Here both GetName and Parse use the Api type, so a library contour numbered, for
                // example, 3 becomes whichever Api member is numbered 3. If the Api enum has no
                // member with that number, GetName returns null and Enum.Parse throws
                // ArgumentNullException.
                return (Api.Model.TBaseWeld.WeldContourEnum)Enum.Parse(typeof(Api.Model.TBaseWeld.WeldContourEnum), Enum.GetName(typeof(Api.Model.TBaseWeld.WeldContourEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).ContourAbove));
            }
            set
            {
                // The setter does the reverse lookup in the library type, so the Api value's
                // number must also exist there, or the same null name makes Enum.Parse throw.
                if (null != obj)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).ContourAbove = (global::Tekla.Structures.Model.BaseWeld.WeldContourEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldContourEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldContourEnum), value));
            }
        }
        public virtual Api.Model.TBaseWeld.WeldContourEnum ContourBelow
        {
            get
            {
                if (null == obj)
                    return Api.Model.TBaseWeld.WeldContourEnum.WELD_CONTOUR_NONE;
                return (Api.Model.TBaseWeld.WeldContourEnum)Enum.Parse(typeof(Api.Model.TBaseWeld.WeldContourEnum), Enum.GetName(typeof(Api.Model.TBaseWeld.WeldContourEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).ContourBelow));
            }
            set
            {
                if (null != obj)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).ContourBelow = (global::Tekla.Structures.Model.BaseWeld.WeldContourEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldContourEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldContourEnum), value));
            }
        }
        public virtual double EffectiveThroatAbove
        {
            get
            {
                if (null == obj)
                    return 0;
                return ((global::Tekla.Structures.Model.BaseWeld)obj).EffectiveThroatAbove;
            }
            set
            {
                if (null != obj)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).EffectiveThroatAbove = value;
            }
        }
        public virtual double EffectiveThroatBelow
        {
            get
            {
                if (null == obj)
                    return 0;
                return ((global::Tekla.Structures.Model.BaseWeld)obj).EffectiveThroatBelow;
            }
            set
            {
                if (null != obj)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).EffectiveThroatBelow = value;
            }
        }
        /// <summary>
        /// Same numeric translation as the contour properties, with
        /// WELD_ELECTRODE_CLASSIFICATION_NONE as the unbound default.
        /// </summary>
        public virtual Api.Model.TBaseWeld.WeldElectrodeClassificationEnum ElectrodeClassification
        {
            get
            {
                if (null == obj)
                    return Api.Model.TBaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTRODE_CLASSIFICATION_NONE;
                // A library value whose number has no Api member makes this getter throw, so the
                // Api enum has to cover every number the library can return.
                return (Api.Model.TBaseWeld.WeldElectrodeClassificationEnum)Enum.Parse(typeof(Api.Model.TBaseWeld.WeldElectrodeClassificationEnum), Enum.GetName(typeof(Api.Model.TBaseWeld.WeldElectrodeClassificationEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeClassification));
            }
            set
            {
                if (null != obj)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeClassification = (global::Tekla.Structures.Model.BaseWeld.WeldElectrodeClassificationEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldElectrodeClassificationEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldElectrodeClassificationEnum), value));
            }
        }
        public virtual double ElectrodeCoefficient
        {
            get
            {
                if (null == obj)
                    return 0;
                return ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeCoefficient;
            }
            set
            {
                if (null != obj)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeCoefficient = value;
            }
        }
        public virtual double ElectrodeStrength
        {
            get
            {
                if (null == obj)
                    return 0;
                return ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeStrength;
            }
            set
            {
                if (null != obj)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeStrength = value;
            }
        }
        public virtual Api.Model.TBaseWeld.WeldFinishEnum FinishAbove
        {
            get
            {
                if (null == obj)
                    return Api.Model.TBaseWeld.WeldFinishEnum.WELD_FINISH_NONE;
                return (Api.Model.TBaseWeld.WeldFinishEnum)Enum.Parse(typeof(Api.Model.TBaseWeld.WeldFinishEnum), Enum.GetName(typeof(Api.Model.TBaseWeld.WeldFinishEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).FinishAbove));
            }
            set
            {
                if (null != obj)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).FinishAbove = (global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum), value));
            }
        }
        public virtual Api.Model.TBaseWeld.WeldFinishEnum FinishBelow
        {
            get
            {
                if (null == obj)
                    return Api.Model.TBaseWeld.WeldFinishEnum.WELD_FINISH_NONE;
                return (Api.Model.TBaseWeld.WeldFinishEnum)Enum.Parse(typeof(Api.Model.TBaseWeld.WeldFinishEnum), Enum.GetName(typeof(Api.Model.TBaseWeld.WeldFinishEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).FinishBelow));
            }
            set
            {
                if (null != obj)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).FinishBelow = (global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum), value));
            }
        }
        /// <summary>
        /// Unlike the other enum properties, an unbound wrapper reports CONTINUOUS rather than a
        /// NONE member, so this value alone does not show whether a weld is bound.
        /// </summary>
        public virtual Api.Model.TBaseWeld.WeldIntermittentTypeEnum IntermittentType
        {
            get
            {
                if (null == obj)
                    return Api.Model.TBaseWeld.WeldIntermittentTypeEnum.CONTINUOUS;
                return (Api.Model.TBaseWeld.WeldIntermittentTypeEnum)Enum.Parse(typeof(Api.Model.TBaseWeld.WeldIntermittentTypeEnum), Enum.GetName(typeof(Api.Model.TBaseWeld.WeldIntermittentTypeEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).IntermittentType));
            }
            set
            {
                if (null != obj)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).IntermittentType = (global::Tekla.Structures.Model.BaseWeld.WeldIntermittentTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldIntermittentTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldIntermittentTypeEnum), value));
            }
        }
        public virtual double LengthAbove
        {
            get
            {
                if (null == obj)
                    return 0;
                return ((global::Tekla.Structures.Model.BaseWeld)obj).LengthAbove;
            }
            set
            {
                if (null != obj)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).LengthAbove = value;
            }
        }
        public virtual double LengthBelow
        {
            get
            {
                if (null == obj)
                    return 0;
                return ((global::Tekla.Structures.Model.BaseWeld)obj).LengthBelow;
            }
            set
            {
                if (null != obj)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).LengthBelow = value;
            }
        }
        /// <summary>
        /// Each read builds a new TModelObject around the library's current MainObject, so two
        /// reads give different wrapper instances and reference comparison between them is false.
        /// The wrapper is the general TModelObject, not a weld- or part-specific wrapper type.
        /// </summary>
        public virtual IModelObject MainObject
        {
            get
            {
                if (null == obj)
                    return null;
                return new TModelObject(((global::Tekla.Structures.Model.BaseWeld)obj).MainObject);
            }
            set
            {
                // value must be non-null, because value.Obj is read directly, and its Obj must be
                // a library ModelObject, or the cast throws InvalidCastException.
                if (null != obj)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).MainObject = (global::Tekla.Structures.Model.ModelObject)value.Obj;
            }
        }
        public virtual Api.Model.TBaseWeld.WeldNDTInspectionEnum NDTInspection
        {
            get
            {
                if (null == obj)
                    return Api.Model.TBaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_NONE;
                return (Api.Model.TBaseWeld.WeldNDTInspectionEnum)Enum.Parse(typeof(Api.Model.TBaseWeld.WeldNDTInspectionEnum), Enum.GetName(typeof(Api.Model.TBaseWeld.WeldNDTInspectionEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).NDTInspection));
            }
            set
            {
                if (null != obj)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).NDTInspection = (global::Tekla.Structures.Model.BaseWeld.WeldNDTInspectionEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldNDTInspectionEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldNDTInspectionEnum), value));
            }
        }
        public virtual double PitchAbove
        {
            get
            {
                if (null == obj)
                    return 0;
                return ((global::Tekla.Structures.Model.BaseWeld)obj).PitchAbove;
            }
            set
            {
                if (null != obj)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).PitchAbove = value;
            }
        }
        public virtual double PitchBelow
        {
            get
            {
                if (null == obj)
                    return 0;
                return ((global::Tekla.Structures.Model.BaseWeld)obj).PitchBelow;
            }
            set
            {
                if (null != obj)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).PitchBelow = value;
            }
        }
        /// <summary>
        /// String properties report string.Empty when unbound, so an empty result does not tell an
        /// unbound wrapper from empty text; writes pass the string on unchanged, null included.
        /// </summary>
        public virtual string PrefixAboveLine
        {
            get
            {
                if (null == obj)
                    return string.Empty;
                return ((global::Tekla.Structures.Model.BaseWeld)obj).PrefixAboveLine;
            }
            set
            {
                if (null != obj)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).PrefixAboveLine = value;
            }
        }
        public virtual string PrefixBelowLine
        {
            get
            {
                if (null == obj)
                    return string.Empty;
                return ((global::Tekla.Structures.Model.BaseWeld)obj).PrefixBelowLine;
            }
            set
            {
                if (null != obj)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).PrefixBelowLine = value;
            }
        }
        public virtual Api.Model.TBaseWeld.WeldProcessTypeEnum ProcessType
        {
            get
            {
                if (null == obj)
                    return Api.Model.TBaseWeld.WeldProcessTypeEnum.WELD_PROCESS_NONE;
                return (Api.Model.TBaseWeld.WeldProcessTypeEnum)Enum.Parse(typeof(Api.Model.TBaseWeld.WeldProcessTypeEnum), Enum.GetName(typeof(Api.Model.TBaseWeld.WeldProcessTypeEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).ProcessType));
            }
            set
            {
                if (null != obj)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).ProcessType = (global::Tekla.Structures.Model.BaseWeld.WeldProcessTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldProcessTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldProcessTypeEnum), value));
            }
        }
        public virtual string ReferenceText
        {
            get
            {
                if (null == obj)
                    return string.Empty;
                return ((global::Tekla.Structures.Model.BaseWeld)obj).ReferenceText;
            }
            set
            {
                if (null != obj)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).ReferenceText = value;
            }
        }
        public virtual double RootFaceAbove
        {
            get
            {
                if (null == obj)
                    return 0;
                return ((global::Tekla.Structures.Model.BaseWeld)obj).RootFaceAbove;
            }
            set
            {
                if (null != obj)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).RootFaceAbove = value;
            }
        }
        public virtual double RootFaceBelow
        {
            get
            {
                if (null == obj)
                    return 0;
                return ((global::Tekla.Structures.Model.BaseWeld)obj).RootFaceBelow;
            }
            set
            {
                if (null != obj)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).RootFaceBelow = value;
            }
        }
        public virtual double RootOpeningAbove
        {
            get
            {
                if (null == obj)
                    return 0;
                return ((global::Tekla.Structures.Model.BaseWeld)obj).RootOpeningAbove;
            }
            set
            {
                if (null != obj)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).RootOpeningAbove = value;
            }
        }
        public virtual double RootOpeningBelow
        {
            get
            {
                if (null == obj)
                    return 0;
                return ((global::Tekla.Structures.Model.BaseWeld)obj).RootOpeningBelow;
            }
            set
            {
                if (null != obj)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).RootOpeningBelow = value;
            }
        }
        /// <summary>
        /// Wraps and unwraps the same way as MainObject, and its setter has the same requirement
        /// that value be non-null and hold a library ModelObject.
        /// </summary>
        public virtual IModelObject SecondaryObject
        {
            get
            {
                if (null == obj)
                    return null;
                return new TModelObject(((global::Tekla.Structures.Model.BaseWeld)obj).SecondaryObject);
            }
            set
            {
                if (null != obj)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).SecondaryObject = (global::Tekla.Structures.Model.ModelObject)value.Obj;
            }
        }
        /// <summary>
        /// Unbound reads give false, like the other boolean properties.
        /// </summary>
        public virtual bool ShopWeld
        {
            get
            {
                if (null == obj)
                    return false;
                return ((global::Tekla.Structures.Model.BaseWeld)obj).ShopWeld;
            }
            set
            {
                if (null != obj)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).ShopWeld = value;
            }
        }
        public virtual double SizeAbove
        {
            get
            {
                if (null == obj)
                    return 0;
                return ((global::Tekla.Structures.Model.BaseWeld)obj).SizeAbove;
            }
            set
            {
                if (null != obj)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).SizeAbove = value;
            }
        }
        public virtual double SizeBelow
        {
            get
            {
                if (null == obj)
                    return 0;
                return ((global::Tekla.Structures.Model.BaseWeld)obj).SizeBelow;
            }
            set
            {
                if (null != obj)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).SizeBelow = value;
            }
        }
        /// <summary>
        /// Reads always give string.Empty and writes are discarded without touching obj, so this
        /// works the same on bound and unbound wrappers.
        /// </summary>
        [Obsolete("Property not supported anymore.")]
        public virtual string Standard
        {
            get { return string.Empty; }
            set { }
        }
        /// <summary>
        /// Always reads false and ignores writes whatever obj holds, so code moving off StitchWeld
        /// has to set IntermittentType to get any effect.
        /// </summary>
        [Obsolete("Use IntermittentType instead.")]
        public virtual bool StitchWeld
        {
            get { return false; }
            set { }
        }
        /// <summary>
        /// WELD_TYPE_NONE is the unbound default; in both directions the same number-based
        /// Api/library mapping applies as for the contour properties.
        /// </summary>
        public virtual Api.Model.TBaseWeld.WeldTypeEnum TypeAbove
        {
            get
            {
                if (null == obj)
                    return Api.Model.TBaseWeld.WeldTypeEnum.WELD_TYPE_NONE;
                return (Api.Model.TBaseWeld.WeldTypeEnum)Enum.Parse(typeof(Api.Model.TBaseWeld.WeldTypeEnum), Enum.GetName(typeof(Api.Model.TBaseWeld.WeldTypeEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).TypeAbove));
            }
            set
            {
                if (null != obj)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).TypeAbove = (global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum), value));
            }
        }
        public virtual Api.Model.TBaseWeld.WeldTypeEnum TypeBelow
        {
            get
            {
                if (null == obj)
                    return Api.Model.TBaseWeld.WeldTypeEnum.WELD_TYPE_NONE;
                return (Api.Model.TBaseWeld.WeldTypeEnum)Enum.Parse(typeof(Api.Model.TBaseWeld.WeldTypeEnum), Enum.GetName(typeof(Api.Model.TBaseWeld.WeldTypeEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).TypeBelow));
            }
            set
            {
                if (null != obj)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).TypeBelow = (global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum), value));
            }
        }
        /// <summary>
        /// Read-only here: there is no setter, so callers can read the library's number, but only
        /// WeldNumberPrefix beside it can be written.
        /// </summary>
        public virtual int WeldNumber
        {
            get
            {
                if (null == obj)
                    return 0;
                return ((global::Tekla.Structures.Model.BaseWeld)obj).WeldNumber;
            }
        }
        public virtual string WeldNumberPrefix
        {
            get
            {
                if (null == obj)
                    return string.Empty;
                return ((global::Tekla.Structures.Model.BaseWeld)obj).WeldNumberPrefix;
            }
            set
            {
                if (null != obj)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).WeldNumberPrefix = value;
            }
        }

        /// <summary>
        /// Integer counterparts of the numeric pattern; 0 when unbound, which matches a real zero
        /// from the library.
        /// </summary>
        public virtual int IncrementAmountAbove
        {
            get
            {
                if (null == obj)
                    return 0;
                return ((global::Tekla.Structures.Model.BaseWeld)obj).IncrementAmountAbove;
            }
            set
            {
                if (null != obj)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).IncrementAmountAbove = value;
            }
        }

        public virtual int IncrementAmountBelow
        {
            get
            {
                if (null == obj)
                    return 0;
                return ((global::Tekla.Structures.Model.BaseWeld)obj).IncrementAmountBelow;
            }
            set
            {
                if (null != obj)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).IncrementAmountBelow = value;
            }
        }

        /// <summary>
        /// Leaves obj as the base constructor sets it. Unlike TBeam, no library object is created
        /// here, so unless the base supplies one, the wrapper stays unbound and reads only
        /// defaults.
        /// </summary>
        public TBaseWeld()
            : base() { }

        /// <summary>
        /// No type check is made in this constructor; an object that is not a BaseWeld leads to
        /// InvalidCastException once a member that reaches it is used.
        /// </summary>
        public TBaseWeld(object obj)
            : base(obj) { }

        /// <summary>
        /// Returns the library's ArrayList as is, and the element types are left to the library.
        /// With no null guard, an unbound wrapper makes this call on null and throws
        /// NullReferenceException, so obj must be bound first.
        /// </summary>
        public virtual ArrayList GetWeldGeometries()
        {
            return ((global::Tekla.Structures.Model.BaseWeld)obj).GetWeldGeometries();
        }
    }
}
