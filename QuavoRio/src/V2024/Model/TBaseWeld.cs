/*
 * Exposes a Tekla Structures weld through the QuavoRio weld interface by forwarding each property
 * to the Tekla BaseWeld held in the inherited obj field, casting obj on every access. While obj is
 * null, getters return fixed defaults (zero, false, an empty string, null or a NONE-style enum
 * member) and setters drop the value, so an unbound wrapper does not throw from these guarded
 * properties. Enum properties cross between the QuavoRio and Tekla enum types by member name, not
 * by number, using Enum.GetName followed by Enum.Parse. Object-valued properties wrap or unwrap
 * through the Obj of other wrappers, and GetWeldGeometries hands back Tekla's own list.
 */
using System;
using System.Collections;

namespace QuavoRio.V2024.Model
{
    /// <summary>
    /// The properties and GetWeldGeometries are virtual so a subclass can override them; each one
    /// casts obj to BaseWeld, so obj must be a BaseWeld or a derived type or the first access
    /// throws InvalidCastException.
    /// </summary>
    [Serializable]
    public class TBaseWeld : TModelObject, Api.Model.IBaseWeld
    {
        public virtual double AngleAbove
        {
            // A returned 0.0 cannot tell an unbound wrapper from a weld whose angle really is
            // zero; test the wrapped object for null when that difference matters. The same holds
            // for the other double and int properties below.
            get { return (null == obj) ? 0.0 : ((global::Tekla.Structures.Model.BaseWeld)obj).AngleAbove; }
            set { if (null != obj) { ((global::Tekla.Structures.Model.BaseWeld)obj).AngleAbove = value; } }
        }

        public virtual double AngleBelow
        {
            get { return (null == obj) ? 0.0 : ((global::Tekla.Structures.Model.BaseWeld)obj).AngleBelow; }
            set { if (null != obj) { ((global::Tekla.Structures.Model.BaseWeld)obj).AngleBelow = value; } }
        }

        public virtual bool AroundWeld
        {
            // false is both the unbound default and a real Tekla value, so it does not show
            // whether a weld is bound; the same applies to ConnectAssemblies and ShopWeld.
            get { return (null == obj) ? false : ((global::Tekla.Structures.Model.BaseWeld)obj).AroundWeld; }
            set { if (null != obj) { ((global::Tekla.Structures.Model.BaseWeld)obj).AroundWeld = value; } }
        }

        public virtual bool ConnectAssemblies
        {
            get { return (null == obj) ? false : ((global::Tekla.Structures.Model.BaseWeld)obj).ConnectAssemblies; }
            set { if (null != obj) { ((global::Tekla.Structures.Model.BaseWeld)obj).ConnectAssemblies = value; } }
        }

        public virtual Api.Model.TBaseWeld.WeldContourEnum ContourAbove
        {
            // Translation goes value to name to value: Enum.GetName reads the Tekla member's name,
            // and Enum.Parse finds the QuavoRio member with that name. For example, a Tekla
            // contour named WELD_CONTOUR_NONE maps to QuavoRio's WELD_CONTOUR_NONE whatever
            // numbers the two enums assign. If the Tekla value has no named member, GetName
            // returns null and Parse throws ArgumentNullException; if the name exists only in
            // Tekla's enum, Parse throws ArgumentException.
            get { return (null == obj) ? QuavoRio.Api.Model.TBaseWeld.WeldContourEnum.WELD_CONTOUR_NONE : (Api.Model.TBaseWeld.WeldContourEnum)Enum.Parse(typeof(Api.Model.TBaseWeld.WeldContourEnum), Enum.GetName(typeof(Api.Model.TBaseWeld.WeldContourEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).ContourAbove)); }
            // The setter runs the same translation in reverse, so each QuavoRio member used here
            // needs a same-named member in the Tekla enum; renaming or adding a member on either
            // side breaks the mapping at run time, not at compile time.
            set { if (null != obj) { ((global::Tekla.Structures.Model.BaseWeld)obj).ContourAbove = (global::Tekla.Structures.Model.BaseWeld.WeldContourEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldContourEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldContourEnum), value)); } }
        }

        public virtual Api.Model.TBaseWeld.WeldContourEnum ContourBelow
        {
            get { return (null == obj) ? QuavoRio.Api.Model.TBaseWeld.WeldContourEnum.WELD_CONTOUR_NONE : (Api.Model.TBaseWeld.WeldContourEnum)Enum.Parse(typeof(Api.Model.TBaseWeld.WeldContourEnum), Enum.GetName(typeof(Api.Model.TBaseWeld.WeldContourEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).ContourBelow)); }
            set { if (null != obj) { ((global::Tekla.Structures.Model.BaseWeld)obj).ContourBelow = (global::Tekla.Structures.Model.BaseWeld.WeldContourEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldContourEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldContourEnum), value)); } }
        }

        public virtual double EffectiveThroatAbove
        {
            get { return (null == obj) ? 0.0 : ((global::Tekla.Structures.Model.BaseWeld)obj).EffectiveThroatAbove; }
            set { if (null != obj) { ((global::Tekla.Structures.Model.BaseWeld)obj).EffectiveThroatAbove = value; } }
        }

        public virtual double EffectiveThroatBelow
        {
            get { return (null == obj) ? 0.0 : ((global::Tekla.Structures.Model.BaseWeld)obj).EffectiveThroatBelow; }
            set { if (null != obj) { ((global::Tekla.Structures.Model.BaseWeld)obj).EffectiveThroatBelow = value; } }
        }

        public virtual Api.Model.TBaseWeld.WeldElectrodeClassificationEnum ElectrodeClassification
        {
            // Uses the same name-based mapping as ContourAbove; the unbound default is
            // WELD_ELECTRODE_CLASSIFICATION_NONE.
            get { return (null == obj) ? QuavoRio.Api.Model.TBaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTRODE_CLASSIFICATION_NONE : (Api.Model.TBaseWeld.WeldElectrodeClassificationEnum)Enum.Parse(typeof(Api.Model.TBaseWeld.WeldElectrodeClassificationEnum), Enum.GetName(typeof(Api.Model.TBaseWeld.WeldElectrodeClassificationEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeClassification)); }
            set { if (null != obj) { ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeClassification = (global::Tekla.Structures.Model.BaseWeld.WeldElectrodeClassificationEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldElectrodeClassificationEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldElectrodeClassificationEnum), value)); } }
        }

        public virtual double ElectrodeCoefficient
        {
            get { return (null == obj) ? 0.0 : ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeCoefficient; }
            set { if (null != obj) { ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeCoefficient = value; } }
        }

        public virtual double ElectrodeStrength
        {
            get { return (null == obj) ? 0.0 : ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeStrength; }
            set { if (null != obj) { ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeStrength = value; } }
        }

        public virtual Api.Model.TBaseWeld.WeldFinishEnum FinishAbove
        {
            get { return (null == obj) ? QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum.WELD_FINISH_NONE : (Api.Model.TBaseWeld.WeldFinishEnum)Enum.Parse(typeof(Api.Model.TBaseWeld.WeldFinishEnum), Enum.GetName(typeof(Api.Model.TBaseWeld.WeldFinishEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).FinishAbove)); }
            set { if (null != obj) { ((global::Tekla.Structures.Model.BaseWeld)obj).FinishAbove = (global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum), value)); } }
        }

        public virtual Api.Model.TBaseWeld.WeldFinishEnum FinishBelow
        {
            get { return (null == obj) ? QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum.WELD_FINISH_NONE : (Api.Model.TBaseWeld.WeldFinishEnum)Enum.Parse(typeof(Api.Model.TBaseWeld.WeldFinishEnum), Enum.GetName(typeof(Api.Model.TBaseWeld.WeldFinishEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).FinishBelow)); }
            set { if (null != obj) { ((global::Tekla.Structures.Model.BaseWeld)obj).FinishBelow = (global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum), value)); } }
        }

        public virtual Api.Model.TBaseWeld.WeldIntermittentTypeEnum IntermittentType
        {
            // Unlike the other enum properties, the unbound default here is CONTINUOUS rather than
            // a NONE member.
            get { return (null == obj) ? QuavoRio.Api.Model.TBaseWeld.WeldIntermittentTypeEnum.CONTINUOUS : (Api.Model.TBaseWeld.WeldIntermittentTypeEnum)Enum.Parse(typeof(Api.Model.TBaseWeld.WeldIntermittentTypeEnum), Enum.GetName(typeof(Api.Model.TBaseWeld.WeldIntermittentTypeEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).IntermittentType)); }
            set { if (null != obj) { ((global::Tekla.Structures.Model.BaseWeld)obj).IntermittentType = (global::Tekla.Structures.Model.BaseWeld.WeldIntermittentTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldIntermittentTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldIntermittentTypeEnum), value)); } }
        }

        public virtual double LengthAbove
        {
            get { return (null == obj) ? 0.0 : ((global::Tekla.Structures.Model.BaseWeld)obj).LengthAbove; }
            set { if (null != obj) { ((global::Tekla.Structures.Model.BaseWeld)obj).LengthAbove = value; } }
        }

        public virtual double LengthBelow
        {
            get { return (null == obj) ? 0.0 : ((global::Tekla.Structures.Model.BaseWeld)obj).LengthBelow; }
            set { if (null != obj) { ((global::Tekla.Structures.Model.BaseWeld)obj).LengthBelow = value; } }
        }

        public virtual Api.Model.IModelObject MainObject
        {
            // Each read builds a new TModelObject around whatever Tekla returns, so two reads give
            // distinct wrappers and reference equality between them fails. When obj is set the
            // result is never null even if the weld has no main object, because the constructor
            // receives that null instead; inspect the wrapper's Obj to find out.
            get { return (null == obj) ? null : new TModelObject(((global::Tekla.Structures.Model.BaseWeld)obj).MainObject); }
            // When obj is set, the value must be non-null and its Obj must be a Tekla ModelObject:
            // value.Obj is read without a check, so null throws NullReferenceException and another
            // type throws InvalidCastException. A null value is ignored only when obj itself is
            // null, since that check comes first.
            set { if (null != obj) { ((global::Tekla.Structures.Model.BaseWeld)obj).MainObject = (global::Tekla.Structures.Model.ModelObject)value.Obj; } }
        }

        public virtual Api.Model.TBaseWeld.WeldNDTInspectionEnum NDTInspection
        {
            get { return (null == obj) ? QuavoRio.Api.Model.TBaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_NONE : (Api.Model.TBaseWeld.WeldNDTInspectionEnum)Enum.Parse(typeof(Api.Model.TBaseWeld.WeldNDTInspectionEnum), Enum.GetName(typeof(Api.Model.TBaseWeld.WeldNDTInspectionEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).NDTInspection)); }
            set { if (null != obj) { ((global::Tekla.Structures.Model.BaseWeld)obj).NDTInspection = (global::Tekla.Structures.Model.BaseWeld.WeldNDTInspectionEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldNDTInspectionEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldNDTInspectionEnum), value)); } }
        }

        public virtual double PitchAbove
        {
            get { return (null == obj) ? 0.0 : ((global::Tekla.Structures.Model.BaseWeld)obj).PitchAbove; }
            set { if (null != obj) { ((global::Tekla.Structures.Model.BaseWeld)obj).PitchAbove = value; } }
        }

        public virtual double PitchBelow
        {
            get { return (null == obj) ? 0.0 : ((global::Tekla.Structures.Model.BaseWeld)obj).PitchBelow; }
            set { if (null != obj) { ((global::Tekla.Structures.Model.BaseWeld)obj).PitchBelow = value; } }
        }

        public virtual string PrefixAboveLine
        {
            // string.Empty is returned only when unbound; a bound weld returns Tekla's string as
            // it is. The setter forwards the value unchanged, null included.
            get { return (null == obj) ? string.Empty : ((global::Tekla.Structures.Model.BaseWeld)obj).PrefixAboveLine; }
            set { if (null != obj) { ((global::Tekla.Structures.Model.BaseWeld)obj).PrefixAboveLine = value; } }
        }

        public virtual string PrefixBelowLine
        {
            get { return (null == obj) ? string.Empty : ((global::Tekla.Structures.Model.BaseWeld)obj).PrefixBelowLine; }
            set { if (null != obj) { ((global::Tekla.Structures.Model.BaseWeld)obj).PrefixBelowLine = value; } }
        }

        public virtual Api.Model.TBaseWeld.WeldProcessTypeEnum ProcessType
        {
            get { return (null == obj) ? QuavoRio.Api.Model.TBaseWeld.WeldProcessTypeEnum.WELD_PROCESS_NONE : (Api.Model.TBaseWeld.WeldProcessTypeEnum)Enum.Parse(typeof(Api.Model.TBaseWeld.WeldProcessTypeEnum), Enum.GetName(typeof(Api.Model.TBaseWeld.WeldProcessTypeEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).ProcessType)); }
            set { if (null != obj) { ((global::Tekla.Structures.Model.BaseWeld)obj).ProcessType = (global::Tekla.Structures.Model.BaseWeld.WeldProcessTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldProcessTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldProcessTypeEnum), value)); } }
        }

        public virtual string ReferenceText
        {
            get { return (null == obj) ? string.Empty : ((global::Tekla.Structures.Model.BaseWeld)obj).ReferenceText; }
            set { if (null != obj) { ((global::Tekla.Structures.Model.BaseWeld)obj).ReferenceText = value; } }
        }

        public virtual double RootFaceAbove
        {
            get { return (null == obj) ? 0.0 : ((global::Tekla.Structures.Model.BaseWeld)obj).RootFaceAbove; }
            set { if (null != obj) { ((global::Tekla.Structures.Model.BaseWeld)obj).RootFaceAbove = value; } }
        }

        public virtual double RootFaceBelow
        {
            get { return (null == obj) ? 0.0 : ((global::Tekla.Structures.Model.BaseWeld)obj).RootFaceBelow; }
            set { if (null != obj) { ((global::Tekla.Structures.Model.BaseWeld)obj).RootFaceBelow = value; } }
        }

        public virtual double RootOpeningAbove
        {
            get { return (null == obj) ? 0.0 : ((global::Tekla.Structures.Model.BaseWeld)obj).RootOpeningAbove; }
            set { if (null != obj) { ((global::Tekla.Structures.Model.BaseWeld)obj).RootOpeningAbove = value; } }
        }

        public virtual double RootOpeningBelow
        {
            get { return (null == obj) ? 0.0 : ((global::Tekla.Structures.Model.BaseWeld)obj).RootOpeningBelow; }
            set { if (null != obj) { ((global::Tekla.Structures.Model.BaseWeld)obj).RootOpeningBelow = value; } }
        }

        public virtual Api.Model.IModelObject SecondaryObject
        {
            // Follows the same wrapping rules as MainObject: a fresh wrapper on every read and an
            // unchecked value.Obj on write.
            get { return (null == obj) ? null : new TModelObject(((global::Tekla.Structures.Model.BaseWeld)obj).SecondaryObject); }
            set { if (null != obj) { ((global::Tekla.Structures.Model.BaseWeld)obj).SecondaryObject = (global::Tekla.Structures.Model.ModelObject)value.Obj; } }
        }

        public virtual bool ShopWeld
        {
            get { return (null == obj) ? false : ((global::Tekla.Structures.Model.BaseWeld)obj).ShopWeld; }
            set { if (null != obj) { ((global::Tekla.Structures.Model.BaseWeld)obj).ShopWeld = value; } }
        }

        public virtual double SizeAbove
        {
            get { return (null == obj) ? 0.0 : ((global::Tekla.Structures.Model.BaseWeld)obj).SizeAbove; }
            set { if (null != obj) { ((global::Tekla.Structures.Model.BaseWeld)obj).SizeAbove = value; } }
        }

        public virtual double SizeBelow
        {
            get { return (null == obj) ? 0.0 : ((global::Tekla.Structures.Model.BaseWeld)obj).SizeBelow; }
            set { if (null != obj) { ((global::Tekla.Structures.Model.BaseWeld)obj).SizeBelow = value; } }
        }

        /// <summary>
        /// Never touches obj: the getter always returns an empty string and the setter discards its
        /// input, so code still using it compiles with a warning but has no effect on the weld.
        /// </summary>
        [Obsolete("Property not supported anymore.")]
        public virtual string Standard
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// Also detached from obj: it always reads false and ignores writes whatever the weld
        /// holds; read IntermittentType for that information.
        /// </summary>
        [Obsolete("Use IntermittentType instead.")]
        public virtual bool StitchWeld
        {
            get { return false; }
            set { }
        }

        public virtual Api.Model.TBaseWeld.WeldTypeEnum TypeAbove
        {
            get { return (null == obj) ? QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum.WELD_TYPE_NONE : (Api.Model.TBaseWeld.WeldTypeEnum)Enum.Parse(typeof(Api.Model.TBaseWeld.WeldTypeEnum), Enum.GetName(typeof(Api.Model.TBaseWeld.WeldTypeEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).TypeAbove)); }
            set { if (null != obj) { ((global::Tekla.Structures.Model.BaseWeld)obj).TypeAbove = (global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum), value)); } }
        }

        public virtual Api.Model.TBaseWeld.WeldTypeEnum TypeBelow
        {
            get { return (null == obj) ? QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum.WELD_TYPE_NONE : (Api.Model.TBaseWeld.WeldTypeEnum)Enum.Parse(typeof(Api.Model.TBaseWeld.WeldTypeEnum), Enum.GetName(typeof(Api.Model.TBaseWeld.WeldTypeEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).TypeBelow)); }
            set { if (null != obj) { ((global::Tekla.Structures.Model.BaseWeld)obj).TypeBelow = (global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum), value)); } }
        }

        /// <summary>
        /// Read-only: there is no setter, so the number can only come from the Tekla weld; 0 means
        /// either unbound or a weld whose number is 0.
        /// </summary>
        public virtual int WeldNumber
        {
            get { return (null == obj) ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).WeldNumber; }
        }

        public virtual string WeldNumberPrefix
        {
            get { return (null == obj) ? string.Empty : ((global::Tekla.Structures.Model.BaseWeld)obj).WeldNumberPrefix; }
            set { if (null != obj) { ((global::Tekla.Structures.Model.BaseWeld)obj).WeldNumberPrefix = value; } }
        }

        public virtual int IncrementAmountAbove
        {
            // Forwarded as an int with no range check here; any value, negative included, goes
            // straight to Tekla.
            get { return (null == obj) ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).IncrementAmountAbove; }
            set { if (null != obj) { ((global::Tekla.Structures.Model.BaseWeld)obj).IncrementAmountAbove = value; } }
        }

        public virtual int IncrementAmountBelow
        {
            get { return (null == obj) ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).IncrementAmountBelow; }
            set { if (null != obj) { ((global::Tekla.Structures.Model.BaseWeld)obj).IncrementAmountBelow = value; } }
        }
        /// <summary>
        /// Unlike TBeam's constructors, this one creates no Tekla object itself; whatever the base
        /// constructor leaves in obj decides whether the properties return defaults.
        /// </summary>
        public TBaseWeld() : base() { }
        /// <summary>
        /// The argument goes to the base constructor untyped and is not checked by this
        /// constructor; a value that is not a Tekla BaseWeld fails only when a property casts it.
        /// </summary>
        public TBaseWeld(object obj) : base(obj) { }

        /// <summary>
        /// Unlike the properties there is no null guard: with obj null the cast yields null and the
        /// call throws NullReferenceException. The ArrayList returned is Tekla's own, and its items
        /// are not wrapped in QuavoRio types.
        /// </summary>
        public virtual ArrayList GetWeldGeometries()
        {
            return ((global::Tekla.Structures.Model.BaseWeld)obj).GetWeldGeometries();
        }
    }
}
