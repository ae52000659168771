/*
 * Exposes the weld settings of a wrapped Tekla BaseWeld through the IBaseWeld interface by
 * forwarding each get and set to the object held in the inherited obj field. Each property that
 * reaches the weld checks obj for null first. When it is null, reads return a neutral default (0,
 * false, an empty string, a NONE-style enum member, or null for related objects) and writes are
 * dropped. Enum properties are converted between the API enums and Tekla's own enums on every
 * access. Related model objects come back wrapped in a new TModelObject on each read.
 */
namespace QuavoRio.V2020.Model
{
    using System;
    using System.Collections;

    /// <summary>
    /// The class declares no fields of its own, so the weld's state lives in the wrapped object.
    /// Every member is virtual, so a subclass can replace the forwarding property by property.
    /// </summary>
    [Serializable]
    public class TBaseWeld : TModelObject, QuavoRio.Api.Model.IBaseWeld, QuavoRio.Api.Model.IModelObject, QuavoRio.Api.Model.IObject, QuavoRio.Api.ITekla
    {
        /// <summary>
        /// The Tekla AngleAbove value is passed through unchanged in both directions. The cast to
        /// BaseWeld is repeated on every access, so if obj holds some other type the call raises
        /// InvalidCastException instead of returning the default.
        /// </summary>
        public virtual double AngleAbove
        {
            get
            {
                // A null obj means no weld is attached. Returning 0 keeps reads from throwing, but
                // an unattached wrapper then reads the same as a weld whose angle really is 0.
                if ((this.obj == null))
                {
                    return 0;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.BaseWeld)this.obj).AngleAbove;
                }
            }
            set
            {
                // A write with no wrapped weld is discarded and not kept for later, so a value set
                // before obj is assigned is lost.
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.BaseWeld)this.obj).AngleAbove = value;
                }
            }
        }

        /// <summary>
        /// This works the same way as AngleAbove but for the below side. The two sides are stored
        /// separately on the weld, and setting one never touches the other.
        /// </summary>
        public virtual double AngleBelow
        {
            get
            {
                if ((this.obj == null))
                {
                    return 0;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.BaseWeld)this.obj).AngleBelow;
                }
            }
            set
            {
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.BaseWeld)this.obj).AngleBelow = value;
                }
            }
        }

        /// <summary>
        /// An unattached wrapper reports false here, so a read cannot tell it apart from a weld
        /// that is not marked as around.
        /// </summary>
        public virtual bool AroundWeld
        {
            get
            {
                if ((this.obj == null))
                {
                    return false;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.BaseWeld)this.obj).AroundWeld;
                }
            }
            set
            {
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.BaseWeld)this.obj).AroundWeld = value;
                }
            }
        }

        /// <summary>
        /// Both directions pass the flag straight through. With no weld attached, reads give false
        /// and writes are ignored.
        /// </summary>
        public virtual bool ConnectAssemblies
        {
            get
            {
                if ((this.obj == null))
                {
                    return false;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.BaseWeld)this.obj).ConnectAssemblies;
                }
            }
            set
            {
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.BaseWeld)this.obj).ConnectAssemblies = value;
                }
            }
        }

        /// <summary>
        /// The API enum and the Tekla enum are distinct types. Each direction converts the value by
        /// calling Enum.GetName with the target enum's type, then Enum.Parse with that name.
        /// </summary>
        public virtual QuavoRio.Api.Model.TBaseWeld.WeldContourEnum ContourAbove
        {
            get
            {
                if ((this.obj == null))
                {
                    return QuavoRio.Api.Model.TBaseWeld.WeldContourEnum.WELD_CONTOUR_NONE;
                }
                else
                {
                    // Enum.GetName receives the target enum type but a value of the source enum,
                    // so the lookup goes through the value's underlying number. For example, a
                    // Tekla contour numbered 2 becomes the API member numbered 2, whatever either
                    // is named. If the API enum defines no member with that number, GetName
                    // returns null and Enum.Parse throws, so the two enums must keep matching
                    // numbers.
                    return ((QuavoRio.Api.Model.TBaseWeld.WeldContourEnum)(Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldContourEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldContourEnum), ((global::Tekla.Structures.Model.BaseWeld)this.obj).ContourAbove))));
                }
            }
            set
            {
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.BaseWeld)this.obj).ContourAbove = ((global::Tekla.Structures.Model.BaseWeld.WeldContourEnum)(Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldContourEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldContourEnum), value))));
                }
            }
        }

        /// <summary>
        /// This uses the same number-based conversion as ContourAbove, applied to the below side.
        /// WELD_CONTOUR_NONE is returned when no weld is attached.
        /// </summary>
        public virtual QuavoRio.Api.Model.TBaseWeld.WeldContourEnum ContourBelow
        {
            get
            {
                if ((this.obj == null))
                {
                    return QuavoRio.Api.Model.TBaseWeld.WeldContourEnum.WELD_CONTOUR_NONE;
                }
                else
                {
                    return ((QuavoRio.Api.Model.TBaseWeld.WeldContourEnum)(Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldContourEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldContourEnum), ((global::Tekla.Structures.Model.BaseWeld)this.obj).ContourBelow))));
                }
            }
            set
            {
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.BaseWeld)this.obj).ContourBelow = ((global::Tekla.Structures.Model.BaseWeld.WeldContourEnum)(Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldContourEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldContourEnum), value))));
                }
            }
        }

        /// <summary>
        /// The value is passed through as a plain double, with no rounding or range check in this
        /// wrapper. Whatever limits exist are left to the Tekla weld.
        /// </summary>
        public virtual double EffectiveThroatAbove
        {
            get
            {
                if ((this.obj == null))
                {
                    return 0;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.BaseWeld)this.obj).EffectiveThroatAbove;
                }
            }
            set
            {
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.BaseWeld)this.obj).EffectiveThroatAbove = value;
                }
            }
        }

        /// <summary>
        /// This mirrors EffectiveThroatAbove for the below side, with the same 0 default and the
        /// same silent drop of writes while unattached.
        /// </summary>
        public virtual double EffectiveThroatBelow
        {
            get
            {
                if ((this.obj == null))
                {
                    return 0;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.BaseWeld)this.obj).EffectiveThroatBelow;
                }
            }
            set
            {
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.BaseWeld)this.obj).EffectiveThroatBelow = value;
                }
            }
        }

        /// <summary>
        /// The value is converted by underlying number in both directions, like the contour
        /// properties. The unattached default is WELD_ELECTRODE_CLASSIFICATION_NONE.
        /// </summary>
        public virtual QuavoRio.Api.Model.TBaseWeld.WeldElectrodeClassificationEnum ElectrodeClassification
        {
            get
            {
                if ((this.obj == null))
                {
                    return QuavoRio.Api.Model.TBaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTRODE_CLASSIFICATION_NONE;
                }
                else
                {
                    return ((QuavoRio.Api.Model.TBaseWeld.WeldElectrodeClassificationEnum)(Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldElectrodeClassificationEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldElectrodeClassificationEnum), ((global::Tekla.Structures.Model.BaseWeld)this.obj).ElectrodeClassification))));
                }
            }
            set
            {
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.BaseWeld)this.obj).ElectrodeClassification = ((global::Tekla.Structures.Model.BaseWeld.WeldElectrodeClassificationEnum)(Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldElectrodeClassificationEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldElectrodeClassificationEnum), value))));
                }
            }
        }

        /// <summary>
        /// The numeric electrode settings are forwarded unchanged. Reading 0 from an unattached
        /// wrapper is indistinguishable from a weld whose value is 0.
        /// </summary>
        public virtual double ElectrodeCoefficient
        {
            get
            {
                if ((this.obj == null))
                {
                    return 0;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.BaseWeld)this.obj).ElectrodeCoefficient;
                }
            }
            set
            {
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.BaseWeld)this.obj).ElectrodeCoefficient = value;
                }
            }
        }

        /// <summary>
        /// This is a plain pass-through to the weld's ElectrodeStrength, with the same null
        /// handling as ElectrodeCoefficient.
        /// </summary>
        public virtual double ElectrodeStrength
        {
            get
            {
                if ((this.obj == null))
                {
                    return 0;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.BaseWeld)this.obj).ElectrodeStrength;
                }
            }
            set
            {
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.BaseWeld)this.obj).ElectrodeStrength = value;
                }
            }
        }

        /// <summary>
        /// The finish of the above side crosses between the two finish enums by underlying number.
        /// WELD_FINISH_NONE is the unattached default.
        /// </summary>
        public virtual QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum FinishAbove
        {
            get
            {
                if ((this.obj == null))
                {
                    return QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum.WELD_FINISH_NONE;
                }
                else
                {
                    return ((QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum)(Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum), ((global::Tekla.Structures.Model.BaseWeld)this.obj).FinishAbove))));
                }
            }
            set
            {
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.BaseWeld)this.obj).FinishAbove = ((global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum)(Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum), value))));
                }
            }
        }

        /// <summary>
        /// This is the below-side counterpart of FinishAbove. A finish number missing from the
        /// target enum makes either direction throw.
        /// </summary>
        public virtual QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum FinishBelow
        {
            get
            {
                if ((this.obj == null))
                {
                    return QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum.WELD_FINISH_NONE;
                }
                else
                {
                    return ((QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum)(Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum), ((global::Tekla.Structures.Model.BaseWeld)this.obj).FinishBelow))));
                }
            }
            set
            {
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.BaseWeld)this.obj).FinishBelow = ((global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum)(Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum), value))));
                }
            }
        }

        /// <summary>
        /// Unlike the other enum properties, the unattached default here is CONTINUOUS rather than
        /// a NONE-style member. A caller testing for continuous welds therefore also matches
        /// wrappers with no weld attached.
        /// </summary>
        public virtual QuavoRio.Api.Model.TBaseWeld.WeldIntermittentTypeEnum IntermittentType
        {
            get
            {
                if ((this.obj == null))
                {
                    return QuavoRio.Api.Model.TBaseWeld.WeldIntermittentTypeEnum.CONTINUOUS;
                }
                else
                {
                    return ((QuavoRio.Api.Model.TBaseWeld.WeldIntermittentTypeEnum)(Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldIntermittentTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldIntermittentTypeEnum), ((global::Tekla.Structures.Model.BaseWeld)this.obj).IntermittentType))));
                }
            }
            set
            {
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.BaseWeld)this.obj).IntermittentType = ((global::Tekla.Structures.Model.BaseWeld.WeldIntermittentTypeEnum)(Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldIntermittentTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldIntermittentTypeEnum), value))));
                }
            }
        }

        /// <summary>
        /// The length of the above side is forwarded unchanged as a double.
        /// </summary>
        public virtual double LengthAbove
        {
            get
            {
                if ((this.obj == null))
                {
                    return 0;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.BaseWeld)this.obj).LengthAbove;
                }
            }
            set
            {
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.BaseWeld)this.obj).LengthAbove = value;
                }
            }
        }

        /// <summary>
        /// This is the below-side length, stored separately from LengthAbove.
        /// </summary>
        public virtual double LengthBelow
        {
            get
            {
                if ((this.obj == null))
                {
                    return 0;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.BaseWeld)this.obj).LengthBelow;
                }
            }
            set
            {
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.BaseWeld)this.obj).LengthBelow = value;
                }
            }
        }

        /// <summary>
        /// Each read builds a new TModelObject around the weld's main object. Two reads therefore
        /// never return the same reference, and the result's runtime type is TModelObject, not a
        /// more specific wrapper such as TBeam.
        /// </summary>
        public virtual QuavoRio.Api.Model.IModelObject MainObject
        {
            get
            {
                if ((this.obj == null))
                {
                    return null;
                }
                else
                {
                    // The wrapper is created even if the Tekla MainObject is itself null. So once
                    // a weld is attached, this getter never returns null, even when the weld has
                    // no main object.
                    return new TModelObject(((global::Tekla.Structures.Model.BaseWeld)this.obj).MainObject);
                }
            }
            set
            {
                // Only the inner object of the given wrapper is stored, cast to a Tekla
                // ModelObject; the wrapper itself is not kept. The value must be non-null and must
                // wrap a Tekla model object, or the assignment throws.
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.BaseWeld)this.obj).MainObject = ((global::Tekla.Structures.Model.ModelObject)(value.Obj));
                }
            }
        }

        /// <summary>
        /// The NDT inspection setting is converted by underlying number between the two enums.
        /// WELD_NDT_INSPECTION_NONE is returned while unattached.
        /// </summary>
        public virtual QuavoRio.Api.Model.TBaseWeld.WeldNDTInspectionEnum NDTInspection
        {
            get
            {
                if ((this.obj == null))
                {
                    return QuavoRio.Api.Model.TBaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_NONE;
                }
                else
                {
                    return ((QuavoRio.Api.Model.TBaseWeld.WeldNDTInspectionEnum)(Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldNDTInspectionEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldNDTInspectionEnum), ((global::Tekla.Structures.Model.BaseWeld)this.obj).NDTInspection))));
                }
            }
            set
            {
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.BaseWeld)this.obj).NDTInspection = ((global::Tekla.Structures.Model.BaseWeld.WeldNDTInspectionEnum)(Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldNDTInspectionEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldNDTInspectionEnum), value))));
                }
            }
        }

        /// <summary>
        /// The pitch of the above side is forwarded unchanged.
        /// </summary>
        public virtual double PitchAbove
        {
            get
            {
                if ((this.obj == null))
                {
                    return 0;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.BaseWeld)this.obj).PitchAbove;
                }
            }
            set
            {
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.BaseWeld)this.obj).PitchAbove = value;
                }
            }
        }

        /// <summary>
        /// This is the below-side pitch, independent of PitchAbove.
        /// </summary>
        public virtual double PitchBelow
        {
            get
            {
                if ((this.obj == null))
                {
                    return 0;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.BaseWeld)this.obj).PitchBelow;
                }
            }
            set
            {
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.BaseWeld)this.obj).PitchBelow = value;
                }
            }
        }

        /// <summary>
        /// With no weld attached, string properties return string.Empty rather than null. Callers
        /// can use the result without a null check in that case.
        /// </summary>
        public virtual string PrefixAboveLine
        {
            get
            {
                if ((this.obj == null))
                {
                    return string.Empty;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.BaseWeld)this.obj).PrefixAboveLine;
                }
            }
            set
            {
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.BaseWeld)this.obj).PrefixAboveLine = value;
                }
            }
        }

        /// <summary>
        /// The below-line prefix is forwarded as is, including a null assigned by the caller.
        /// </summary>
        public virtual string PrefixBelowLine
        {
            get
            {
                if ((this.obj == null))
                {
                    return string.Empty;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.BaseWeld)this.obj).PrefixBelowLine;
                }
            }
            set
            {
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.BaseWeld)this.obj).PrefixBelowLine = value;
                }
            }
        }

        /// <summary>
        /// The process type is converted by underlying number. WELD_PROCESS_NONE is the unattached
        /// default.
        /// </summary>
        public virtual QuavoRio.Api.Model.TBaseWeld.WeldProcessTypeEnum ProcessType
        {
            get
            {
                if ((this.obj == null))
                {
                    return QuavoRio.Api.Model.TBaseWeld.WeldProcessTypeEnum.WELD_PROCESS_NONE;
                }
                else
                {
                    return ((QuavoRio.Api.Model.TBaseWeld.WeldProcessTypeEnum)(Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldProcessTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldProcessTypeEnum), ((global::Tekla.Structures.Model.BaseWeld)this.obj).ProcessType))));
                }
            }
            set
            {
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.BaseWeld)this.obj).ProcessType = ((global::Tekla.Structures.Model.BaseWeld.WeldProcessTypeEnum)(Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldProcessTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldProcessTypeEnum), value))));
                }
            }
        }

        /// <summary>
        /// The reference text is read from and written to the wrapped weld without trimming or
        /// validation.
        /// </summary>
        public virtual string ReferenceText
        {
            get
            {
                if ((this.obj == null))
                {
                    return string.Empty;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.BaseWeld)this.obj).ReferenceText;
                }
            }
            set
            {
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.BaseWeld)this.obj).ReferenceText = value;
                }
            }
        }

        /// <summary>
        /// The root face of the above side is forwarded unchanged.
        /// </summary>
        public virtual double RootFaceAbove
        {
            get
            {
                if ((this.obj == null))
                {
                    return 0;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.BaseWeld)this.obj).RootFaceAbove;
                }
            }
            set
            {
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.BaseWeld)this.obj).RootFaceAbove = value;
                }
            }
        }

        /// <summary>
        /// This is the below-side root face.
        /// </summary>
        public virtual double RootFaceBelow
        {
            get
            {
                if ((this.obj == null))
                {
                    return 0;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.BaseWeld)this.obj).RootFaceBelow;
                }
            }
            set
            {
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.BaseWeld)this.obj).RootFaceBelow = value;
                }
            }
        }

        /// <summary>
        /// The root opening of the above side is forwarded unchanged.
        /// </summary>
        public virtual double RootOpeningAbove
        {
            get
            {
                if ((this.obj == null))
                {
                    return 0;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.BaseWeld)this.obj).RootOpeningAbove;
                }
            }
            set
            {
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.BaseWeld)this.obj).RootOpeningAbove = value;
                }
            }
        }

        /// <summary>
        /// This is the below-side root opening, with the same 0 default and dropped writes while
        /// unattached.
        /// </summary>
        public virtual double RootOpeningBelow
        {
            get
            {
                if ((this.obj == null))
                {
                    return 0;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.BaseWeld)this.obj).RootOpeningBelow;
                }
            }
            set
            {
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.BaseWeld)this.obj).RootOpeningBelow = value;
                }
            }
        }

        /// <summary>
        /// This behaves like MainObject: each read creates a new TModelObject around the Tekla
        /// secondary object, and a set stores only the given wrapper's inner object.
        /// </summary>
        public virtual QuavoRio.Api.Model.IModelObject SecondaryObject
        {
            get
            {
                if ((this.obj == null))
                {
                    return null;
                }
                else
                {
                    return new TModelObject(((global::Tekla.Structures.Model.BaseWeld)this.obj).SecondaryObject);
                }
            }
            set
            {
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.BaseWeld)this.obj).SecondaryObject = ((global::Tekla.Structures.Model.ModelObject)(value.Obj));
                }
            }
        }

        /// <summary>
        /// An unattached wrapper reports false, so it reads the same as a site weld.
        /// </summary>
        public virtual bool ShopWeld
        {
            get
            {
                if ((this.obj == null))
                {
                    return false;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.BaseWeld)this.obj).ShopWeld;
                }
            }
            set
            {
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.BaseWeld)this.obj).ShopWeld = value;
                }
            }
        }

        /// <summary>
        /// The size of the above side is passed through as a double.
        /// </summary>
        public virtual double SizeAbove
        {
            get
            {
                if ((this.obj == null))
                {
                    return 0;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.BaseWeld)this.obj).SizeAbove;
                }
            }
            set
            {
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.BaseWeld)this.obj).SizeAbove = value;
                }
            }
        }

        /// <summary>
        /// This is the below-side size, stored separately from SizeAbove.
        /// </summary>
        public virtual double SizeBelow
        {
            get
            {
                if ((this.obj == null))
                {
                    return 0;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.BaseWeld)this.obj).SizeBelow;
                }
            }
            set
            {
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.BaseWeld)this.obj).SizeBelow = value;
                }
            }
        }

        /// <summary>
        /// This property never reaches the wrapped weld. Reads return an empty string even when obj
        /// is set, and writes are thrown away.
        /// </summary>
        [System.Obsolete("Property not supported anymore.")]
        public virtual string Standard
        {
            get
            {
                return string.Empty;
            }
            set
            {
            }
        }

        /// <summary>
        /// This always reports false and ignores writes, whether or not a weld is attached.
        /// Intermittent welding is expressed only through IntermittentType.
        /// </summary>
        [System.Obsolete("Use IntermittentType instead.")]
        public virtual bool StitchWeld
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// The weld type of the above side is converted by underlying number. WELD_TYPE_NONE is
        /// returned while unattached.
        /// </summary>
        public virtual QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum TypeAbove
        {
            get
            {
                if ((this.obj == null))
                {
                    return QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum.WELD_TYPE_NONE;
                }
                else
                {
                    return ((QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum)(Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum), ((global::Tekla.Structures.Model.BaseWeld)this.obj).TypeAbove))));
                }
            }
            set
            {
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.BaseWeld)this.obj).TypeAbove = ((global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum)(Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum), value))));
                }
            }
        }

        /// <summary>
        /// This is the below-side weld type, with the same conversion and the same throw for a
        /// number the target enum lacks.
        /// </summary>
        public virtual QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum TypeBelow
        {
            get
            {
                if ((this.obj == null))
                {
                    return QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum.WELD_TYPE_NONE;
                }
                else
                {
                    return ((QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum)(Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum), ((global::Tekla.Structures.Model.BaseWeld)this.obj).TypeBelow))));
                }
            }
            set
            {
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.BaseWeld)this.obj).TypeBelow = ((global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum)(Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum), value))));
                }
            }
        }

        /// <summary>
        /// This property is read-only, so the number can only come from the wrapped weld. It is 0
        /// while no weld is attached.
        /// </summary>
        public virtual int WeldNumber
        {
            get
            {
                if ((this.obj == null))
                {
                    return 0;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.BaseWeld)this.obj).WeldNumber;
                }
            }
        }

        /// <summary>
        /// The prefix string is forwarded both ways, and string.Empty is returned when unattached.
        /// </summary>
        public virtual string WeldNumberPrefix
        {
            get
            {
                if ((this.obj == null))
                {
                    return string.Empty;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.BaseWeld)this.obj).WeldNumberPrefix;
                }
            }
            set
            {
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.BaseWeld)this.obj).WeldNumberPrefix = value;
                }
            }
        }

        /// <summary>
        /// The increment is an int, forwarded unchanged for the above side.
        /// </summary>
        public virtual int IncrementAmountAbove
        {
            get
            {
                if ((this.obj == null))
                {
                    return 0;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.BaseWeld)this.obj).IncrementAmountAbove;
                }
            }
            set
            {
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.BaseWeld)this.obj).IncrementAmountAbove = value;
                }
            }
        }

        /// <summary>
        /// This is the below-side increment, separate from IncrementAmountAbove.
        /// </summary>
        public virtual int IncrementAmountBelow
        {
            get
            {
                if ((this.obj == null))
                {
                    return 0;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.BaseWeld)this.obj).IncrementAmountBelow;
                }
            }
            set
            {
                if ((this.obj != null))
                {
                    ((global::Tekla.Structures.Model.BaseWeld)this.obj).IncrementAmountBelow = value;
                }
            }
        }

        /// <summary>
        /// The constructor's own body assigns no weld. Until obj is set, the properties here return
        /// their defaults and drop writes.
        /// </summary>
        public TBaseWeld()
        {
        }

        /// <summary>
        /// The given object goes to the TModelObject constructor. The properties cast whatever ends
        /// up in obj to BaseWeld, so it should be a Tekla BaseWeld or a subtype of it.
        /// </summary>
        public TBaseWeld(object obj) : 
                base(obj)
        {
        }

        /// <summary>
        /// Unlike the properties, this method has no null check, so it needs a wrapped weld. It
        /// returns the weld's untyped ArrayList as is, without wrapping its elements in API types.
        /// </summary>
        public virtual System.Collections.ArrayList GetWeldGeometries()
        {
            return ((global::Tekla.Structures.Model.BaseWeld)this.obj).GetWeldGeometries();
        }
    }
}
