/*
 * Wraps a Tekla Structures BaseWeld, held in the inherited obj field, behind the QuavoRio
 * IBaseWeld interface. Each property casts obj to BaseWeld and reads or writes the member of the
 * same name. While obj is null, getters return fixed defaults (0, false, string.Empty, null, or a
 * NONE or CONTINUOUS enum member) and setters do nothing, so an unbound wrapper can be read
 * without exceptions. Enum properties convert between the QuavoRio and Tekla enums through
 * Enum.GetName and Enum.Parse, and related model objects come back as new TModelObject wrappers.
 * Only GetWeldGeometries has no null guard, so it needs obj already bound.
 */
using System;

namespace QuavoRio.V2019i.Model
{
  /// <summary>
  /// Class for managing BaseWelds.
  /// </summary>
  [System.Serializable]
  public class TBaseWeld : TModelObject, QuavoRio.Api.Model.IBaseWeld
  {
    /// <summary>
    /// The pattern used by every value property below: if obj is not a BaseWeld, the cast throws
    /// InvalidCastException, so obj must hold a BaseWeld (or be null) before any member is touched.
    /// </summary>
    public virtual double AngleAbove
    {
      get
      {
        // With no wrapped object the result is 0, which can't be told apart from a real angle of
        // 0; check the binding separately when that matters.
        return (obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).AngleAbove : 0);
      }
      set
      {
        // A null obj makes the assignment a silent no-op, so a value set before binding is lost
        // rather than stored for later.
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.BaseWeld)obj).AngleAbove = value;
        }
      }
    }
    /// <summary>
    /// Independent of AngleAbove; each Above/Below pair maps to two separate Tekla members, and
    /// setting one never changes the other.
    /// </summary>
    public virtual double AngleBelow
    {
      get
      {
        return (obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).AngleBelow : 0);
      }
      set
      {
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.BaseWeld)obj).AngleBelow = value;
        }
      }
    }
    /// <summary>
    /// A false result can mean either an unbound wrapper or a real false value on the Tekla weld.
    /// </summary>
    public virtual bool AroundWeld
    {
      get
      {
        return (obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).AroundWeld : false);
      }
      set
      {
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.BaseWeld)obj).AroundWeld = value;
        }
      }
    }
    /// <summary>
    /// Read and written straight through on the Tekla object, with the same null rules as the other
    /// boolean properties.
    /// </summary>
    public virtual bool ConnectAssemblies
    {
      get
      {
        return (obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).ConnectAssemblies: false);
      }
      set
      {
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.BaseWeld)obj).ConnectAssemblies = value;
        }
      }
    }
    /// <summary>
    /// Shows the enum conversion that every enum property below repeats in both directions.
    /// </summary>
    public virtual Api.Model.TBaseWeld.WeldContourEnum ContourAbove
    {
      get
      {
        // Enum.GetName takes the Tekla value's underlying number and looks it up in the QuavoRio
        // enum, and Enum.Parse turns the returned name back into that enum, so the match is by
        // numeric value. For example, a Tekla member numbered 2 becomes the QuavoRio member
        // numbered 2, whatever either is called. If the QuavoRio enum defines no member with that
        // number, GetName returns null and Enum.Parse throws.
        return obj != null ? (Api.Model.TBaseWeld.WeldContourEnum)Enum.Parse(typeof(Api.Model.TBaseWeld.WeldContourEnum), global::System.Enum.GetName(typeof(Api.Model.TBaseWeld.WeldContourEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).ContourAbove)) : Api.Model.TBaseWeld.WeldContourEnum.WELD_CONTOUR_NONE;
      }
      set
      {
        // The reverse conversion: the QuavoRio value's number is looked up in the Tekla enum. It
        // has the same failure if the Tekla enum defines no member with that number. When obj is
        // null the value is never converted, so nothing throws.
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.BaseWeld)obj).ContourAbove = (global::Tekla.Structures.Model.BaseWeld.WeldContourEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldContourEnum), global::System.Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldContourEnum), value));
        }
      }
    }
    public virtual Api.Model.TBaseWeld.WeldContourEnum ContourBelow
    {
      get
      {
        return obj != null ? (Api.Model.TBaseWeld.WeldContourEnum)Enum.Parse(typeof(Api.Model.TBaseWeld.WeldContourEnum), global::System.Enum.GetName(typeof(Api.Model.TBaseWeld.WeldContourEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).ContourBelow)) : Api.Model.TBaseWeld.WeldContourEnum.WELD_CONTOUR_NONE;
      }
      set
      {
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.BaseWeld)obj).ContourBelow = (global::Tekla.Structures.Model.BaseWeld.WeldContourEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldContourEnum), global::System.Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldContourEnum), value));
        }
      }
    }
    /// <summary>
    /// A plain double pass-through; no range or sign check is made here, so any value reaches the
    /// Tekla object unchanged.
    /// </summary>
    public virtual double EffectiveThroatAbove
    {
      get
      {
        return (obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).EffectiveThroatAbove : 0);
      }
      set
      {
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.BaseWeld)obj).EffectiveThroatAbove = value;
        }
      }
    }
    public virtual double EffectiveThroatBelow
    {
      get
      {
        return (obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).EffectiveThroatBelow : 0);
      }
      set
      {
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.BaseWeld)obj).EffectiveThroatBelow = value;
        }
      }
    }
    /// <summary>
    /// Converted by number like the contour properties. When unbound it defaults to
    /// WELD_ELECTRODE_CLASSIFICATION_NONE.
    /// </summary>
    public virtual Api.Model.TBaseWeld.WeldElectrodeClassificationEnum ElectrodeClassification
    {
      get
      {
        // The outer parentheses only group the conditional; the lookup and parse run only when obj
        // is set.
        return (obj != null ? (Api.Model.TBaseWeld.WeldElectrodeClassificationEnum)Enum.Parse(typeof(Api.Model.TBaseWeld.WeldElectrodeClassificationEnum), global::System.Enum.GetName(typeof(Api.Model.TBaseWeld.WeldElectrodeClassificationEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeClassification)) : Api.Model.TBaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTRODE_CLASSIFICATION_NONE);
      }
      set
      {
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeClassification = (global::Tekla.Structures.Model.BaseWeld.WeldElectrodeClassificationEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldElectrodeClassificationEnum), global::System.Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldElectrodeClassificationEnum), value));
        }
      }
    }
    /// <summary>
    /// Stored and returned exactly as given. Any meaning or limits for the coefficient come from
    /// the Tekla side, not from this wrapper.
    /// </summary>
    public virtual double ElectrodeCoefficient
    {
      get
      {
        return (obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeCoefficient : 0);
      }
      set
      {
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeCoefficient = value;
        }
      }
    }
    public virtual double ElectrodeStrength
    {
      get
      {
        return (obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeStrength : 0);
      }
      set
      {
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeStrength = value;
        }
      }
    }
    /// <summary>
    /// The finish pair follows the same enum round trip. When unbound it defaults to
    /// WELD_FINISH_NONE.
    /// </summary>
    public virtual Api.Model.TBaseWeld.WeldFinishEnum FinishAbove
    {
      get
      {
        return obj != null ? (Api.Model.TBaseWeld.WeldFinishEnum)Enum.Parse(typeof(Api.Model.TBaseWeld.WeldFinishEnum), global::System.Enum.GetName(typeof(Api.Model.TBaseWeld.WeldFinishEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).FinishAbove)) : Api.Model.TBaseWeld.WeldFinishEnum.WELD_FINISH_NONE;
      }
      set
      {
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.BaseWeld)obj).FinishAbove = (global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum), global::System.Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum), value));
        }
      }
    }
    public virtual Api.Model.TBaseWeld.WeldFinishEnum FinishBelow
    {
      get
      {
        return obj != null ? (Api.Model.TBaseWeld.WeldFinishEnum)Enum.Parse(typeof(Api.Model.TBaseWeld.WeldFinishEnum), global::System.Enum.GetName(typeof(Api.Model.TBaseWeld.WeldFinishEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).FinishBelow)) : Api.Model.TBaseWeld.WeldFinishEnum.WELD_FINISH_NONE;
      }
      set
      {
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.BaseWeld)obj).FinishBelow = (global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum), global::System.Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum), value));
        }
      }
    }
    /// <summary>
    /// The default here is CONTINUOUS rather than a NONE member, so an unbound wrapper reports a
    /// continuous weld.
    /// </summary>
    public virtual Api.Model.TBaseWeld.WeldIntermittentTypeEnum IntermittentType
    {
      get
      {
        // The same numeric lookup as ContourAbove. An intermittent type number missing from the
        // QuavoRio enum throws from Enum.Parse.
        return obj != null ? (Api.Model.TBaseWeld.WeldIntermittentTypeEnum)Enum.Parse(typeof(Api.Model.TBaseWeld.WeldIntermittentTypeEnum), global::System.Enum.GetName(typeof(Api.Model.TBaseWeld.WeldIntermittentTypeEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).IntermittentType)) : Api.Model.TBaseWeld.WeldIntermittentTypeEnum.CONTINUOUS;
      }
      set
      {
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.BaseWeld)obj).IntermittentType = (global::Tekla.Structures.Model.BaseWeld.WeldIntermittentTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldIntermittentTypeEnum), global::System.Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldIntermittentTypeEnum), value));
        }
      }
    }
    /// <summary>
    /// Used together with PitchAbove and IntermittentType on the Tekla side; this wrapper passes
    /// the length through without checking it against pitch.
    /// </summary>
    public virtual double LengthAbove
    {
      get
      {
        return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).LengthAbove : 0;
      }
      set
      {
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.BaseWeld)obj).LengthAbove = value;
        }
      }
    }
    public virtual double LengthBelow
    {
      get
      {
        return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).LengthBelow : 0;
      }
      set
      {
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.BaseWeld)obj).LengthBelow = value;
        }
      }
    }
    /// <summary>
    /// Links the weld to another model object through its Tekla reference, not through the QuavoRio
    /// wrapper instance.
    /// </summary>
    public virtual Api.Model.IModelObject MainObject
    {
      get
      {
        // A new TModelObject is built on every read, so two reads give different wrapper instances
        // over the same Tekla object. Compare the wrapped objects, not the wrappers.
        return obj != null ? new TModelObject(((global::Tekla.Structures.Model.BaseWeld)obj).MainObject) : null;
      }
      set
      {
        // Only value.Obj is stored, cast to a Tekla ModelObject. A null value throws when .Obj is
        // read, and a wrapper whose Obj is not a ModelObject throws InvalidCastException.
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.BaseWeld)obj).MainObject = (global::Tekla.Structures.Model.ModelObject)value.Obj;
        }
      }
    }
    /// <summary>
    /// Note this getter uses System.Enum without the global:: prefix. It behaves the same as the
    /// other getters as long as no nearer type named System hides the namespace.
    /// </summary>
    public virtual Api.Model.TBaseWeld.WeldNDTInspectionEnum NDTInspection
    {
      get
      {
        return obj != null ? (Api.Model.TBaseWeld.WeldNDTInspectionEnum)Enum.Parse(typeof(Api.Model.TBaseWeld.WeldNDTInspectionEnum), System.Enum.GetName(typeof(Api.Model.TBaseWeld.WeldNDTInspectionEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).NDTInspection)) : Api.Model.TBaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_NONE;
      }
      set
      {
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.BaseWeld)obj).NDTInspection = (global::Tekla.Structures.Model.BaseWeld.WeldNDTInspectionEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldNDTInspectionEnum), global::System.Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldNDTInspectionEnum), value));
        }
      }
    }
    /// <summary>
    /// Passed through as given, like LengthAbove; the wrapper does not enforce any relation between
    /// pitch and length.
    /// </summary>
    public virtual double PitchAbove
    {
      get
      {
        return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).PitchAbove : 0;
      }
      set
      {
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.BaseWeld)obj).PitchAbove = value;
        }
      }
    }
    public virtual double PitchBelow
    {
      get
      {
        return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).PitchBelow : 0;
      }
      set
      {
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.BaseWeld)obj).PitchBelow = value;
        }
      }
    }
    /// <summary>
    /// Returns string.Empty when unbound, so callers can't tell an empty prefix from a missing weld
    /// by the value alone.
    /// </summary>
    public virtual string PrefixAboveLine
    {
      get
      {
        // Whatever string the Tekla object holds is returned as is; this wrapper never substitutes
        // an empty string for a null one coming from Tekla.
        return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).PrefixAboveLine : string.Empty;
      }
      set
      {
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.BaseWeld)obj).PrefixAboveLine = value;
        }
      }
    }
    public virtual string PrefixBelowLine
    {
      get
      {
        return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).PrefixBelowLine : string.Empty;
      }
      set
      {
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.BaseWeld)obj).PrefixBelowLine = value;
        }
      }
    }
    /// <summary>
    /// Follows the same numeric enum round trip. When unbound it defaults to WELD_PROCESS_NONE.
    /// </summary>
    public virtual Api.Model.TBaseWeld.WeldProcessTypeEnum ProcessType
    {
      get
      {
        return obj != null ? (Api.Model.TBaseWeld.WeldProcessTypeEnum)Enum.Parse(typeof(Api.Model.TBaseWeld.WeldProcessTypeEnum), global::System.Enum.GetName(typeof(Api.Model.TBaseWeld.WeldProcessTypeEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).ProcessType)) : Api.Model.TBaseWeld.WeldProcessTypeEnum.WELD_PROCESS_NONE;
      }
      set
      {
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.BaseWeld)obj).ProcessType = (global::Tekla.Structures.Model.BaseWeld.WeldProcessTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldProcessTypeEnum), global::System.Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldProcessTypeEnum), value));
        }
      }
    }
    /// <summary>
    /// Free text stored on the Tekla weld without trimming or validation.
    /// </summary>
    public virtual string ReferenceText
    {
      get
      {
        return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).ReferenceText : string.Empty;
      }
      set
      {
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.BaseWeld)obj).ReferenceText = value;
        }
      }
    }
    /// <summary>
    /// The root face and root opening pairs below are plain double pass-throughs with the same null
    /// rules as the angle properties.
    /// </summary>
    public virtual double RootFaceAbove
    {
      get
      {
        return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).RootFaceAbove : 0;
      }
      set
      {
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.BaseWeld)obj).RootFaceAbove = value;
        }
      }
    }
    public virtual double RootFaceBelow
    {
      get
      {
        return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).RootFaceBelow : 0;
      }
      set
      {
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.BaseWeld)obj).RootFaceBelow = value;
        }
      }
    }
    public virtual double RootOpeningAbove
    {
      get
      {
        return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).RootOpeningAbove : 0;
      }
      set
      {
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.BaseWeld)obj).RootOpeningAbove = value;
        }
      }
    }
    public virtual double RootOpeningBelow
    {
      get
      {
        return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).RootOpeningBelow : 0;
      }
      set
      {
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.BaseWeld)obj).RootOpeningBelow = value;
        }
      }
    }
    /// <summary>
    /// Mirrors MainObject for the second joined object.
    /// </summary>
    public virtual Api.Model.IModelObject SecondaryObject
    {
      get
      {
        // Wraps whatever the Tekla object returns, and a new wrapper is created on each read.
        return obj != null ? new TModelObject(((global::Tekla.Structures.Model.BaseWeld)obj).SecondaryObject) : null;
      }
      set
      {
        // As with MainObject, a null value throws, and the Tekla side receives the unwrapped
        // ModelObject.
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.BaseWeld)obj).SecondaryObject = (global::Tekla.Structures.Model.ModelObject)value.Obj;
        }
      }
    }
    /// <summary>
    /// A plain flag pass-through; false when unbound.
    /// </summary>
    public virtual bool ShopWeld
    {
      get
      {
        return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).ShopWeld : false;
      }
      set
      {
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.BaseWeld)obj).ShopWeld = value;
        }
      }
    }
    /// <summary>
    /// SizeAbove and SizeBelow are independent doubles with no cross-check between them.
    /// </summary>
    public virtual double SizeAbove
    {
      get
      {
        return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).SizeAbove : 0;
      }
      set
      {
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.BaseWeld)obj).SizeAbove = value;
        }
      }
    }
    public virtual double SizeBelow
    {
      get
      {
        return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).SizeBelow : 0;
      }
      set
      {
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.BaseWeld)obj).SizeBelow = value;
        }
      }
    }
    /// <summary>
    /// Kept for callers of the interface: the getter always returns string.Empty, and the setter
    /// discards its value even when obj is bound.
    /// </summary>
    [Obsolete("Property not supported anymore.")]
    public virtual string Standard
    {
      get
      {
        // Returns string.Empty whether or not a weld is bound; obj is never read.
        return string.Empty;
      }
      set
      {
        // The assigned value is dropped and the Tekla object is not touched.
        ;
      }
    }
    /// <summary>
    /// Always reads false and ignores writes; the weld's intermittent state is read and set through
    /// IntermittentType.
    /// </summary>
    [Obsolete("Use IntermittentType instead.")]
    public virtual bool StitchWeld
    {
      get
      {
        // Fixed result; it does not derive anything from IntermittentType.
        return false;
      }
      set
      {
        ;
      }
    }
    /// <summary>
    /// TypeAbove and TypeBelow share the numeric enum round trip. When unbound they default to
    /// WELD_TYPE_NONE.
    /// </summary>
    public virtual Api.Model.TBaseWeld.WeldTypeEnum TypeAbove
    {
      get
      {
        return obj != null ? (Api.Model.TBaseWeld.WeldTypeEnum)Enum.Parse(typeof(Api.Model.TBaseWeld.WeldTypeEnum), global::System.Enum.GetName(typeof(Api.Model.TBaseWeld.WeldTypeEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).TypeAbove)) : Api.Model.TBaseWeld.WeldTypeEnum.WELD_TYPE_NONE;
      }
      set
      {
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.BaseWeld)obj).TypeAbove = (global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum), global::System.Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum), value));
        }
      }
    }
    public virtual Api.Model.TBaseWeld.WeldTypeEnum TypeBelow
    {
      get
      {
        return obj != null ? (Api.Model.TBaseWeld.WeldTypeEnum)Enum.Parse(typeof(Api.Model.TBaseWeld.WeldTypeEnum), global::System.Enum.GetName(typeof(Api.Model.TBaseWeld.WeldTypeEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).TypeBelow)) : Api.Model.TBaseWeld.WeldTypeEnum.WELD_TYPE_NONE;
      }
      set
      {
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.BaseWeld)obj).TypeBelow = (global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum), global::System.Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum), value));
        }
      }
    }
    /// <summary>
    /// Read-only: the number comes from the Tekla object and there is no setter, so it can't be
    /// assigned through this wrapper.
    /// </summary>
    public virtual int WeldNumber
    {
      get
      {
        return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).WeldNumber : 0;
      }
    }
    /// <summary>
    /// Unlike WeldNumber, the prefix can be written, and it follows the usual null rules.
    /// </summary>
    public virtual string WeldNumberPrefix
    {
      get
      {
        return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).WeldNumberPrefix : string.Empty;
      }
      set
      {
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.BaseWeld)obj).WeldNumberPrefix = value;
        }
      }
    }
    /// <summary>
    /// An int pass-through; the Above and Below increments are set independently.
    /// </summary>
    public virtual int IncrementAmountAbove
    {
      get
      {
        return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).IncrementAmountAbove : 0;
      }
      set
      {
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.BaseWeld)obj).IncrementAmountAbove = value;
        }
      }
    }
    public virtual int IncrementAmountBelow
    {
      get
      {
        return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).IncrementAmountBelow : 0;
      }
      set
      {
        if (obj != null)
        {
          ((global::Tekla.Structures.Model.BaseWeld)obj).IncrementAmountBelow = value;
        }
      }
    }
    /// <summary>
    /// Initializes a new instance of the TBaseWeld
    /// </summary>
    public TBaseWeld()
      : base()
    {
      // Unlike TBeam's parameterless constructor, no Tekla object is created here, so obj is
      // whatever the base constructor leaves. Before binding, properties return defaults and
      // setters do nothing.
      ;
    }
    /// <summary>
    /// Initializes a new instance of the TBaseWeld with referenced object.
    /// </summary>
    /// <param name="obj">The Tekla API object as System.Object.</param>
    public TBaseWeld(object obj)
      : base(obj)
    {
      // The given object is handed to the base constructor as is. Property access casts it to
      // BaseWeld, so a different object type fails on first use rather than here.
      ;
    }
    /// <summary>
    /// Returns the list produced by the Tekla weld itself. Its element types are set by Tekla, so
    /// callers must cast the entries.
    /// </summary>
    public virtual global::System.Collections.ArrayList GetWeldGeometries()
    {
      // There is no null check here, unlike the properties: obj must be bound to a BaseWeld before
      // calling, or the call throws.
      return ((global::Tekla.Structures.Model.BaseWeld)obj).GetWeldGeometries();
    }
  }
}
