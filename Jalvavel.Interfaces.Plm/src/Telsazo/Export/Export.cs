using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.WorkstationType;
using ValvoNia.Services.Cad.Modeler;
using ValvoNia.Services.Cad.Plate;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Part;
using Jalvavel.Fnc;
using Jalvavel.Fnc.Entity;
using Jalvavel.Hmi.Gateway.Model;
using VelviLor;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using System.Collections.Generic;
using Manager = VelviLor.Manager;
using Part = ValvoNia.Cad.Cam3D.ProjectStructure.Part;
namespace Jalvavel.Interfaces.Plm.Telsazo.Export
{
	/// <summary>
	///   Represents the TELSAZO export interface.
	/// </summary>
	[LinkObjectInfo(23)]
	public partial class Export : IProjectExport, ILinkExport, ILinkObject, SOLVEVANReadOnly
	{
		/// <summary>
		/// Type name used when solid geometry is handled.
		/// </summary>
		private const string solidType = "solid";

		/// <summary>
		///   Represents the preview style, which defines how objects in a 3D preview are rendered.
		/// </summary>
		private const PreviewStyle previewStyle = (PreviewStyle)1;

		/// <summary>
		///   Specifies the format of the preview stream.
		/// </summary>
		private const PreviewStreamFormat previewStreamFormat = (PreviewStreamFormat)4;

		/// <summary>
		///   Represents the representation mode used by the export.
		/// </summary>
		private const RepresentationMode representationMode = (RepresentationMode)2;

		/// <summary>
		///   Represents the application feature licensing information.
		///   Used to determine license restrictions on available features of the application at runtime.
		/// </summary>
		private FeatureInfo featureInfo;

		/// <summary>
		///   Provides options and parameters for the export.
		/// </summary>
		private ExportOptions options;

		/// <summary>
		/// Whether the options are shown read-only (SetReadOnly).
		/// </summary>
		private bool readOnly;

		/// <summary>
		///   Contains general functions.
		/// </summary>
		private CFnc fnc;

		/// <summary>
		///   Provides access to material entities.
		/// </summary>
		private MatEntity matEntity;

		/// <summary>
		///   Provides access to the Part Table.
		/// </summary>
		private Part_Table partTable;

		/// <summary>
		///   Provides access to the NestBar Table.
		/// </summary>
		private NestBar_Table nestBarTable;

		/// <summary>
		///   Provides access to the NestItem Table, which manages the NestItem entities.
		/// </summary>
		private NestItem_Table nestItemTable;

		/// <summary>
		///   Provides access to the Nesting Table, which manages nesting entities.
		/// </summary>
		private Nesting_Table nestingTable;

		/// <summary>
		///   Provides access to the Neststk table, which manages nest stock entities.
		/// </summary>
		private Neststk_Table neststkTable;

		/// <summary>
		///   Provides access to the profile table.
		/// </summary>
		private Profile_Table profileTable;

		/// <summary>
		///   Provides access and management functionalities for the material table.
		/// </summary>
		private Material_Table materialTable;

		private NormeLin.SP_DataTable dataTable;

		private AutoMarkPartStatList autoMarkPartStats;

		private RensarenStep rensarenStep;

		/// <summary>
		///   Bench work area used in nesting operations.
		/// </summary>
		private BenchWorkArea benchWorkArea;

		/// <summary>
		/// The X position of the plate receiver that a Rensaren message gives; null when the moving
		/// unit places the plate, so "no position" stays apart from a real position of zero.
		/// </summary>
		private double? plateXPosition;

		/// <summary>
		/// Whether the Rensaren message marks running off as safe (the programs' RunOffSkip).
		/// </summary>
		private bool runOffSkip;

		/// <summary>
		/// Whether the Rensaren message enables the point probe (the programs' PointProbeEnable).
		/// </summary>
		private bool pointProbeEnable;

		/// <summary>
		/// The signed distances between the part's contours and the probed plate, by contour, measured
		/// at the tolerance step.
		/// </summary>
		private Dictionary<int, double> toleranceDistances;

		/// <summary>
		/// The distances between the part's contours and the probed plate, by contour, measured when
		/// the part is fitted; one under 3 raises the clearance toast.
		/// </summary>
		private Dictionary<int, double> clearanceDistances;

		/// <summary>
		///   The Human-Machine-Interface (HMI) machine configuration.
		/// </summary>
		private MachineConfiguration machineConfiguration;

		/// <summary>
		/// Parts of the project structure, looked up by a string key; a duplicate key would throw
		/// on Add.
		/// </summary>
		private Dictionary<string, Part> structureParts;

		/// <summary>
		///   Indicates that the export has options.
		/// </summary>
		public bool HasOptions => true;

		/// <summary>
		///   Gets the name of the export.
		/// </summary>
		public string Name
		{
			get
			{
				// The name is fetched at each read rather than stored.
				return ih.ffq(82402);
			}
		}

		/// <summary>
		///   The types that can be created.
		/// </summary>
		public List<WsType> Workstations => null;

		/// <summary>
		///   Indicates that the export creates the CAM machining program.
		/// </summary>
		public bool CreateCAM => true;

		/// <summary>
		///   Indicates whether mixed workstation types are supported.
		/// </summary>
		public bool IsMixedWSType => false;

		/// <summary>
		///   Creates a new Telsazo export object. </summary>
		public Export()
		{
			// Manager.Initialized is checked first so the licence feature list is only read once
			// the licensing manager is set up; otherwise featureInfo stays null.
			if (Manager.Initialized)
			{
				// The export is licence-gated by the TELSAZO export feature, and featureInfo holds
				// that feature's entry for later checks.
				featureInfo = Manager.CompleteFeatureInfoList[Features.TELSAZOExport];
			}
			// Options are always created, even without licensing, so HasOptions can be honoured on
			// a fresh instance.
			options = new ExportOptions();
		}
	}
}
