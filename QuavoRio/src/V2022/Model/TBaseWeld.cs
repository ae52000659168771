/*
 * Adapts a Tekla.Structures.Model.BaseWeld held in the inherited obj field to the IBaseWeld
 * interface. Every property casts obj to BaseWeld on each access and forwards the read or write.
 * When obj is null, reads return a fixed default (0, false, string.Empty, null, or a NONE or
 * CONTINUOUS enum member) and writes are dropped. Enum properties move values between the
 * QuavoRio.Api and Tekla enum types through Enum.GetName and Enum.Parse rather than a cast.
 * Object-valued properties return freshly built wrappers, and GetWeldGeometries calls through
 * without the null guard.
 */
using QuavoRio.Api;
using QuavoRio.Api.Model;
using QuavoRio.V2022.Model;
using System;
using System.Collections;

namespace QuavoRio.V2022.Model
{
    /// <summary>
    /// The class adds no fields of its own; all state lives in the inherited obj, so each property
    /// reflects the wrapped weld at the moment it is read.
    /// </summary>
    [Serializable]
    public class TBaseWeld : TModelObject, IBaseWeld
    {
        /// <summary>
        /// Each Above/Below pair maps to the matching pair on the wrapped weld; the two sides are
        /// read and written independently and nothing here keeps them consistent.
        /// </summary>
        public virtual double AngleAbove
        {
            // A missing wrapped weld reads as 0, which a caller cannot tell apart from a real zero
            // angle; check for a wrapped object first if the difference matters.
            get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).AngleAbove : 0; }
            // A write with no wrapped weld is ignored without error, so the value is lost rather
            // than kept for a later object.
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).AngleAbove = value; }
        }
        public virtual double AngleBelow
        {
            get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).AngleBelow : 0; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).AngleBelow = value; }
        }
        public virtual bool AroundWeld
        {
            get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).AroundWeld : false; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).AroundWeld = value; }
        }
        /// <summary>
        /// Like the other bool properties, this reads false when nothing is wrapped.
        /// </summary>
        public virtual bool ConnectAssemblies {

            get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).ConnectAssemblies : false; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).ConnectAssemblies = value; }
        }
        /// <summary>
        /// This is the first of the enum properties, and all of them convert values the same way.
        /// </summary>
        public virtual QuavoRio.Api.Model.TBaseWeld.WeldContourEnum ContourAbove {

            // The conversion works by number. Enum.GetName finds the name that the QuavoRio
            // WeldContourEnum gives to the Tekla value's underlying number, and Enum.Parse turns
            // that name into the QuavoRio type. If the Tekla value is 2 and the QuavoRio enum
            // names 2, that member comes back. If no QuavoRio member has the number, GetName
            // yields null and Parse throws ArgumentNullException.
            get { return obj != null ? (QuavoRio.Api.Model.TBaseWeld.WeldContourEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldContourEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldContourEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).ContourAbove)) : QuavoRio.Api.Model.TBaseWeld.WeldContourEnum.WELD_CONTOUR_NONE; }
            // The setter runs the same lookup the other way, against the Tekla enum type. The two
            // enum types must therefore agree on the numbers of every member passed through; a
            // number Tekla does not define throws here even though obj is present.
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).ContourAbove = (global::Tekla.Structures.Model.BaseWeld.WeldContourEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldContourEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldContourEnum), value)); }
        }
        /// <summary>
        /// This is the below-side counterpart of ContourAbove, with the same numeric conversion and
        /// the same WELD_CONTOUR_NONE fallback.
        /// </summary>
        public virtual QuavoRio.Api.Model.TBaseWeld.WeldContourEnum ContourBelow {

            get { return obj != null ? (QuavoRio.Api.Model.TBaseWeld.WeldContourEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldContourEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldContourEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).ContourBelow)) : QuavoRio.Api.Model.TBaseWeld.WeldContourEnum.WELD_CONTOUR_NONE; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).ContourBelow = (global::Tekla.Structures.Model.BaseWeld.WeldContourEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldContourEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldContourEnum), value)); }
        }
        public virtual double EffectiveThroatAbove {

            get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).EffectiveThroatAbove : 0; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).EffectiveThroatAbove = value; }
        }
        public virtual double EffectiveThroatBelow {

            get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).EffectiveThroatBelow : 0; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).EffectiveThroatBelow = value; }
        }
        /// <summary>
        /// Conversion follows the numeric name lookup described at ContourAbove, in both
        /// directions.
        /// </summary>
        public virtual QuavoRio.Api.Model.TBaseWeld.WeldElectrodeClassificationEnum ElectrodeClassification {

            get { return obj != null ? (QuavoRio.Api.Model.TBaseWeld.WeldElectrodeClassificationEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldElectrodeClassificationEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldElectrodeClassificationEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeClassification)) : QuavoRio.Api.Model.TBaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTRODE_CLASSIFICATION_NONE; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeClassification = (global::Tekla.Structures.Model.BaseWeld.WeldElectrodeClassificationEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldElectrodeClassificationEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldElectrodeClassificationEnum), value)); }
        }
        /// <summary>
        /// Plain doubles are passed through with no range or unit check here, so whatever the
        /// wrapped weld accepts is what gets stored.
        /// </summary>
        public virtual double ElectrodeCoefficient {

            get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeCoefficient : 0; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeCoefficient = value; }
        }
        public virtual double ElectrodeStrength {

            get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeStrength : 0; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeStrength = value; }
        }
        public virtual QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum FinishAbove {

            get { return obj != null ? (QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).FinishAbove)) : QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum.WELD_FINISH_NONE; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).FinishAbove = (global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum), value)); }
        }
        public virtual QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum FinishBelow {

            get { return obj != null ? (QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).FinishBelow)) : QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum.WELD_FINISH_NONE; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).FinishBelow = (global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum), value)); }
        }
        /// <summary>
        /// Unlike the other enum properties, an unwrapped weld reports CONTINUOUS here rather than
        /// a NONE member. StitchWeld directs callers to this property.
        /// </summary>
        public virtual QuavoRio.Api.Model.TBaseWeld.WeldIntermittentTypeEnum IntermittentType {

            get { return obj != null ? (QuavoRio.Api.Model.TBaseWeld.WeldIntermittentTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldIntermittentTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldIntermittentTypeEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).IntermittentType)) : QuavoRio.Api.Model.TBaseWeld.WeldIntermittentTypeEnum.CONTINUOUS; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).IntermittentType = (global::Tekla.Structures.Model.BaseWeld.WeldIntermittentTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldIntermittentTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldIntermittentTypeEnum), value)); }
        }
        public virtual double LengthAbove {

            get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).LengthAbove : 0; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).LengthAbove = value; }
        }
        public virtual double LengthBelow {

            get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).LengthBelow : 0; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).LengthBelow = value; }
        }
        /// <summary>
        /// The secondary-object property below follows the same wrapping and null rules as this
        /// one.
        /// </summary>
        public virtual IModelObject MainObject {

            get
            {
                // Null is returned only when no weld is wrapped.
                if (obj == null) { return null; }
                // Otherwise a new TModelObject is built on every read, even around a null Tekla
                // main object. Results of two reads are never the same instance, and the wrapper
                // itself is never null here. The wrapper is the plain TModelObject type, so
                // members of more specific wrappers such as TBeam are not reachable through it.
                return new TModelObject(((global::Tekla.Structures.Model.BaseWeld)obj).MainObject);
            }
            // The value must be non-null and its Obj must be a Tekla ModelObject. Otherwise the
            // member access or the cast throws, even when a weld is wrapped; a wrapper whose Obj
            // is null clears the main object.
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).MainObject = (global::Tekla.Structures.Model.ModelObject)value.Obj; }
        }
        /// <summary>
        /// Inspection values use the same numeric enum lookup; an undefined number throws instead
        /// of falling back to WELD_NDT_INSPECTION_NONE.
        /// </summary>
        public virtual QuavoRio.Api.Model.TBaseWeld.WeldNDTInspectionEnum NDTInspection {

            get { return obj != null ? (QuavoRio.Api.Model.TBaseWeld.WeldNDTInspectionEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldNDTInspectionEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldNDTInspectionEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).NDTInspection)) : QuavoRio.Api.Model.TBaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_NONE; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).NDTInspection = (global::Tekla.Structures.Model.BaseWeld.WeldNDTInspectionEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldNDTInspectionEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldNDTInspectionEnum), value)); }
        }
        public virtual double PitchAbove {

            get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).PitchAbove : 0; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).PitchAbove = value; }
        }
        public virtual double PitchBelow {

            get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).PitchBelow : 0; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).PitchBelow = value; }
        }
        /// <summary>
        /// The string properties read as string.Empty when unwrapped, never null from this side.
        /// </summary>
        public virtual string PrefixAboveLine {

            get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).PrefixAboveLine : string.Empty; }
            // A null assigned here is passed straight to the wrapped weld without being replaced
            // by an empty string.
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).PrefixAboveLine = value; }
        }
        public virtual string PrefixBelowLine {

            get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).PrefixBelowLine : string.Empty; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).PrefixBelowLine = value; }
        }
        /// <summary>
        /// Process values convert by number like the other enums, defaulting to WELD_PROCESS_NONE
        /// only when nothing is wrapped.
        /// </summary>
        public virtual QuavoRio.Api.Model.TBaseWeld.WeldProcessTypeEnum ProcessType {

            get { return obj != null ? (QuavoRio.Api.Model.TBaseWeld.WeldProcessTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldProcessTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldProcessTypeEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).ProcessType)) : QuavoRio.Api.Model.TBaseWeld.WeldProcessTypeEnum.WELD_PROCESS_NONE; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).ProcessType = (global::Tekla.Structures.Model.BaseWeld.WeldProcessTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldProcessTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldProcessTypeEnum), value)); }
        }
        public virtual string ReferenceText {

            get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).ReferenceText : string.Empty; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).ReferenceText = value; }
        }
        public virtual double RootFaceAbove {

            get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).RootFaceAbove : 0; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).RootFaceAbove = value; }
        }
        public virtual double RootFaceBelow {

            get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).RootFaceBelow : 0; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).RootFaceBelow = value; }
        }
        public virtual double RootOpeningAbove {

            get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).RootOpeningAbove : 0; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).RootOpeningAbove = value; }
        }
        public virtual double RootOpeningBelow {

            get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).RootOpeningBelow : 0; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).RootOpeningBelow = value; }
        }
        public virtual IModelObject SecondaryObject {

            get
            {
                if (obj == null) { return null; }
                // The result is a fresh TModelObject on every read, as with MainObject.
                return new TModelObject(((global::Tekla.Structures.Model.BaseWeld)obj).SecondaryObject);
            }
            // A null value throws on the Obj access before anything is assigned.
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).SecondaryObject = (global::Tekla.Structures.Model.ModelObject)value.Obj; }
        }
        public virtual bool ShopWeld {

            get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).ShopWeld : false; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).ShopWeld = value; }
        }
        public virtual double SizeAbove {

            get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).SizeAbove : 0; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).SizeAbove = value; }
        }
        public virtual double SizeBelow {

            get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).SizeBelow : 0; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).SizeBelow = value; }
        }
        /// <summary>
        /// This property is detached from the wrapped weld. Reads always give string.Empty and
        /// writes are discarded, whether or not obj is set.
        /// </summary>
        [Obsolete("Property not supported anymore.")]
        public virtual string Standard
        {
            get { return string.Empty;  }
            set {}
        }
        /// <summary>
        /// This property always reads false and ignores writes, so it never reflects the model;
        /// intermittent welding is exposed only through IntermittentType.
        /// </summary>
        [Obsolete("Use IntermittentType instead.")]
        public virtual bool StitchWeld
        {
            get { return false;  }
            set {}
        }
        /// <summary>
        /// Weld types for each side convert through the numeric name lookup and default to
        /// WELD_TYPE_NONE when unwrapped.
        /// </summary>
        public virtual QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum TypeAbove {

            get { return obj != null ? (QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).TypeAbove)) : QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum.WELD_TYPE_NONE; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).TypeAbove = (global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum), value)); }
        }
        public virtual QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum TypeBelow {

            get { return obj != null ? (QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).TypeBelow)) : QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum.WELD_TYPE_NONE; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).TypeBelow = (global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum), value)); }
        }
        /// <summary>
        /// This property is read-only, with no setter in the wrapper. A value of 0 may mean either
        /// that no weld is wrapped or that the weld itself reports 0.
        /// </summary>
        public virtual int WeldNumber {

            get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).WeldNumber : 0; }
        }
        /// <summary>
        /// The prefix is writable even though the number it accompanies is not.
        /// </summary>
        public virtual string WeldNumberPrefix {

            get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).WeldNumberPrefix : string.Empty; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).WeldNumberPrefix = value; }
        }
        /// <summary>
        /// The increment amounts are ints passed straight through, with 0 as the unwrapped default.
        /// </summary>
        public virtual int IncrementAmountAbove {

            get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).IncrementAmountAbove : 0; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).IncrementAmountAbove = value; }
        }
        public virtual int IncrementAmountBelow {
            get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).IncrementAmountBelow : 0; }
            set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)obj).IncrementAmountBelow = value; }
        }

        /// <summary>
        /// This constructor creates no BaseWeld itself. What obj holds afterwards is decided by the
        /// TModelObject parameterless constructor; if that leaves it null, every property falls
        /// back to its default.
        /// </summary>
        public TBaseWeld(): base()
        {
        }
        /// <summary>
        /// The argument should be a Tekla BaseWeld or a subclass of it. Any other non-null type
        /// makes the cast in each property throw InvalidCastException when accessed.
        /// </summary>
        public TBaseWeld(object obj) : base(obj)
        {
        }

        /// <summary>
        /// This method needs a wrapped weld, because it lacks the null check the properties use and
        /// a null obj throws NullReferenceException. The ArrayList is returned as the wrapped weld
        /// produced it, and its elements are not wrapped by this code.
        /// </summary>
        public virtual ArrayList GetWeldGeometries()
        {
            return ((global::Tekla.Structures.Model.BaseWeld)obj).GetWeldGeometries();
        }
    }
}
