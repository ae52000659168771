//Created using the SDKGen.
using System;

namespace QuavoRio.V2025.Model
{
	/// <summary>
	/// Basic weld properties.
	/// </summary>
	///
	/// <remarks>
	/// The `BaseWeld` class provides the properties but it does not implement
	/// the actual weld. <see cref="Tekla.Structures.Model.Weld"/> is the
	/// actual implementation.
	/// </remarks>
	[Serializable]
	public class TBaseWeld : TModelObject, QuavoRio.Api.Model.IBaseWeld
	{
		/// <summary>
		/// Weld angle above the centerline.
		/// </summary>
		/// 
		/// <remarks>
		/// If the weld angle is defined, the weld size calculation in Tekla
		/// Structures changes, unless `ConnectAssemblies` is set to `True`
		/// when creating the weld. The weld size is then the second dimension
		/// of the isosceles triangle that has angle size of the weld angle
		/// above the center line.
		///
		/// Recommended default value is `0` if weld angle is not known at
		/// the time of weld creation.
		/// </remarks>
		/// 
		/// <value>
		/// Weld angle defined in degrees.
		/// </value>
		public virtual double AngleAbove
		{
			// With no underlying weld, reads return 0 and writes are dropped. The same pattern
			// repeats for every numeric property below.
			get { if (obj == null) return 0d; return ((global::Tekla.Structures.Model.BaseWeld)(obj)).AngleAbove;}
			set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)(obj)).AngleAbove = value;}
		}


		/// <summary>
		/// Weld angle below the centerline.
		/// </summary>
		///
		/// <remarks>
		/// If the weld angle is defined, the weld size calculation in Tekla
		/// Structures changes, unless `ConnectAssemblies` is set to `True`
		/// when creating the weld. The weld size is then the second dimension
		/// of the isosceles triangle that has angle size of the weld angle
		/// above the center line.
		///
		/// Recommended default value is `0` if weld angle is not known at
		/// the time of weld creation.
		/// </remarks>
		/// 
		/// <value>
		/// Weld angle defined in degrees.
		/// </value>
		public virtual double AngleBelow
		{
			get { if (obj == null) return 0d; return ((global::Tekla.Structures.Model.BaseWeld)(obj)).AngleBelow;}
			set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)(obj)).AngleBelow = value;}
		}

		/// <summary>
		/// Defines if weld is created around the weld or not.
		/// </summary>
		/// 
		/// <remarks>
		/// Default value is `False`.
		/// </remarks>
		public virtual bool AroundWeld
		{
			get { if (obj == null) return false; return ((global::Tekla.Structures.Model.BaseWeld)(obj)).AroundWeld;}
			set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)(obj)).AroundWeld = value;}
		}

		/// <summary>
		/// Defines if weld connects the assemblies while creating assembly.
		/// </summary>
		/// 
		/// <remarks>
		/// Default value is `True`.
		/// </remarks>
		public virtual bool ConnectAssemblies
		{
			// With no underlying object this reads false, which is not the default stated for a
			// created weld.
			get { if (obj == null) return false; return ((global::Tekla.Structures.Model.BaseWeld)(obj)).ConnectAssemblies;}
			set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)(obj)).ConnectAssemblies = value;}
		}

		/// <summary>
		/// Weld contour above the centerline.
		/// </summary>
		/// 
		/// <value>
		/// Default value is `WeldContourEnum.WELD_CONTOUR_NONE`.
		/// </value>
		public virtual QuavoRio.Api.Model.TBaseWeld.WeldContourEnum ContourAbove
		{
			// Enum values cross between the wrapper enum and the Tekla enum by member name, not by
			// number, so both enums must declare the same names. If the Tekla value has no named
			// member, Enum.GetName returns null and Enum.Parse throws instead of returning a
			// default.
			get { if (obj == null) return QuavoRio.Api.Model.TBaseWeld.WeldContourEnum.WELD_CONTOUR_NONE; return (QuavoRio.Api.Model.TBaseWeld.WeldContourEnum)Enum.Parse(typeof (QuavoRio.Api.Model.TBaseWeld.WeldContourEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldContourEnum), ((global::Tekla.Structures.Model.BaseWeld)(obj)).ContourAbove));}
			// The write goes the other way, also by name. If the wrapper value is not a named
			// member, or its name is missing from the Tekla enum, Enum.Parse throws, even though a
			// missing underlying object would quietly ignore the write.
			set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)(obj)).ContourAbove = (global::Tekla.Structures.Model.BaseWeld.WeldContourEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldContourEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldContourEnum), value));}
		}

		/// <summary>
		/// Weld contour below the centerline.
		/// </summary>
		/// 
		/// <value>
		/// Default value is `WeldContourEnum.WELD_CONTOUR_NONE`.
		/// </value>
		public virtual QuavoRio.Api.Model.TBaseWeld.WeldContourEnum ContourBelow
		{
			// Converted by member name, as for ContourAbove. An unnamed underlying value throws.
			get { if (obj == null) return QuavoRio.Api.Model.TBaseWeld.WeldContourEnum.WELD_CONTOUR_NONE; return (QuavoRio.Api.Model.TBaseWeld.WeldContourEnum)Enum.Parse(typeof (QuavoRio.Api.Model.TBaseWeld.WeldContourEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldContourEnum), ((global::Tekla.Structures.Model.BaseWeld)(obj)).ContourBelow));}
			// Converted by member name. A wrapper name missing from the Tekla enum throws.
			set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)(obj)).ContourBelow = (global::Tekla.Structures.Model.BaseWeld.WeldContourEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldContourEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldContourEnum), value));}
		}

		/// <summary>
		/// Effective throat thickness above the centerline.
		/// </summary>
		public virtual double EffectiveThroatAbove
		{
			get { if (obj == null) return 0d; return ((global::Tekla.Structures.Model.BaseWeld)(obj)).EffectiveThroatAbove;}
			set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)(obj)).EffectiveThroatAbove = value;}
		}

		/// <summary>
		/// Effective throat thickness below the centerline.
		/// </summary>
		public virtual double EffectiveThroatBelow
		{
			get { if (obj == null) return 0d; return ((global::Tekla.Structures.Model.BaseWeld)(obj)).EffectiveThroatBelow;}
			set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)(obj)).EffectiveThroatBelow = value;}
		}

		/// <summary>
		/// Electrode classification.
		/// </summary>
		/// 
		/// <remarks>
		/// Default value is `WeldElectrodeClassificationEnum.WELD_ELECTRODE_CLASSIFICATION_NONE`.
		/// </remarks>
		public virtual QuavoRio.Api.Model.TBaseWeld.WeldElectrodeClassificationEnum ElectrodeClassification
		{
			// Converted by member name. Adding a classification on one side only makes reads of
			// that value throw.
			get { if (obj == null) return QuavoRio.Api.Model.TBaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTRODE_CLASSIFICATION_NONE; return (QuavoRio.Api.Model.TBaseWeld.WeldElectrodeClassificationEnum)Enum.Parse(typeof (QuavoRio.Api.Model.TBaseWeld.WeldElectrodeClassificationEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldElectrodeClassificationEnum), ((global::Tekla.Structures.Model.BaseWeld)(obj)).ElectrodeClassification));}
			// Converted by member name, so the wrapper enum and the Tekla enum must stay in step.
			set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)(obj)).ElectrodeClassification = (global::Tekla.Structures.Model.BaseWeld.WeldElectrodeClassificationEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldElectrodeClassificationEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldElectrodeClassificationEnum), value));}
		}

		/// <summary>
		/// Electrode coefficient.
		/// </summary>
		/// 
		/// <remarks>
		/// Default value is `0`. This is a user defined value.
		/// </remarks>
		public virtual double ElectrodeCoefficient
		{
			get { if (obj == null) return 0d; return ((global::Tekla.Structures.Model.BaseWeld)(obj)).ElectrodeCoefficient;}
			set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)(obj)).ElectrodeCoefficient = value;}
		}

		/// <summary>
		/// Electrode strength.
		/// </summary>
		/// 
		/// <remarks>
		/// Default value is `0`. This is a user defined value.
		/// </remarks>
		public virtual double ElectrodeStrength
		{
			get { if (obj == null) return 0d; return ((global::Tekla.Structures.Model.BaseWeld)(obj)).ElectrodeStrength;}
			set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)(obj)).ElectrodeStrength = value;}
		}

		/// <summary>
		/// Weld finishing above the centerline.
		/// </summary>
		///
		/// <value>
		/// Default value is `WeldFinishEnum.WELD_FINISH_NONE`.
		/// </value>
		public virtual QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum FinishAbove
		{
			// Converted by member name, as for the contour properties.
			get { if (obj == null) return QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum.WELD_FINISH_NONE; return (QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum)Enum.Parse(typeof (QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum), ((global::Tekla.Structures.Model.BaseWeld)(obj)).FinishAbove));}
			// Converted by member name. An unknown name throws rather than being ignored.
			set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)(obj)).FinishAbove = (global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum), value));}
		}

		/// <summary>
		/// Weld finishing below the centerline.
		/// </summary>
		///
		/// <value>
		/// Default value is `WeldFinishEnum.WELD_FINISH_NONE`.
		/// </value>
		public virtual QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum FinishBelow
		{
			get { if (obj == null) return QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum.WELD_FINISH_NONE; return (QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum)Enum.Parse(typeof (QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldFinishEnum), ((global::Tekla.Structures.Model.BaseWeld)(obj)).FinishBelow));}
			set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)(obj)).FinishBelow = (global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum), value));}
		}

		/// <summary>
		/// Weld type.
		/// </summary>
		/// 
		/// <value>
		/// Default value is `WeldIntermittentTypeEnum.CONTINUOUS`.
		/// </value>
		public virtual QuavoRio.Api.Model.TBaseWeld.WeldIntermittentTypeEnum IntermittentType
		{
			// With no underlying object this returns CONTINUOUS. Otherwise the value is converted
			// by member name and throws if the name is not found.
			get { if (obj == null) return QuavoRio.Api.Model.TBaseWeld.WeldIntermittentTypeEnum.CONTINUOUS; return (QuavoRio.Api.Model.TBaseWeld.WeldIntermittentTypeEnum)Enum.Parse(typeof (QuavoRio.Api.Model.TBaseWeld.WeldIntermittentTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldIntermittentTypeEnum), ((global::Tekla.Structures.Model.BaseWeld)(obj)).IntermittentType));}
			// Converted by member name. Only names present in both enums can be written.
			set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)(obj)).IntermittentType = (global::Tekla.Structures.Model.BaseWeld.WeldIntermittentTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldIntermittentTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldIntermittentTypeEnum), value));}
		}

		/// <summary>
		/// Weld length above the centerline.
		/// </summary>
		public virtual double LengthAbove
		{
			get { if (obj == null) return 0d; return ((global::Tekla.Structures.Model.BaseWeld)(obj)).LengthAbove;}
			set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)(obj)).LengthAbove = value;}
		}

		/// <summary>
		/// Weld length below the centerline.
		/// </summary>
		public virtual double LengthBelow
		{
			get { if (obj == null) return 0d; return ((global::Tekla.Structures.Model.BaseWeld)(obj)).LengthBelow;}
			set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)(obj)).LengthBelow = value;}
		}

		/// <summary>
		/// Model object that is the main object of the connection.
		/// </summary>
		///
		/// <remarks>
		/// The assembly containing the main object of the connection will start
		/// at the start point of the weld. Only a model object in the main part
		/// assembly is valid.
		/// </remarks>
		public virtual QuavoRio.Api.Model.IModelObject MainObject
		{
			// Each read builds a new wrapper around the connection's current main object, so two
			// reads never return the same wrapper instance.
			get { if (obj == null) return null; return  new QuavoRio.V2025.Model.TModelObject(((global::Tekla.Structures.Model.BaseWeld)(obj)).MainObject);}
			// The value must be non-null, and its Obj must be a Tekla ModelObject. A null value or
			// a different Obj type throws before the null-object guard can help.
			set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)(obj)).MainObject = (global::Tekla.Structures.Model.ModelObject)value.Obj;}
		}

		/// <summary>
		/// NDT Inspection
		/// </summary>
		/// 
		/// <remarks>
		/// Default value is `WeldNDTInspectionEnum.WELD_NDT_INSPECTION_NONE`.
		/// </remarks>
		public virtual QuavoRio.Api.Model.TBaseWeld.WeldNDTInspectionEnum NDTInspection
		{
			// Converted by member name. An undefined inspection value throws.
			get { if (obj == null) return QuavoRio.Api.Model.TBaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_NONE; return (QuavoRio.Api.Model.TBaseWeld.WeldNDTInspectionEnum)Enum.Parse(typeof (QuavoRio.Api.Model.TBaseWeld.WeldNDTInspectionEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldNDTInspectionEnum), ((global::Tekla.Structures.Model.BaseWeld)(obj)).NDTInspection));}
			// Converted by member name, so both enums must keep matching member names.
			set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)(obj)).NDTInspection = (global::Tekla.Structures.Model.BaseWeld.WeldNDTInspectionEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldNDTInspectionEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldNDTInspectionEnum), value));}
		}

		/// <summary>
		/// Pitch above the centerline.
		/// </summary>
		public virtual double PitchAbove
		{
			get { if (obj == null) return 0d; return ((global::Tekla.Structures.Model.BaseWeld)(obj)).PitchAbove;}
			set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)(obj)).PitchAbove = value;}
		}

		/// <summary>
		/// Pitch below the centerline.
		/// </summary>
		public virtual double PitchBelow
		{
			get { if (obj == null) return 0d; return ((global::Tekla.Structures.Model.BaseWeld)(obj)).PitchBelow;}
			set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)(obj)).PitchBelow = value;}
		}

		/// <summary>
		/// Prefix value above the line.
		/// </summary>
		/// 
		/// <remarks>
		/// Default value is an empty string.
		/// </remarks>
		public virtual string PrefixAboveLine
		{
			// With no underlying weld this returns an empty string. Otherwise the Tekla value is
			// returned as it is.
			get { if (obj == null) return string.Empty; return ((global::Tekla.Structures.Model.BaseWeld)(obj)).PrefixAboveLine;}
			set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)(obj)).PrefixAboveLine = value;}
		}

		/// <summary>
		/// Prefix value below the line.
		/// </summary>
		///
		/// <remarks>
		/// Default value is an empty string.
		/// </remarks>
		public virtual string PrefixBelowLine
		{
			get { if (obj == null) return string.Empty; return ((global::Tekla.Structures.Model.BaseWeld)(obj)).PrefixBelowLine;}
			set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)(obj)).PrefixBelowLine = value;}
		}

		/// <summary>
		/// Process Type.
		/// </summary>
		///
		/// <value>
		/// Default value is `WeldProcessTypeEnum.WELD_PROCESS_NONE`.
		/// </value>
		public virtual QuavoRio.Api.Model.TBaseWeld.WeldProcessTypeEnum ProcessType
		{
			// Converted by member name, as for the other weld enums.
			get { if (obj == null) return QuavoRio.Api.Model.TBaseWeld.WeldProcessTypeEnum.WELD_PROCESS_NONE; return (QuavoRio.Api.Model.TBaseWeld.WeldProcessTypeEnum)Enum.Parse(typeof (QuavoRio.Api.Model.TBaseWeld.WeldProcessTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldProcessTypeEnum), ((global::Tekla.Structures.Model.BaseWeld)(obj)).ProcessType));}
			// Converted by member name. An unknown name throws.
			set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)(obj)).ProcessType = (global::Tekla.Structures.Model.BaseWeld.WeldProcessTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldProcessTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldProcessTypeEnum), value));}
		}

		/// <summary>
		/// Reference text.
		/// </summary>
		/// 
		/// <remarks>
		/// Default value is an empty string.
		/// </remarks>
		public virtual string ReferenceText
		{
			get { if (obj == null) return string.Empty; return ((global::Tekla.Structures.Model.BaseWeld)(obj)).ReferenceText;}
			set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)(obj)).ReferenceText = value;}
		}

		/// <summary>
		/// Root face above the centerline.
		/// </summary>
		public virtual double RootFaceAbove
		{
			get { if (obj == null) return 0d; return ((global::Tekla.Structures.Model.BaseWeld)(obj)).RootFaceAbove;}
			set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)(obj)).RootFaceAbove = value;}
		}

		/// <summary>
		/// Root face below the centerline.
		/// </summary>
		public virtual double RootFaceBelow
		{
			get { if (obj == null) return 0d; return ((global::Tekla.Structures.Model.BaseWeld)(obj)).RootFaceBelow;}
			set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)(obj)).RootFaceBelow = value;}
		}

		/// <summary>
		/// Root opening above the centerline.
		/// </summary>
		public virtual double RootOpeningAbove
		{
			get { if (obj == null) return 0d; return ((global::Tekla.Structures.Model.BaseWeld)(obj)).RootOpeningAbove;}
			set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)(obj)).RootOpeningAbove = value;}
		}

		/// <summary>
		/// Root opening below the centerline.
		/// </summary>
		public virtual double RootOpeningBelow
		{
			get { if (obj == null) return 0d; return ((global::Tekla.Structures.Model.BaseWeld)(obj)).RootOpeningBelow;}
			set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)(obj)).RootOpeningBelow = value;}
		}

		/// <summary>
		/// Model object that is the secondary object of the connection.
		/// </summary>
		///
		/// <remarks>
		/// The assembly containing the secondary object of the connection will
		/// end at the end point of the weld. Only a model object in the secondary
		/// part assembly is valid.
		/// </remarks>
		public virtual QuavoRio.Api.Model.IModelObject SecondaryObject
		{
			// Each read builds a new wrapper around the current secondary object.
			get { if (obj == null) return null; return  new QuavoRio.V2025.Model.TModelObject(((global::Tekla.Structures.Model.BaseWeld)(obj)).SecondaryObject);}
			// The value must be non-null, and its Obj must be a Tekla ModelObject, otherwise the
			// cast throws.
			set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)(obj)).SecondaryObject = (global::Tekla.Structures.Model.ModelObject)value.Obj;}
		}

		/// <summary>
		/// Defines if weld created will be shop weld or not.
		/// </summary>
		/// 
		/// <remarks>
		/// Default value is `False`.
		/// </remarks>
		public virtual bool ShopWeld
		{
			get { if (obj == null) return false; return ((global::Tekla.Structures.Model.BaseWeld)(obj)).ShopWeld;}
			set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)(obj)).ShopWeld = value;}
		}

		/// <summary>
		/// Weld size above the centerline.
		/// </summary>
		public virtual double SizeAbove
		{
			get { if (obj == null) return 0d; return ((global::Tekla.Structures.Model.BaseWeld)(obj)).SizeAbove;}
			set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)(obj)).SizeAbove = value;}
		}

		/// <summary>
		/// Weld size below the centerline.
		/// </summary>
		public virtual double SizeBelow
		{
			get { if (obj == null) return 0d; return ((global::Tekla.Structures.Model.BaseWeld)(obj)).SizeBelow;}
			set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)(obj)).SizeBelow = value;}
		}

		/// <summary>
		/// Standard used.
		/// </summary>
		///
		/// <remarks>
		/// Default value is an empty string.
		///
		/// This property has been deprecated.
		/// </remarks>
		[Obsolete("Property not supported anymore.")]
		public virtual string Standard
		{
			// This never touches the underlying weld. Reads always return an empty string and
			// writes are discarded.
			get { return string.Empty;}
			set {}
		}

		/// <summary>
		/// Defines the intermittent weld type.
		/// </summary>
		/// 
		/// <value>
		/// Default value is `False`,
		/// intermittent and staggered weld.
		/// </value>
		/// 
		/// <remarks>
		/// Use IntermittentType instead.
		///
		/// This property has been deprecated.
		/// </remarks>
		[Obsolete("Use IntermittentType instead.")]
		public virtual bool StitchWeld
		{
			// This never touches the underlying weld. Reads always return false and writes are
			// discarded, so callers must use IntermittentType.
			get { return false;}
			set {}
		}

		/// <summary>
		/// Type of weld above the centerline.
		/// </summary>
		/// 
		/// <value>
		/// Default value is `WeldTypeEnum.WELD_TYPE_NONE`.
		/// </value>
		public virtual QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum TypeAbove
		{
			// Converted by member name. The underlying weld type must have a name that also exists
			// in the wrapper enum.
			get { if (obj == null) return QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum.WELD_TYPE_NONE; return (QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum)Enum.Parse(typeof (QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum), ((global::Tekla.Structures.Model.BaseWeld)(obj)).TypeAbove));}
			// Converted by member name. Only weld types defined in both enums can be written.
			set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)(obj)).TypeAbove = (global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum), value));}
		}

		/// <summary>
		/// Type of weld below the centerline.
		/// </summary>
		/// 
		/// <value>
		/// Default value is `WeldTypeEnum.WELD_TYPE_NONE`.
		/// </value>
		public virtual QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum TypeBelow
		{
			// Converted by member name, as for TypeAbove.
			get { if (obj == null) return QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum.WELD_TYPE_NONE; return (QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum)Enum.Parse(typeof (QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBaseWeld.WeldTypeEnum), ((global::Tekla.Structures.Model.BaseWeld)(obj)).TypeBelow));}
			// Converted by member name, as for TypeAbove.
			set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)(obj)).TypeBelow = (global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum), value));}
		}

		/// <summary>
		/// For association only, weld number.
		/// </summary>
		/// 
		/// <remarks>
		/// Default value is `0`.
		/// </remarks>
		public virtual int WeldNumber
		{
			// Read-only here, so weld numbers can only be read, not assigned, through this
			// interface.
			get { if (obj == null) return 0; return ((global::Tekla.Structures.Model.BaseWeld)(obj)).WeldNumber;}
		}

		/// <summary>
		/// For association only, prefix for weld numbers.
		/// </summary>
		/// 
		/// <remarks>
		/// Default value is an empty string.
		/// </remarks>
		public virtual string WeldNumberPrefix
		{
			get { if (obj == null) return string.Empty; return ((global::Tekla.Structures.Model.BaseWeld)(obj)).WeldNumberPrefix;}
			set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)(obj)).WeldNumberPrefix = value;}
		}

		/// <summary>
		/// Gets or sets the increment amount above the centerline.
		/// </summary>
		public virtual int IncrementAmountAbove
		{
			get { if (obj == null) return 0; return ((global::Tekla.Structures.Model.BaseWeld)(obj)).IncrementAmountAbove;}
			set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)(obj)).IncrementAmountAbove = value;}
		}

		/// <summary>
		/// Gets or sets the increment amount below the centerline.
		/// </summary>
		public virtual int IncrementAmountBelow
		{
			get { if (obj == null) return 0; return ((global::Tekla.Structures.Model.BaseWeld)(obj)).IncrementAmountBelow;}
			set { if (obj != null) ((global::Tekla.Structures.Model.BaseWeld)(obj)).IncrementAmountBelow = value;}
		}


		/// <summary>
		/// Creates an instance of the Object class.
		/// </summary>
		public TBaseWeld() {}

			/// <summary>
		/// Creates an instance of the Object class.
		/// </summary>
		/// <param name="obj">Reference object.</param>
		public TBaseWeld(object obj) : base(obj) {}

		/// <summary>
		/// Collects the weld properties.
		/// </summary>
		/// 
		/// <remarks>
		/// Use this method after changing the properties of the weld.
		/// </remarks>
		public virtual System.Collections.ArrayList GetWeldGeometries()
		{
			// Unlike the properties, this has no null-object guard, so calling it on a wrapper
			// without an underlying weld throws.
			return ((global::Tekla.Structures.Model.BaseWeld)(obj)).GetWeldGeometries();
		}
	
	}
}
