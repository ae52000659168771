/*
 * Wraps a Tekla Structures BaseWeld held in the inherited obj field and exposes its weld settings
 * through the IBaseWeld interface. Each property casts obj to BaseWeld on every access and passes
 * the read or write straight through. When obj is null, getters return a fixed default (0, false,
 * an empty string, null or a chosen enum member) and setters do nothing. Enum properties are
 * converted between the QuavoRio and Tekla enum types by underlying number, and object properties
 * are wrapped in a new TModelObject on each read. All members are virtual, so subclasses can
 * replace any of this.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Model;

namespace QuavoRio.V2021.Model
{
    /// <summary>
    /// obj must hold a BaseWeld or a subtype of it, because each member uses a direct cast that
    /// throws InvalidCastException for any other type; a null obj is caught by the null checks
    /// before the cast, except in GetWeldGeometries.
    /// </summary>
    [Serializable]
    public class TBaseWeld : TModelObject, IBaseWeld
    {
        /// <summary>
        /// Nothing is cached in this wrapper: each read goes to the Tekla object, so it reflects
        /// that object's current value.
        /// </summary>
        public virtual double AngleAbove
        {
            get
            {
                // With no wrapped weld this returns 0, so the value alone does not tell an absent
                // weld from an angle of 0.
                return obj == null ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).AngleAbove;
            }
            set
            {
                // A write to a wrapper with no weld is dropped without an exception, so a read
                // straight after it returns the default 0, not the value just set.
                if (obj != null)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).AngleAbove = (System.Double)value;
            }
        }

        public virtual double AngleBelow
        {
            get
            {
                return obj == null ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).AngleBelow;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).AngleBelow = (System.Double)value;
            }
        }

        public virtual bool AroundWeld
        {
            get
            {
                // Boolean properties default to false when obj is null, and a write in that state
                // is discarded in the same way as for the numeric properties.
                return obj == null ? false : ((global::Tekla.Structures.Model.BaseWeld)obj).AroundWeld;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).AroundWeld = (System.Boolean)value;
            }
        }

        public virtual bool ConnectAssemblies
        {
            get
            {
                return obj == null ? false : ((global::Tekla.Structures.Model.BaseWeld)obj).ConnectAssemblies;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).ConnectAssemblies = (System.Boolean)value;
            }
        }

        public virtual QuavoRio.Api.Model.TBaseWeld.WeldContourEnum ContourAbove
        {
            get
            {
                // The Tekla value is mapped by number, not by name. Enum.GetName finds the member
                // of the QuavoRio enum whose underlying value equals the Tekla value's, and
                // Enum.Parse turns that name back into the QuavoRio member. For example, a Tekla
                // contour with underlying value 2 yields the QuavoRio member whose value is 2,
                // whatever it is called. A number with no QuavoRio member makes GetName return
                // null, and Enum.Parse then throws ArgumentNullException.
                return obj == null ? QuavoRio.Api.Model.TBaseWeld.WeldContourEnum.WELD_CONTOUR_NONE : (QuavoRio.Api.Model.TBaseWeld.WeldContourEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldContourEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldContourEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).ContourAbove));
            }
            set
            {
                // The reverse mapping also works by number: GetName finds the Tekla member that
                // shares the QuavoRio value's underlying number. The two enums must therefore keep
                // matching numbers for the same meaning. A QuavoRio value with no Tekla
                // counterpart makes Enum.Parse throw before anything is assigned.
                if (obj != null)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).ContourAbove = (global::Tekla.Structures.Model.BaseWeld.WeldContourEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldContourEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldContourEnum), value));
            }
        }

        public virtual QuavoRio.Api.Model.TBaseWeld.WeldContourEnum ContourBelow
        {
            get
            {
                // WELD_CONTOUR_NONE comes back both when obj is null and when the Tekla contour's
                // number equals that member's, so this value alone does not show whether a weld is
                // wrapped.
                return obj == null ? QuavoRio.Api.Model.TBaseWeld.WeldContourEnum.WELD_CONTOUR_NONE : (QuavoRio.Api.Model.TBaseWeld.WeldContourEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldContourEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldContourEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).ContourBelow));
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).ContourBelow = (global::Tekla.Structures.Model.BaseWeld.WeldContourEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldContourEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldContourEnum), value));
            }
        }

        public virtual double EffectiveThroatAbove
        {
            get
            {
                return obj == null ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).EffectiveThroatAbove;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).EffectiveThroatAbove = (System.Double)value;
            }
        }

        public virtual double EffectiveThroatBelow
        {
            get
            {
                return obj == null ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).EffectiveThroatBelow;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).EffectiveThroatBelow = (System.Double)value;
            }
        }

        public virtual QuavoRio.Api.Model.TBaseWeld.WeldElectrodeClassificationEnum ElectrodeClassification
        {
            get
            {
                return obj == null ? QuavoRio.Api.Model.TBaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTRODE_CLASSIFICATION_NONE : (QuavoRio.Api.Model.TBaseWeld.WeldElectrodeClassificationEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldElectrodeClassificationEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldElectrodeClassificationEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeClassification));
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeClassification = (global::Tekla.Structures.Model.BaseWeld.WeldElectrodeClassificationEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldElectrodeClassificationEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldElectrodeClassificationEnum), value));
            }
        }

        public virtual double ElectrodeCoefficient
        {
            get
            {
                return obj == null ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeCoefficient;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeCoefficient = (System.Double)value;
            }
        }

        public virtual double ElectrodeStrength
        {
            get
            {
                return obj == null ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeStrength;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeStrength = (System.Double)value;
            }
        }

        public virtual QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum FinishAbove
        {
            get
            {
                return obj == null ? QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum.WELD_FINISH_NONE : (QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).FinishAbove));
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).FinishAbove = (global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum), value));
            }
        }

        public virtual QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum FinishBelow
        {
            get
            {
                return obj == null ? QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum.WELD_FINISH_NONE : (QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).FinishBelow));
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).FinishBelow = (global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum), value));
            }
        }

        public virtual QuavoRio.Api.Model.TBaseWeld.WeldIntermittentTypeEnum IntermittentType
        {
            get
            {
                // Unlike the other enum properties, the default when obj is null is CONTINUOUS
                // rather than a NONE member, so an absent weld reads as a continuous one.
                return obj == null ? QuavoRio.Api.Model.TBaseWeld.WeldIntermittentTypeEnum.CONTINUOUS : (QuavoRio.Api.Model.TBaseWeld.WeldIntermittentTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldIntermittentTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldIntermittentTypeEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).IntermittentType));
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).IntermittentType = (global::Tekla.Structures.Model.BaseWeld.WeldIntermittentTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldIntermittentTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldIntermittentTypeEnum), value));
            }
        }

        public virtual double LengthAbove
        {
            get
            {
                return obj == null ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).LengthAbove;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).LengthAbove = (System.Double)value;
            }
        }

        public virtual double LengthBelow
        {
            get
            {
                return obj == null ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).LengthBelow;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).LengthBelow = (System.Double)value;
            }
        }

        public virtual IModelObject MainObject
        {
            get
            {
                // A new TModelObject is built on every read, so ReferenceEquals on two reads gives
                // false. The wrapper is created even when the Tekla MainObject is null, so this
                // returns null only when obj itself is null.
                return obj == null ? null : new TModelObject(((global::Tekla.Structures.Model.BaseWeld)obj).MainObject);
            }
            set
            {
                // value must be non-null, since its Obj is read directly (a null value throws
                // NullReferenceException), and value.Obj must be a Tekla ModelObject or the cast
                // throws InvalidCastException.
                if (obj != null)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).MainObject = (global::Tekla.Structures.Model.ModelObject)value.Obj;
            }
        }

        public virtual QuavoRio.Api.Model.TBaseWeld.WeldNDTInspectionEnum NDTInspection
        {
            get
            {
                return obj == null ? QuavoRio.Api.Model.TBaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_NONE : (QuavoRio.Api.Model.TBaseWeld.WeldNDTInspectionEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldNDTInspectionEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldNDTInspectionEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).NDTInspection));
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).NDTInspection = (global::Tekla.Structures.Model.BaseWeld.WeldNDTInspectionEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldNDTInspectionEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldNDTInspectionEnum), value));
            }
        }

        public virtual double PitchAbove
        {
            get
            {
                return obj == null ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).PitchAbove;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).PitchAbove = (System.Double)value;
            }
        }

        public virtual double PitchBelow
        {
            get
            {
                return obj == null ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).PitchBelow;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).PitchBelow = (System.Double)value;
            }
        }

        public virtual string PrefixAboveLine
        {
            get
            {
                // String properties return string.Empty when obj is null; when a weld is wrapped,
                // the Tekla string is returned as it is.
                return obj == null ? string.Empty : ((global::Tekla.Structures.Model.BaseWeld)obj).PrefixAboveLine;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).PrefixAboveLine = (System.String)value;
            }
        }

        public virtual string PrefixBelowLine
        {
            get
            {
                return obj == null ? string.Empty : ((global::Tekla.Structures.Model.BaseWeld)obj).PrefixBelowLine;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).PrefixBelowLine = (System.String)value;
            }
        }

        public virtual QuavoRio.Api.Model.TBaseWeld.WeldProcessTypeEnum ProcessType
        {
            get
            {
                return obj == null ? QuavoRio.Api.Model.TBaseWeld.WeldProcessTypeEnum.WELD_PROCESS_NONE : (QuavoRio.Api.Model.TBaseWeld.WeldProcessTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldProcessTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldProcessTypeEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).ProcessType));
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).ProcessType = (global::Tekla.Structures.Model.BaseWeld.WeldProcessTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldProcessTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldProcessTypeEnum), value));
            }
        }

        public virtual string ReferenceText
        {
            get
            {
                return obj == null ? string.Empty : ((global::Tekla.Structures.Model.BaseWeld)obj).ReferenceText;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).ReferenceText = (System.String)value;
            }
        }

        public virtual double RootFaceAbove
        {
            get
            {
                return obj == null ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).RootFaceAbove;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).RootFaceAbove = (System.Double)value;
            }
        }

        public virtual double RootFaceBelow
        {
            get
            {
                return obj == null ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).RootFaceBelow;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).RootFaceBelow = (System.Double)value;
            }
        }

        public virtual double RootOpeningAbove
        {
            get
            {
                return obj == null ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).RootOpeningAbove;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).RootOpeningAbove = (System.Double)value;
            }
        }

        public virtual double RootOpeningBelow
        {
            get
            {
                return obj == null ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).RootOpeningBelow;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).RootOpeningBelow = (System.Double)value;
            }
        }

        public virtual IModelObject SecondaryObject
        {
            get
            {
                // Built the same way as MainObject: a new wrapper on each read, non-null whenever
                // obj is non-null.
                return obj == null ? null : new TModelObject(((global::Tekla.Structures.Model.BaseWeld)obj).SecondaryObject);
            }
            set
            {
                // Same precondition as MainObject: value must be non-null, and its Obj must be a
                // Tekla ModelObject.
                if (obj != null)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).SecondaryObject = (global::Tekla.Structures.Model.ModelObject)value.Obj;
            }
        }

        public virtual bool ShopWeld
        {
            get
            {
                return obj == null ? false : ((global::Tekla.Structures.Model.BaseWeld)obj).ShopWeld;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).ShopWeld = (System.Boolean)value;
            }
        }

        public virtual double SizeAbove
        {
            get
            {
                return obj == null ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).SizeAbove;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).SizeAbove = (System.Double)value;
            }
        }

        public virtual double SizeBelow
        {
            get
            {
                return obj == null ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).SizeBelow;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).SizeBelow = (System.Double)value;
            }
        }

        /// <summary>
        /// Reads always return string.Empty and writes are discarded; no Tekla property is touched,
        /// even when obj is set.
        /// </summary>
        [Obsolete("Property not supported anymore.")]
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
        /// Always reads false, even for a weld whose IntermittentType is not CONTINUOUS, and
        /// ignores writes; the intermittent setting is reached only through IntermittentType.
        /// </summary>
        [Obsolete("Use IntermittentType instead.")]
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

        public virtual QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum TypeAbove
        {
            get
            {
                return obj == null ? QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum.WELD_TYPE_NONE : (QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).TypeAbove));
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).TypeAbove = (global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum), value));
            }
        }

        public virtual QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum TypeBelow
        {
            get
            {
                return obj == null ? QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum.WELD_TYPE_NONE : (QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).TypeBelow));
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).TypeBelow = (global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum), value));
            }
        }

        /// <summary>
        /// There is no setter, so this number can only be read from the Tekla weld; it is 0 when
        /// obj is null.
        /// </summary>
        public virtual int WeldNumber
        {
            get
            {
                return obj == null ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).WeldNumber;
            }
        }

        public virtual string WeldNumberPrefix
        {
            get
            {
                return obj == null ? string.Empty : ((global::Tekla.Structures.Model.BaseWeld)obj).WeldNumberPrefix;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).WeldNumberPrefix = (System.String)value;
            }
        }

        public virtual int IncrementAmountAbove
        {
            get
            {
                return obj == null ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).IncrementAmountAbove;
            }
            set
            {
                // The cast to System.Int32 changes nothing, since value is already an int; the
                // same holds for the Double, Boolean and String casts in the other setters.
                if (obj != null)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).IncrementAmountAbove = (System.Int32)value;
            }
        }

        public virtual int IncrementAmountBelow
        {
            get
            {
                return obj == null ? 0 : ((global::Tekla.Structures.Model.BaseWeld)obj).IncrementAmountBelow;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.BaseWeld)obj).IncrementAmountBelow = (System.Int32)value;
            }
        }

        /// <summary>
        /// Sets no weld of its own, so the properties act on whatever the base TModelObject
        /// constructor leaves in obj; with a null obj every property reads its default.
        /// </summary>
        public TBaseWeld()
        {
        }

        /// <summary>
        /// Wraps an existing object by passing it to the base constructor; it must be a BaseWeld
        /// for the properties to work.
        /// </summary>
        public TBaseWeld(object obj) : base(obj)
        {
        }

        /// <summary>
        /// Unlike the properties, this has no null check, so with a null obj the call throws
        /// NullReferenceException. The ArrayList from Tekla is returned as it is, and its elements
        /// are not wrapped in QuavoRio types here.
        /// </summary>
        public virtual System.Collections.ArrayList GetWeldGeometries()
        {
            return ((global::Tekla.Structures.Model.BaseWeld)obj).GetWeldGeometries();
        }
    }
}
