using ValvoNia.Cad.Graphics;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ValvoNia.Cad;

/// <summary>
/// Provides viewport graphical options
/// </summary>
[System.Serializable]
[XmlRootAttribute("ViewportOptions", IsNullable = false)]
[DataContractAttribute(Name = "ViewportOptions", Namespace = "")]
public class GraphicViewportOptions : System.ICloneable
{
	#region Methods
	/// <summary>
	/// Default constructor
	/// </summary>
	public GraphicViewportOptions()
	{
		// Defaults for a new instance. The XML serializer calls this constructor before reading,
		// so any element absent from stored XML keeps the value set here rather than the type
		// default.
		ShowCoordinateSystemSymbol = true;
		ShowToolbar = true;
		ShowViewCube = true;
		ShowLegends = true;
		// Feature "Activate" flags default on and the matching "Show" flags default off, so
		// features are available but their extra drawing starts hidden.
		ActivateInlines = true;
		ActivateHoles = true;
		ActivateBreaks = true;
		// Custom colors start off while ShowColors starts on, so parts are colored by the normal
		// scheme until custom colors are turned on.
		ActivateCustomColors = false;
		ShowChamfers = false;
		ShowPocketings = false;
		ShowFolds = false;
		// Every snap and snap-symbol flag starts off, so no object snap acts until one is turned
		// on.
		ShowSnapCenter = false;
		ActivateSelection = false;
		ActivateDraft = false;
		ShowOriginSymbol = false;
		ShowVertices = false;
		ShowGrids = false;
		ActivateScribings = true;
		ActivateMarkings = true;
		ActivateLeadcuts = true;
		ActivateSnapMid = false;
		ActivateSnapCenter = false;
		ActivateSnapPerpendicular = false;
		// Analysis and Dimensioning start off.
		Analysis = false;
		Dimensioning = false;
		ActivateSnapEnd = false;
		ActivateMacros = true;
		ActivateChamfers = true;
		ActivateFolds = true;
		// Projection, Rendering, Style and SolidsMode are enums, so unset they would take their
		// zero member; they are set explicitly so the defaults hold whatever each enum's order.
		Projection = ProjectionType.Orthographic;
		Rendering = RenderingMode.Shaded;
		Style = GraphicStyle.Default;
		ActivateSnapFree = false;
		ShowSnapEnd = false;
		ShowSnapMid = false;
		ShowRealScribingsSolids = false;
		ShowRealMarkingsSolids = false;
		ShowRealPocketingsSolids = false;
		// Real is the default solids mode while each ShowReal...Solids flag starts off.
		SolidsMode = SolidsMode.Real;
		ShowRealProfileSolids = false;
		ShowRealHolesSolids = false;
		ShowBreaks = false;
		ShowHoles = false;
		ShowScribings = false;
		ShowBoundingBox = false;
		ShowNormals = false;
		ShowLabels = false;
		ActivatePocketings = true;
		ShowOutlines = false;
		ShowInlines = false;
		ShowDeformedSolids = false;
		ShowMachinedSolids = false;
		ActivateOutlines = true;
		// Colors are the only drawing aid besides the coordinate symbol, toolbar, view cube and
		// legends that starts visible.
		ShowColors = true;
		ShowTransparency = false;
		ShowDebugInfo = false;
		ShowMarkings = false;
		ShowLeadcuts = false;
		ShowMacros = false;
	}

	/// <summary>
	/// Shallow copy: every member is a bool or an enum, so the copy shares no state with the
	/// original and changes to one never reach the other.
	/// </summary>
	public object Clone()
	{
		// Any reference-typed member added later would be shared between original and copy, not
		// duplicated.
		return MemberwiseClone();
	}
	#endregion

	#region Properties	

	///<summary>
	///Get/set a flag that shows a reference symbol
	///</summary>
	[XmlElement("ShowCoordinateSystemSymbol")]
	[DataMemberAttribute(Name = "ShowCoordinateSystemSymbol", Order = 1)]
	public bool ShowCoordinateSystemSymbol { get; set; }

	///<summary>
	///Get/set a flag that shows a origin symbol
	///</summary>
	[XmlElement("ShowOriginSymbol")]
	[DataMemberAttribute(Name = "ShowOriginSymbol", Order = 2)]
	public bool ShowOriginSymbol { get; set; }

	///<summary>
	///Get/set a flag that tell to show the nodes of every element
	///</summary>
	[XmlElement("ShowVertices")]
	[DataMemberAttribute(Name = "ShowVertices", Order = 3)]
	public bool ShowVertices { get; set; }

	///<summary>
	///Get/set if grids are visibles
	///</summary>
	[XmlElement("ShowGrids")]
	[DataMemberAttribute(Name = "ShowGrids", Order = 4)]
	public bool ShowGrids { get; set; }

	///<summary>
	///Get/set if bounding box is visibles
	///</summary>
	[XmlElement("ShowBoundingBox")]
	[DataMemberAttribute(Name = "ShowBoundingBox", Order = 5)]
	public bool ShowBoundingBox { get; set; }

	///<summary>
	///Get/set if normals are visibles
	///</summary>
	[XmlElement("ShowNormals")]
	[DataMemberAttribute(Name = "ShowNormals", Order = 6)]
	public bool ShowNormals { get; set; }

	///<summary>
	///Get/set if labels are visibles
	///</summary>
	[XmlElement("ShowLabels")]
	[DataMemberAttribute(Name = "ShowLabels", Order = 7)]
	public bool ShowLabels { get; set; }

	///<summary>
	///Get/set if toolbar is visible
	///</summary>
	[XmlElement("ShowToolbar")]
	[DataMemberAttribute(Name = "ShowToolbar", Order = 8)]
	public bool ShowToolbar { get; set; }

	///<summary>
	///Get/set if view cube is visible
	///</summary>
	[XmlElement("ShowViewCube")]
	[DataMemberAttribute(Name = "ShowViewCube", Order = 9)]
	public bool ShowViewCube { get; set; }

	///<summary>
	///Get/set if legends are visible
	///</summary>
	[XmlElement("ShowLegends")]
	[DataMemberAttribute(Name = "ShowLegends", Order = 10)]
	public bool ShowLegends { get; set; }

	///<summary>
	///Get/set if transparency is visible
	///</summary>
	[XmlElement("ShowTransparency")]
	[DataMemberAttribute(Name = "ShowTransparency", Order = 11)]
	public bool ShowTransparency { get; set; }

	///<summary>
	///Get/set if colors are visible
	///</summary>
	[XmlElement("ShowColors")]
	[DataMemberAttribute(Name = "ShowColors", Order = 12)]
	public bool ShowColors { get; set; }

	///<summary>
	///Get/set if showDebugInfo is visible
	///</summary>
	[XmlElement("ShowDebugInfo")]
	[DataMemberAttribute(Name = "ShowDebugInfo", Order = 13)]
	public bool ShowDebugInfo { get; set; }

	///<summary>
	///Get/set the projection type: orthographic or perspective
	///</summary>
	[XmlElement("Projection")]
	[DataMemberAttribute(Name = "Projection", Order = 14)]
	public ProjectionType Projection { get; set; }

	///<summary>
	///Get/set rendering mode
	///</summary>
	[XmlElement("Rendering")]
	[DataMemberAttribute(Name = "Rendering", Order = 15)]
	public RenderingMode Rendering { get; set; }

	///<summary>
	///Get/set selectable shading modality
	///</summary>
	[XmlElement("Style")]
	[DataMemberAttribute(Name = "Style", Order = 16)]
	public GraphicStyle Style { get; set; }

	///<summary>
	///Get/set solids draw mode
	///</summary>
	[XmlElement("SolidsMode")]
	[DataMemberAttribute(Name = "SolidsMode", Order = 17)]
	public SolidsMode SolidsMode { get; set; }

	///<summary>
	///Get/set draw profile solids
	///</summary>
	[XmlElement("ShowRealProfileSolids")]
	[DataMemberAttribute(Name = "ShowRealProfileSolids", Order = 18)]
	public bool ShowRealProfileSolids { get; set; }

	///<summary>
	///Get/set draw holes solids
	///</summary>
	[XmlElement("ShowRealHolesSolids")]
	[DataMemberAttribute(Name = "ShowRealHolesSolids", Order = 19)]
	public bool ShowRealHolesSolids { get; set; }

	///<summary>
	///Get/set draw scribings solids
	///</summary>
	[XmlElement("ShowRealScribingsSolids")]
	[DataMemberAttribute(Name = "ShowRealScribingsSolids", Order = 20)]
	public bool ShowRealScribingsSolids { get; set; }

	///<summary>
	///Get/set draw markings solids
	///</summary>
	[XmlElement("ShowRealMarkingsSolids")]
	[DataMemberAttribute(Name = "ShowRealMarkingsSolids", Order = 21)]
	public bool ShowRealMarkingsSolids { get; set; }

	///<summary>
	///Get/set draw pocketings solids
	///</summary>
	[XmlElement("ShowRealPocketingsSolids")]
	[DataMemberAttribute(Name = "ShowRealPocketingsSolids", Order = 22)]
	public bool ShowRealPocketingsSolids { get; set; }

	///<summary>
	///Get/show draw mode for deformed solids
	///</summary>
	[XmlElement("ShowDeformedSolids")]
	[DataMemberAttribute(Name = "ShowDeformedSolids", Order = 23)]
	public bool ShowDeformedSolids { get; set; }

	///<summary>
	///Get/set draw mode for machined solids
	///</summary>
	[XmlElement("ShowMachinedSolids")]
	[DataMemberAttribute(Name = "ShowMachinedSolids", Order = 24)]
	public bool ShowMachinedSolids { get; set; }

	///<summary>
	///Get/set the possibility to show outlines
	///</summary>
	[XmlElement("ActivateOutlines")]
	[DataMemberAttribute(Name = "ActivateOutlines", Order = 25)]
	public bool ActivateOutlines { get; set; }

	///<summary>
	///Get/set the possibility to show inlines
	///</summary>
	[XmlElement("ActivateInlines")]
	[DataMemberAttribute(Name = "ActivateInlines", Order = 26)]
	public bool ActivateInlines { get; set; }

	///<summary>
	///Get/set the possibility to show breaks
	///</summary>
	[XmlElement("ActivateBreaks")]
	[DataMemberAttribute(Name = "ActivateBreaks", Order = 27)]
	public bool ActivateBreaks { get; set; }

	///<summary>
	///Get/set the possibility to show holes
	///</summary>
	[XmlElement("ActivateHoles")]
	[DataMemberAttribute(Name = "ActivateHoles", Order = 28)]
	public bool ActivateHoles { get; set; }

	///<summary>
	///Get/set the possibility to show scribings
	///</summary>
	[XmlElement("ActivateScribings")]
	[DataMemberAttribute(Name = "ActivateScribings", Order = 29)]
	public bool ActivateScribings { get; set; }

	///<summary>
	///Get/set the possibility to show markings
	///</summary>
	[XmlElement("ActivateMarkings")]
	[DataMemberAttribute(Name = "ActivateMarkings", Order = 30)]
	public bool ActivateMarkings { get; set; }

	///<summary>
	///Get/set the possibility to show leadcuts
	///</summary>
	[XmlElement("ActivateLeadcuts")]
	[DataMemberAttribute(Name = "ActivateLeadcuts", Order = 31)]
	public bool ActivateLeadcuts { get; set; }

	///<summary>
	///Get/set the possibility to show macros
	///</summary>
	[XmlElement("ActivateMacros")]
	[DataMemberAttribute(Name = "ActivateMacros", Order = 32)]
	public bool ActivateMacros { get; set; }

	///<summary>
	///Get/set the possibility to show chamfers
	///</summary>
	[XmlElement("ActivateChamfers")]
	[DataMemberAttribute(Name = "ActivateChamfers", Order = 33)]
	public bool ActivateChamfers { get; set; }

	///<summary>
	///Get/set the possibility to show folds
	///</summary>
	[XmlElement("ActivateFolds")]
	[DataMemberAttribute(Name = "ActivateFolds", Order = 34)]
	public bool ActivateFolds { get; set; }

	///<summary>
	///Get/set the possibility to show pocketings
	///</summary>
	[XmlElement("ActivatePocketings")]
	[DataMemberAttribute(Name = "ActivatePocketings", Order = 35)]
	public bool ActivatePocketings { get; set; }

	///<summary>
	///Get/set draw outlines solids
	///</summary>
	[XmlElement("ShowOutlines")]
	[DataMemberAttribute(Name = "ShowOutlines", Order = 36)]
	public bool ShowOutlines { get; set; }

	///<summary>
	///Get/set draw inlines solids
	///</summary>
	[XmlElement("ShowInlines")]
	[DataMemberAttribute(Name = "ShowInlines", Order = 37)]
	public bool ShowInlines { get; set; }

	///<summary>
	///Get/set draw breaks solids
	///</summary>
	[XmlElement("ShowBreaks")]
	[DataMemberAttribute(Name = "ShowBreaks", Order = 38)]
	public bool ShowBreaks { get; set; }

	///<summary>
	///Get/set draw holes solids
	///</summary>
	[XmlElement("ShowHoles")]
	[DataMemberAttribute(Name = "ShowHoles", Order = 39)]
	public bool ShowHoles { get; set; }

	///<summary>
	///Get/set draw scribings solids
	///</summary>
	[XmlElement("ShowScribings")]
	[DataMemberAttribute(Name = "ShowScribings", Order = 40)]
	public bool ShowScribings { get; set; }

	///<summary>
	///Get/set draf markings
	///</summary>
	[XmlElement("ShowMarkings")]
	[DataMemberAttribute(Name = "ShowMarkings", Order = 41)]
	public bool ShowMarkings { get; set; }

	///<summary>
	///Get/set draf leadcuts
	///</summary>
	[XmlElement("ShowLeadcuts")]
	[DataMemberAttribute(Name = "ShowLeadcuts", Order = 42)]
	public bool ShowLeadcuts { get; set; }

	///<summary>
	///Get/set draf macros
	///</summary>
	[XmlElement("ShowMacros")]
	[DataMemberAttribute(Name = "ShowMacros", Order = 43)]
	public bool ShowMacros { get; set; }

	///<summary>
	///Get/set draf chamfers
	///</summary>
	[XmlElement("ShowChamfers")]
	[DataMemberAttribute(Name = "ShowChamfers", Order = 44)]
	public bool ShowChamfers { get; set; }

	///<summary>
	///Get/set draf folds
	///</summary>
	[XmlElement("ShowFolds")]
	[DataMemberAttribute(Name = "ShowFolds", Order = 45)]
	public bool ShowFolds { get; set; }

	///<summary>
	///Get/set draf pockets
	///</summary>
	[XmlElement("ShowPocketings")]
	[DataMemberAttribute(Name = "ShowPocketings", Order = 46)]
	public bool ShowPocketings { get; set; }

	///<summary>
	///Get/set the possibility to make an dimensioning
	///</summary>
	[XmlElement("Dimensioning")]
	[DataMemberAttribute(Name = "Dimensioning", Order = 47)]
	public bool Dimensioning { get; set; }

	///<summary>
	///Get/set tye possibility to make an analysis
	///</summary>
	[XmlElement("Analysis")]
	[DataMemberAttribute(Name = "Analysis", Order = 48)]
	public bool Analysis { get; set; }

	///<summary>
	///Get/set the possibility to snap with "end" osnap
	///</summary>
	[XmlElement("ActivateSnapEnd")]
	[DataMemberAttribute(Name = "ActivateSnapEnd", Order = 49)]
	public bool ActivateSnapEnd { get; set; }

	///<summary>
	///Get/set if mid snap is activated 
	///</summary>
	[XmlElement("ActivateSnapMid")]
	[DataMemberAttribute(Name = "ActivateSnapMid", Order = 50)]
	public bool ActivateSnapMid { get; set; }

	///<summary>
	///Get/set if center snap is activated 
	///</summary>
	[XmlElement("ActivateSnapCenter")]
	[DataMemberAttribute(Name = "ActivateSnapCenter", Order = 51)]
	public bool ActivateSnapCenter { get; set; }

	///<summary>
	///Get/set if snap point symbols must be shown
	///</summary>
	[XmlElement("ShowSnapEnd")]
	[DataMemberAttribute(Name = "ShowSnapEnd", Order = 52)]
	public bool ShowSnapEnd { get; set; }

	///<summary>
	///Get/set if snap point symbols must be shown
	///</summary>
	[XmlElement("ShowSnapMid")]
	[DataMemberAttribute(Name = "ShowSnapMid", Order = 53)]
	public bool ShowSnapMid { get; set; }

	///<summary>
	///Get/set if snap point symbols must be shown
	///</summary>
	[XmlElement("ShowSnapCenter")]
	[DataMemberAttribute(Name = "ShowSnapCenter", Order = 54)]
	public bool ShowSnapCenter { get; set; }

	///<summary>
	///Get/set if selection is activated
	///</summary>
	[XmlElement("SelectionActivated")]
	[DataMemberAttribute(Name = "SelectionActivated", Order = 55)]
	public bool ActivateSelection { get; set; }

	///<summary>
	///Get/set if draft mode is active
	///</summary>
	[XmlElement("ActivateDraft")]
	[DataMemberAttribute(Name = "ActivateDraft", Order = 56)]
	public bool ActivateDraft { get; set; }

	///<summary>
	///Get/set if perpendicular snap is activated
	///</summary>
	[XmlElement("ActivateSnapPerpendicular")]
	[DataMemberAttribute(Name = "ActivateSnapPerpendicular", Order = 57)]
	public bool ActivateSnapPerpendicular { get; set; }

	///<summary>
	///Get/set if free snap is activated
	///</summary>
	[XmlElement("ActivateSnapFree")]
	[DataMemberAttribute(Name = "ActivateSnapFree", Order = 58)]
	public bool ActivateSnapFree { get; set; }

	///<summary>
	///Get/set if un custom color is activated
	///</summary>
	[XmlElement("ActivateCustomColors")]
	[DataMemberAttribute(Name = "ActivateCustomColors", Order = 59)]
	public bool ActivateCustomColors { get; set; }

	#endregion
}
