/*
 * Wraps a Tekla Structures BaseWeld held in the inherited obj field and exposes its weld settings
 * through IBaseWeld. Every property casts obj to BaseWeld on each access and reads or writes the
 * matching Tekla property, so this class keeps no other state. When obj is null, getters return
 * fixed defaults (0, false, an empty string, null, or a NONE or CONTINUOUS enum member) and
 * setters do nothing. Enum properties pass between the API enums and Tekla's enums by underlying
 * value, going through the member name.
 */
using System;
using System.Collections;

namespace QuavoRio.V2019.Model
{
    [Serializable]
    public class TBaseWeld : TModelObject, QuavoRio.Api.Model.IBaseWeld
    {
        /// <summary>
        /// Assigns nothing to obj, so while obj stays null every getter returns its default and
        /// every setter is ignored.
        /// </summary>
        public TBaseWeld()
        {
        }

        /// <summary>
        /// Hands the object to the base constructor. The properties later cast it to BaseWeld, so a
        /// non-null object of any other type makes them throw InvalidCastException.
        /// </summary>
        public TBaseWeld(object obj)
            : base(obj)
        {
        }

        /// <summary>
        /// Numeric pass-through: returns 0 when no weld is wrapped, and a write with no wrapped
        /// weld is dropped rather than throwing.
        /// </summary>
        public virtual double AngleAbove
        {
            get { return obj == null ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).AngleAbove; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).AngleAbove = value; }
        }
        public virtual double AngleBelow
        {
            get { return obj == null ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).AngleBelow; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).AngleBelow = value; }
        }
        /// <summary>
        /// False is also the default for an empty wrapper, so a caller cannot tell an unset wrapper
        /// from a weld whose flag is false.
        /// </summary>
        public virtual bool AroundWeld
        {
            get { return obj == null ? false : ((global::Tekla.Structures.Model.BaseWeld)obj).AroundWeld; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).AroundWeld = value; }
        }
        public virtual bool ConnectAssemblies
        {
            get { return obj == null ? false : ((global::Tekla.Structures.Model.BaseWeld)obj).ConnectAssemblies; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).ConnectAssemblies = value; }
        }
        /// <summary>
        /// Enum.GetName(Type, object) looks up the value's underlying integer among the target
        /// enum's defined members, so the mapping is by number. The name it returns is then parsed
        /// into the same-numbered member. For example, a Tekla contour whose underlying value is 0
        /// becomes the API member that is defined as 0, whatever its name. If the target enum
        /// defines no member for that integer, GetName returns null and Enum.Parse throws.
        /// </summary>
        public virtual QuavoRio.Api.Model.TBaseWeld.WeldContourEnum ContourAbove
        {
            get
            {
                // With no wrapped weld, the getter returns WELD_CONTOUR_NONE without parsing
                // anything.
                return obj == null ? QuavoRio.Api.Model.TBaseWeld.WeldContourEnum.WELD_CONTOUR_NONE :
                    (QuavoRio.Api.Model.TBaseWeld.WeldContourEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldContourEnum), Enum.GetName(
                        typeof(QuavoRio.Api.Model.TBaseWeld.WeldContourEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).ContourAbove));
            }
            set
            {
                // The reverse direction: GetName is given Tekla's enum type and an API value, so
                // it finds the Tekla member with the same integer, and Parse turns that name into
                // the Tekla value that is assigned.
                if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).ContourAbove = (global::Tekla.Structures.Model.BaseWeld.WeldContourEnum)Enum.Parse(
                    typeof(global::Tekla.Structures.Model.BaseWeld.WeldContourEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldContourEnum),
                    value));
            }
        }
        /// <summary>
        /// Same value-then-name conversion as ContourAbove, applied to the below-line contour.
        /// </summary>
        public virtual QuavoRio.Api.Model.TBaseWeld.WeldContourEnum ContourBelow
        {
            get
            {
                return obj == null ? QuavoRio.Api.Model.TBaseWeld.WeldContourEnum.WELD_CONTOUR_NONE :
                    (QuavoRio.Api.Model.TBaseWeld.WeldContourEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldContourEnum), Enum.GetName(
                        typeof(QuavoRio.Api.Model.TBaseWeld.WeldContourEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).ContourBelow));
            }
            set
            {
                if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).ContourBelow = (global::Tekla.Structures.Model.BaseWeld.WeldContourEnum)Enum.Parse(
                    typeof(global::Tekla.Structures.Model.BaseWeld.WeldContourEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldContourEnum),
                    value));
            }
        }
        /// <summary>
        /// Read and write straight through to Tekla, with 0 for an empty wrapper, so 0 here does
        /// not prove that a weld has no throat value.
        /// </summary>
        public virtual double EffectiveThroatAbove
        {
            get { return obj == null ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).EffectiveThroatAbove; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).EffectiveThroatAbove = value; }
        }
        public virtual double EffectiveThroatBelow
        {
            get { return obj == null ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).EffectiveThroatBelow; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).EffectiveThroatBelow = value; }
        }
        /// <summary>
        /// Uses the same numeric lookup as the contour properties. An electrode classification
        /// whose integer is undefined in either enum throws ArgumentNullException from Enum.Parse.
        /// </summary>
        public virtual QuavoRio.Api.Model.TBaseWeld.WeldElectrodeClassificationEnum ElectrodeClassification
        {
            get
            {
                // The null-object default is WELD_ELECTRODE_CLASSIFICATION_NONE.
                return obj == null ? QuavoRio.Api.Model.TBaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTRODE_CLASSIFICATION_NONE :
                    (QuavoRio.Api.Model.TBaseWeld.WeldElectrodeClassificationEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldElectrodeClassificationEnum), Enum.GetName(
                        typeof(QuavoRio.Api.Model.TBaseWeld.WeldElectrodeClassificationEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeClassification));
            }
            set
            {
                // Maps the API classification to Tekla's enum by integer before assigning it.
                if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeClassification = (global::Tekla.Structures.Model.BaseWeld.WeldElectrodeClassificationEnum)Enum.Parse(
                    typeof(global::Tekla.Structures.Model.BaseWeld.WeldElectrodeClassificationEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldElectrodeClassificationEnum),
                    value));
            }
        }
        /// <summary>
        /// Plain double pass-through with no range check, so whatever value is written reaches the
        /// Tekla weld unchanged.
        /// </summary>
        public virtual double ElectrodeCoefficient
        {
            get { return obj == null ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeCoefficient; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeCoefficient = value; }
        }
        public virtual double ElectrodeStrength
        {
            get { return obj == null ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeStrength; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeStrength = value; }
        }
        /// <summary>
        /// Finish conversion follows the contour pattern, with WELD_FINISH_NONE for an empty
        /// wrapper.
        /// </summary>
        public virtual QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum FinishAbove
        {
            get
            {
                return obj == null ? QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum.WELD_FINISH_NONE :
                    (QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum), Enum.GetName(
                        typeof(QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).FinishAbove));
            }
            set
            {
                if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).FinishAbove = (global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum)Enum.Parse(
                    typeof(global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum),
                    value));
            }
        }
        public virtual QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum FinishBelow
        {
            get
            {
                return obj == null ? QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum.WELD_FINISH_NONE :
                    (QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum), Enum.GetName(
                        typeof(QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).FinishBelow));
            }
            set
            {
                if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).FinishBelow = (global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum)Enum.Parse(
                    typeof(global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum),
                    value));
            }
        }
        /// <summary>
        /// Intermittent type conversion uses the same integer-to-name-to-member path as the other
        /// enum properties.
        /// </summary>
        public virtual QuavoRio.Api.Model.TBaseWeld.WeldIntermittentTypeEnum IntermittentType
        {
            get
            {
                // Unlike the other enum getters, the empty-wrapper default is CONTINUOUS rather
                // than a NONE member.
                return obj == null ? QuavoRio.Api.Model.TBaseWeld.WeldIntermittentTypeEnum.CONTINUOUS :
                    (QuavoRio.Api.Model.TBaseWeld.WeldIntermittentTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldIntermittentTypeEnum), Enum.GetName(
                        typeof(QuavoRio.Api.Model.TBaseWeld.WeldIntermittentTypeEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).IntermittentType));
            }
            set
            {
                if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).IntermittentType = (global::Tekla.Structures.Model.BaseWeld.WeldIntermittentTypeEnum)Enum.Parse(
                    typeof(global::Tekla.Structures.Model.BaseWeld.WeldIntermittentTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldIntermittentTypeEnum),
                    value));
            }
        }
        /// <summary>
        /// The length and pitch doubles below are plain pass-throughs, with 0 returned for an empty
        /// wrapper.
        /// </summary>
        public virtual double LengthAbove
        {
            get { return obj == null ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).LengthAbove; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).LengthAbove = value; }
        }
        public virtual double LengthBelow
        {
            get { return obj == null ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).LengthBelow; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).LengthBelow = value; }
        }
        /// <summary>
        /// Reads return a new TModelObject around Tekla's MainObject on every call, so two reads
        /// give different wrapper instances for the same part.
        /// </summary>
        public virtual QuavoRio.Api.Model.IModelObject MainObject
        {
            get { return obj == null ? null : new TModelObject(((global::Tekla.Structures.Model.BaseWeld)obj).MainObject); }
            // The setter unwraps value.Obj and casts it to a Tekla ModelObject, so value must wrap
            // a Tekla ModelObject; the cast throws otherwise.
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).MainObject = (global::Tekla.Structures.Model.ModelObject)value.Obj; }
        }
        /// <summary>
        /// NDT inspection conversion follows the contour pattern, with WELD_NDT_INSPECTION_NONE for
        /// an empty wrapper.
        /// </summary>
        public virtual QuavoRio.Api.Model.TBaseWeld.WeldNDTInspectionEnum NDTInspection
        {
            get
            {
                return obj == null ? QuavoRio.Api.Model.TBaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_NONE :
                    (QuavoRio.Api.Model.TBaseWeld.WeldNDTInspectionEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldNDTInspectionEnum), Enum.GetName(
                        typeof(QuavoRio.Api.Model.TBaseWeld.WeldNDTInspectionEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).NDTInspection));
            }
            set
            {
                if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).NDTInspection = (global::Tekla.Structures.Model.BaseWeld.WeldNDTInspectionEnum)Enum.Parse(
                    typeof(global::Tekla.Structures.Model.BaseWeld.WeldNDTInspectionEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldNDTInspectionEnum),
                    value));
            }
        }
        public virtual double PitchAbove
        {
            get { return obj == null ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).PitchAbove; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).PitchAbove = value; }
        }
        public virtual double PitchBelow
        {
            get { return obj == null ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).PitchBelow; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).PitchBelow = value; }
        }
        /// <summary>
        /// String pass-through; an empty wrapper yields string.Empty rather than null.
        /// </summary>
        public virtual string PrefixAboveLine
        {
            get { return obj == null ? string.Empty : ((global::Tekla.Structures.Model.BaseWeld)obj).PrefixAboveLine; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).PrefixAboveLine = value; }
        }
        public virtual string PrefixBelowLine
        {
            get { return obj == null ? string.Empty : ((global::Tekla.Structures.Model.BaseWeld)obj).PrefixBelowLine; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).PrefixBelowLine = value; }
        }
        /// <summary>
        /// Process type conversion follows the same numeric lookup, with WELD_PROCESS_NONE for an
        /// empty wrapper.
        /// </summary>
        public virtual QuavoRio.Api.Model.TBaseWeld.WeldProcessTypeEnum ProcessType
        {
            get
            {
                return obj == null ? QuavoRio.Api.Model.TBaseWeld.WeldProcessTypeEnum.WELD_PROCESS_NONE :
                    (QuavoRio.Api.Model.TBaseWeld.WeldProcessTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldProcessTypeEnum), Enum.GetName(
                        typeof(QuavoRio.Api.Model.TBaseWeld.WeldProcessTypeEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).ProcessType));
            }
            set
            {
                if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).ProcessType = (global::Tekla.Structures.Model.BaseWeld.WeldProcessTypeEnum)Enum.Parse(
                    typeof(global::Tekla.Structures.Model.BaseWeld.WeldProcessTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldProcessTypeEnum),
                    value));
            }
        }
        /// <summary>
        /// Returns string.Empty for an empty wrapper; a non-empty wrapper returns whatever string
        /// Tekla holds.
        /// </summary>
        public virtual string ReferenceText
        {
            get { return obj == null ? string.Empty : ((global::Tekla.Structures.Model.BaseWeld)obj).ReferenceText; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).ReferenceText = value; }
        }
        /// <summary>
        /// The root face and root opening doubles are plain pass-throughs, with 0 for an empty
        /// wrapper.
        /// </summary>
        public virtual double RootFaceAbove
        {
            get { return obj == null ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).RootFaceAbove; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).RootFaceAbove = value; }
        }
        public virtual double RootFaceBelow
        {
            get { return obj == null ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).RootFaceBelow; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).RootFaceBelow = value; }
        }
        public virtual double RootOpeningAbove
        {
            get { return obj == null ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).RootOpeningAbove; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).RootOpeningAbove = value; }
        }
        public virtual double RootOpeningBelow
        {
            get { return obj == null ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).RootOpeningBelow; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).RootOpeningBelow = value; }
        }
        /// <summary>
        /// Works like MainObject: each read builds a fresh TModelObject, and each write stores the
        /// unwrapped Tekla object.
        /// </summary>
        public virtual QuavoRio.Api.Model.IModelObject SecondaryObject
        {
            get { return obj == null ? null : new TModelObject(((global::Tekla.Structures.Model.BaseWeld)obj).SecondaryObject); }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).SecondaryObject = (global::Tekla.Structures.Model.ModelObject)value.Obj; }
        }
        /// <summary>
        /// Boolean pass-through with false for an empty wrapper.
        /// </summary>
        public virtual bool ShopWeld
        {
            get { return obj == null ? false : ((global::Tekla.Structures.Model.BaseWeld)obj).ShopWeld; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).ShopWeld = value; }
        }
        /// <summary>
        /// The size doubles pass straight through, with 0 for an empty wrapper.
        /// </summary>
        public virtual double SizeAbove
        {
            get { return obj == null ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).SizeAbove; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).SizeAbove = value; }
        }
        public virtual double SizeBelow
        {
            get { return obj == null ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).SizeBelow; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).SizeBelow = value; }
        }
        [Obsolete("Property not supported anymore.")]
        public virtual string Standard
        {
            // Always returns an empty string, whether or not a weld is wrapped; the Tekla weld is
            // never read.
            get { return string.Empty; }
            // Discards the assigned value, so the Tekla weld is not changed.
            set { }
        }
        [Obsolete("Use IntermittentType instead.")]
        public virtual bool StitchWeld
        {
            // Always returns false and never consults the weld; IntermittentType holds the
            // intermittent setting.
            get { return false; }
            // Writes are discarded, so setting this has no effect on the weld.
            set { }
        }
        /// <summary>
        /// Weld type conversion uses the same integer lookup, with WELD_TYPE_NONE for an empty
        /// wrapper.
        /// </summary>
        public virtual QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum TypeAbove
        {
            get
            {
                return obj == null ? QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum.WELD_TYPE_NONE :
                    (QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum), Enum.GetName(
                        typeof(QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).TypeAbove));
            }
            set
            {
                if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).TypeAbove = (global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum)Enum.Parse(
                    typeof(global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum), value));
            }
        }
        /// <summary>
        /// Same as TypeAbove, for the below-line weld type.
        /// </summary>
        public virtual QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum TypeBelow
        {
            get
            {
                return obj == null ? QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum.WELD_TYPE_NONE :
                    (QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum), Enum.GetName(
                        typeof(QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).TypeBelow));
            }
            set
            {
                if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).TypeBelow = (global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum)Enum.Parse(
                    typeof(global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum), value));
            }
        }
        /// <summary>
        /// Read-only: the number comes from Tekla, and an empty wrapper reports 0.
        /// </summary>
        public virtual int WeldNumber
        {
            get { return obj == null ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).WeldNumber; }
        }
        /// <summary>
        /// String pass-through, with string.Empty for an empty wrapper.
        /// </summary>
        public virtual string WeldNumberPrefix
        {
            get { return obj == null ? string.Empty : ((global::Tekla.Structures.Model.BaseWeld)obj).WeldNumberPrefix; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).WeldNumberPrefix = value; }
        }
        /// <summary>
        /// The increment amounts are int pass-throughs, with 0 for an empty wrapper.
        /// </summary>
        public virtual int IncrementAmountAbove
        {
            get { return obj == null ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).IncrementAmountAbove; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).IncrementAmountAbove = value; }
        }
        public virtual int IncrementAmountBelow
        {
            get { return obj == null ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).IncrementAmountBelow; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).IncrementAmountBelow = value; }
        }

        /// <summary>
        /// Returns Tekla's ArrayList as it is; its items are not wrapped in QuavoRio types.
        /// </summary>
        public virtual ArrayList GetWeldGeometries()
        {
            // Unlike the properties, this call does not test obj for null before casting it.
            return ((global::Tekla.Structures.Model.BaseWeld)obj).GetWeldGeometries();
        }
    }
}
