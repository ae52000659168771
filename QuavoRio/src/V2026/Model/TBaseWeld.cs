using System;
using System.Collections;
using QuavoRio.Api;
using QuavoRio.Api.Model;
using static QuavoRio.Api.Model.TBaseWeld;

namespace QuavoRio.V2026.Model
{
	/// <summary>
	/// TBaseWeld is the base class for model object welds.
	/// </summary>
	[Serializable]
	public partial class TBaseWeld : TModelObject, IBaseWeld
	{
		/// <summary>
		///  TBaseWeld class shall not be created directly.
		///  @warning TBaseWeld class shall not be created directly, use
		///  TPourObjectWeld, TPartWeld, TFittingWeld,
		///  TPlateMeshWeld, TAssemblyMeshWeld and TPointWeld
		///  classes instead.
		/// </summary>
		public TBaseWeld() { }

		/// <summary>
		///  Internal constructor.
		///  @warning The constructor is for internal use only - do not use directly in
		///  plug-ins.
		/// </summary>
		public TBaseWeld(object obj) : base(obj) { }

		/// <summary>
		///  Gets and sets the angle of the above weld section in degrees.
		///  The angle is defined by:
		///  - 90: 'closed bevel' (V-groove) weld with land = 0.
		///  - 180: 'closed bevel' (V-groove) weld with land &lt;&gt; 0. In the Tekla Structures
		///  user interface, this groove angle is shown as &quot;274.08&quot;, but the angle in the API is
		///  '180.0'!
		///  - 110: &apos;open bevel&apos; (V-groove) weld with a root opening &lt;&gt; 0 and a land = 0.
		///  - 200: &apos;open bevel&apos; (V-groove) weld with a root opening &lt;&gt; 0 and a land &lt;&gt; 0. In
		///  the Tekla Structures user interface, this groove angle is shown as &quot;310.08&quot;, but the
		///  angle in the API is '200.0'!
		///  - 300: &apos;J&apos; factory preparation weld with the bevel side unbevelled.
		///  - 400: &apos;J&apos; factory preparation weld with the bevel side bevelled.
		/// </summary>
		public virtual double AngleAbove
		{
			get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).AngleAbove : 0.00; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.BaseWeld)obj).AngleAbove = value; } }
		}

		/// <summary>
		///  Gets and sets the angle of the bottom side bevel in degrees. See TBaseWeld.AngleAbove for values.
		/// </summary>
		public virtual double AngleBelow
		{
			get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).AngleBelow : 0.00; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.BaseWeld)obj).AngleBelow = value; } }
		}

		/// <summary>
		///  Gets and sets the property for around weld.
		/// </summary>
		public virtual bool AroundWeld
		{
			get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).AroundWeld : false; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.BaseWeld)obj).AroundWeld = value; } }
		}

		/// <summary>
		///  True to connect the assemblies.
		/// </summary>
		public virtual bool ConnectAssemblies
		{
			get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).ConnectAssemblies : false; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.BaseWeld)obj).ConnectAssemblies = value; } }
		}

		/// <summary>
		///  Gets and sets the contour of the above weld section. See TBaseWeld.WeldContourEnum for values.
		/// </summary>
		public virtual WeldContourEnum ContourAbove
		{
			get { return obj != null ? (WeldContourEnum)Enum.Parse(typeof(WeldContourEnum), Enum.GetName(typeof(WeldContourEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).ContourAbove)) : WeldContourEnum.WELD_CONTOUR_NONE; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.BaseWeld)obj).ContourAbove = (global::Tekla.Structures.Model.BaseWeld.WeldContourEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldContourEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldContourEnum), value)); } }
		}

		/// <summary>
		///  Gets and sets the contour of the bottom weld section. See TBaseWeld.WeldContourEnum for values.
		/// </summary>
		public virtual WeldContourEnum ContourBelow
		{
			get { return obj != null ? (WeldContourEnum)Enum.Parse(typeof(WeldContourEnum), Enum.GetName(typeof(WeldContourEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).ContourBelow)) : WeldContourEnum.WELD_CONTOUR_NONE; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.BaseWeld)obj).ContourBelow = (global::Tekla.Structures.Model.BaseWeld.WeldContourEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldContourEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldContourEnum), value)); } }
		}

		/// <summary>
		///  Gets and sets the effective throat thickness of the above weld section.
		/// </summary>
		public virtual double EffectiveThroatAbove
		{
			get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).EffectiveThroatAbove : 0.00; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.BaseWeld)obj).EffectiveThroatAbove = value; } }
		}

		/// <summary>
		///  Gets and sets the effective throat thickness of the bottom weld section.
		/// </summary>
		public virtual double EffectiveThroatBelow
		{
			get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).EffectiveThroatBelow : 0.00; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.BaseWeld)obj).EffectiveThroatBelow = value; } }
		}

		/// <summary>
		///  Gets and sets the electrode classification. See TBaseWeld.WeldElectrodeClassificationEnum for values.
		/// </summary>
		public virtual WeldElectrodeClassificationEnum ElectrodeClassification
		{
			get { return obj != null ? (WeldElectrodeClassificationEnum)Enum.Parse(typeof(WeldElectrodeClassificationEnum), Enum.GetName(typeof(WeldElectrodeClassificationEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeClassification)) : WeldElectrodeClassificationEnum.WELD_ELECTRODE_CLASSIFICATION_NONE; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeClassification = (global::Tekla.Structures.Model.BaseWeld.WeldElectrodeClassificationEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldElectrodeClassificationEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldElectrodeClassificationEnum), value)); } }
		}

		/// <summary>
		///  Gets and sets the electrode coefficient.
		/// </summary>
		public virtual double ElectrodeCoefficient
		{
			get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeCoefficient : 0.00; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeCoefficient = value; } }
		}

		/// <summary>
		///  Gets and sets the electrode strength.
		/// </summary>
		public virtual double ElectrodeStrength
		{
			get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeStrength : 0.00; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.BaseWeld)obj).ElectrodeStrength = value; } }
		}

		/// <summary>
		///  Gets and sets the finishing the above weld section. See TBaseWeld.WeldFinishEnum for values.
		/// </summary>
		public virtual WeldFinishEnum FinishAbove
		{
			get { return obj != null ? (WeldFinishEnum)Enum.Parse(typeof(WeldFinishEnum), Enum.GetName(typeof(WeldFinishEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).FinishAbove)) : WeldFinishEnum.WELD_FINISH_NONE; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.BaseWeld)obj).FinishAbove = (global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum), value)); } }
		}

		/// <summary>
		///  Gets and sets the finishing the bottom weld section. See TBaseWeld.WeldFinishEnum for values.
		/// </summary>
		public virtual WeldFinishEnum FinishBelow
		{
			get { return obj != null ? (WeldFinishEnum)Enum.Parse(typeof(WeldFinishEnum), Enum.GetName(typeof(WeldFinishEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).FinishBelow)) : WeldFinishEnum.WELD_FINISH_NONE; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.BaseWeld)obj).FinishBelow = (global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldFinishEnum), value)); } }
		}

		/// <summary>
		///  Gets and sets the weld type. See TBaseWeld.WeldIntermittentTypeEnum for values.
		/// </summary>
		public virtual WeldIntermittentTypeEnum IntermittentType
		{
			get { return obj != null ? (WeldIntermittentTypeEnum)Enum.Parse(typeof(WeldIntermittentTypeEnum), Enum.GetName(typeof(WeldIntermittentTypeEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).IntermittentType)) : WeldIntermittentTypeEnum.CONTINUOUS; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.BaseWeld)obj).IntermittentType = (global::Tekla.Structures.Model.BaseWeld.WeldIntermittentTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldIntermittentTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldIntermittentTypeEnum), value)); } }
		}

		/// <summary>
		///  Gets and sets the length of the above weld section.
		/// </summary>
		public virtual double LengthAbove
		{
			get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).LengthAbove : 0.00; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.BaseWeld)obj).LengthAbove = value; } }
		}

		/// <summary>
		///  Gets and sets the length of the bottom weld section.
		/// </summary>
		public virtual double LengthBelow
		{
			get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).LengthBelow : 0.00; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.BaseWeld)obj).LengthBelow = value; } }
		}

		/// <summary>
		///  Gets and sets the main object. Main object is the detail (plate, profile etc.) on which this weld is connected.
		/// </summary>
		public virtual IModelObject MainObject {
			get { return obj != null ? new TModelObject(((global::Tekla.Structures.Model.BaseWeld)obj).MainObject) : null; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.BaseWeld)obj).MainObject = (global::Tekla.Structures.Model.ModelObject)value.Obj; } }
		}

		/// <summary>
		///  Gets and sets the NDT inspection. See TBaseWeld.WeldNDTInspectionEnum for values.
		/// </summary>
		public virtual WeldNDTInspectionEnum NDTInspection
		{
			get { return obj != null ? (WeldNDTInspectionEnum)Enum.Parse(typeof(WeldNDTInspectionEnum), Enum.GetName(typeof(WeldNDTInspectionEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).NDTInspection)) : WeldNDTInspectionEnum.WELD_NDT_INSPECTION_NONE; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.BaseWeld)obj).NDTInspection = (global::Tekla.Structures.Model.BaseWeld.WeldNDTInspectionEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldNDTInspectionEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldNDTInspectionEnum), value)); } }
		}

		/// <summary>
		///  Gets and sets the pitch of the weld in the above weld section.
		///  Pitch is the distance from the start of one intermittent (stitch) weld element to the start of the next.
		/// </summary>
		public virtual double PitchAbove
		{
			get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).PitchAbove : 0.00; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.BaseWeld)obj).PitchAbove = value; } }
		}

		/// <summary>
		///  Gets and sets the pitch of the weld in the bottom weld section. See TBaseWeld.PitchAbove for more information.
		/// </summary>
		public virtual double PitchBelow
		{
			get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).PitchBelow : 0.00; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.BaseWeld)obj).PitchBelow = value; } }
		}

		/// <summary>
		///  Gets and sets text that is placed before the weld size on the reference line in the above weld section.
		/// </summary>
		public virtual string PrefixAboveLine
		{
			get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).PrefixAboveLine : String.Empty; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.BaseWeld)obj).PrefixAboveLine = value; } }
		}

		/// <summary>
		///  Gets and sets text that is placed before the weld size on the reference line in the bottom weld section.
		/// </summary>
		public virtual string PrefixBelowLine
		{
			get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).PrefixBelowLine : String.Empty; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.BaseWeld)obj).PrefixBelowLine = value; } }
		}

		/// <summary>
		///  Gets and sets the process type. See TBaseWeld.WeldProcessTypeEnum for values.
		/// </summary>
		public virtual WeldProcessTypeEnum ProcessType
		{
			get { return obj != null ? (WeldProcessTypeEnum)Enum.Parse(typeof(WeldProcessTypeEnum), Enum.GetName(typeof(WeldProcessTypeEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).ProcessType)) : WeldProcessTypeEnum.WELD_PROCESS_NONE; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.BaseWeld)obj).ProcessType = (global::Tekla.Structures.Model.BaseWeld.WeldProcessTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldProcessTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldProcessTypeEnum), value)); } }
		}

		/// <summary>
		///  Gets and sets user text in the tail of the reference line, above the weld symbol.
		///  The tail is the extra horizontal part between the line and the arrow.
		///  Below will affect both the upper and lower parts of the tail.
		/// </summary>
		public virtual string ReferenceText
		{
			get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).ReferenceText : String.Empty; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.BaseWeld)obj).ReferenceText = value; } }
		}

		/// <summary>
		///  Gets and sets the root face of the above weld section.
		/// </summary>
		public virtual double RootFaceAbove
		{
			get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).RootFaceAbove : 0.00; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.BaseWeld)obj).RootFaceAbove = value; } }
		}

		/// <summary>
		///  Gets and sets the root face of the bottom weld section.
		/// </summary>
		public virtual double RootFaceBelow
		{
			get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).RootFaceBelow : 0.00; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.BaseWeld)obj).RootFaceBelow = value; } }
		}

		/// <summary>
		///  Gets and sets the root opening of the above weld section.
		/// </summary>
		public virtual double RootOpeningAbove
		{
			get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).RootOpeningAbove : 0.00; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.BaseWeld)obj).RootOpeningAbove = value; } }
		}

		/// <summary>
		///  Gets and sets the root opening of the bottom weld section.
		/// </summary>
		public virtual double RootOpeningBelow
		{
			get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).RootOpeningBelow : 0.00; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.BaseWeld)obj).RootOpeningBelow = value; } }
		}

		/// <summary>
		///  Gets and sets the secondary object. Secondary object is the detail (plate, profile etc.) that is welded on the main object.
		/// </summary>
		public virtual IModelObject SecondaryObject {
			get { return obj != null ? new TModelObject(((global::Tekla.Structures.Model.BaseWeld)obj).SecondaryObject) : null; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.BaseWeld)obj).SecondaryObject = (global::Tekla.Structures.Model.ModelObject)value.Obj; } }
		}

		/// <summary>
		///  Gets and sets the property for shop weld
		/// </summary>
		public virtual bool ShopWeld
		{
			get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).ShopWeld : false; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.BaseWeld)obj).ShopWeld = value; } }
		}

		/// <summary>
		///  Gets and sets the size of the above weld section.
		/// </summary>
		public virtual double SizeAbove
		{
			get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).SizeAbove : 0.00; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.BaseWeld)obj).SizeAbove = value; } }
		}

		/// <summary>
		///  Gets and sets the size of the bottom weld section.
		/// </summary>
		public virtual double SizeBelow
		{
			get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).SizeBelow : 0.00; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.BaseWeld)obj).SizeBelow = value; } }
		}

		/// <summary>
		///  Property not supported anymore.
		/// </summary>
		/// <returns> String.Empty.</returns>
		[Obsolete("Property not supported anymore.")]
		public virtual string Standard
		{
			get { return String.Empty; }
			set { ; }
		}

		/// <summary>
		///  Gets and sets the continuous welding of the weld.
		/// </summary>
		/// <returns> The StitchWeld.</returns>
		[Obsolete("Use IntermittentType instead.")]
		public virtual bool StitchWeld
		{
			get { return false; }
			set { ; }
		}

		/// <summary>
		///  Gets and sets the weld type of the above weld section. See TBaseWeld.WeldTypeEnum for values.
		/// </summary>
		public virtual WeldTypeEnum TypeAbove
		{
			get { return obj != null ? (WeldTypeEnum)Enum.Parse(typeof(WeldTypeEnum), Enum.GetName(typeof(WeldTypeEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).TypeAbove)) : WeldTypeEnum.WELD_TYPE_NONE; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.BaseWeld)obj).TypeAbove = (global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum), value)); } }
		}

		/// <summary>
		///  Gets and sets the weld type of the bottom weld section. See TBaseWeld.WeldTypeEnum for values.
		/// </summary>
		public virtual WeldTypeEnum TypeBelow
		{
			get { return obj != null ? (WeldTypeEnum)Enum.Parse(typeof(WeldTypeEnum), Enum.GetName(typeof(WeldTypeEnum), ((global::Tekla.Structures.Model.BaseWeld)obj).TypeBelow)) : WeldTypeEnum.WELD_TYPE_NONE; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.BaseWeld)obj).TypeBelow = (global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BaseWeld.WeldTypeEnum), value)); } }
		}

		/// <summary>
		///  Gets the weld number of the weld.
		/// </summary>
		public virtual int WeldNumber
		{
			get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).WeldNumber : 0; }
		}

		/// <summary>
		///  Gets and sets the weld number prefix.
		/// </summary>
		public virtual string WeldNumberPrefix
		{
			get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).WeldNumberPrefix : String.Empty; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.BaseWeld)obj).WeldNumberPrefix = value; } }
		}

		/// <summary>
		///  Gets and sets the sub weld number incrementing in the above weld section.
		/// </summary>
		public virtual int IncrementAmountAbove
		{
			get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).IncrementAmountAbove : 0; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.BaseWeld)obj).IncrementAmountAbove = value; } }
		}

		/// <summary>
		///  Gets and sets the sub weld number incrementing in the bottom weld section.
		/// </summary>
		public virtual int IncrementAmountBelow
		{
			get { return obj != null ? ((global::Tekla.Structures.Model.BaseWeld)obj).IncrementAmountBelow : 0; }
			set { if (obj != null) { ((global::Tekla.Structures.Model.BaseWeld)obj).IncrementAmountBelow = value; } }
		}

		/// <summary>
		///  Gets the welds geometries. There is usually only 1 weld geometry, but it can be more complex geometry. Light virtual welds don&apos;t have geometries.
		///  Weld geometry is always a rectangular Beam, which is the marker line of the weld.
		///  Weld endpoints are the same as the weld marker (weld reference line) endpoints.
		/// </summary>
		public virtual ArrayList GetWeldGeometries() { return ((global::Tekla.Structures.Model.BaseWeld)obj).GetWeldGeometries(); }
	}
}
