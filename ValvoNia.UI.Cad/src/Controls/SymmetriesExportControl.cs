/*
 * Builds one row per profile kind, each holding a ProfileSymmetrySelector whose Symmetry is
 * two-way bound through bsDstvSymmetriesOptions to a property of a SymmetriesExportOptions object.
 * Setting Profiles rebuilds the rows, and setting Options swaps the binding source's data source.
 * Because the rows bind to the binding source and not to the options object, replacing Options
 * later moves the existing rows onto the new object.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Export;

namespace ValvoNia.UI.Cad.Controls
{
	public partial class SymmetriesExportControl : SpUserControl, INotifyPropertyChanged
	{
		public SymmetriesExportOptions Options
		{
			get => _options;
			set
			{
				// Assigning the same instance again neither resets the binding source nor raises
				// PropertyChanged.
				if(false == ReferenceEquals(_options, value))
				{
					_options = value;
					// With null, the data source falls back to the type, so bound selectors keep
					// their member names but have no object to read or write.
					if (null != value)
						bsDstvSymmetriesOptions.DataSource = value;
					else
						bsDstvSymmetriesOptions.DataSource = typeof(SymmetriesExportOptions);

					OnPropertyChanged(nameof(Options));
				}
			}
		}

		private SymmetriesExportOptions _options;
		
		[Browsable(true)]
		[Category("Contoso")]
		[Description("Liste des profils à afficher et leurs autorisations de symétries")]
		public SymmetriesControlRow[] Profiles
		{
			get => _profiles;
			set
			{
				_profiles = value;

				// In the designer only the array is stored, and no selectors are created.
				if (false == DesignMode)
				{
					InitializeSymmetriesPanel();
				}
			}
		}
		SymmetriesControlRow[] _profiles;

		public SymmetriesExportControl()
		{
			InitializeComponent();
		}
		void InitializeSymmetriesPanel()
		{
			// Clearing first makes each assignment replace the rows instead of appending to them.
			itemContainer5.SubItems.Clear();
			// An empty horizontal container is always added first, so a null or empty Profiles
			// leaves exactly one sub-item in itemContainer5.
			var headerPanel = new ItemContainer { LayoutOrientation = eOrientation.Horizontal };
			itemContainer5.SubItems.Add(headerPanel);
			// A null array is walked as an empty one.
			foreach (var gridRow in null != _profiles ? _profiles : new SymmetriesControlRow[] { })
			{
				var panel = new ItemContainer { LayoutOrientation = eOrientation.Horizontal };
				itemContainer5.SubItems.Add(panel);

				var symSel = new ProfileSymmetrySelector();
				// AuthorizeRotation on the row feeds the selector's AuthorizeXY, while the other
				// three flags map by name.
				symSel.AuthorizeNone = gridRow.AuthorizeNone;
				symSel.AuthorizeX = gridRow.AuthorizeSymmetryX;
				symSel.AuthorizeY = gridRow.AuthorizeSymmetryY;
				symSel.AuthorizeXY = gridRow.AuthorizeRotation;

				// Binds each selector's Symmetry to the options property for its profile kind,
				// and writes back as soon as the selector changes. Two rows of the same profile
				// type edit the same property. A type with no case below gives an empty member
				// name.
				symSel.DataBindings.Add(new Binding(nameof(symSel.Symmetry), bsDstvSymmetriesOptions, GetColumnFromProfileType(gridRow.ProfileType), true, DataSourceUpdateMode.OnPropertyChanged));

				symSel.ProfileCategory = ValvoNia.Cad.Cam.CamConverter.GetProfileCategory(gridRow.ProfileType);
				panel.SubItems.Add(new DevComponents.DotNetBar.ControlContainerItem { Control = symSel });
			}
		}
		string GetColumnFromProfileType(SectionType type)
		{
			// Each profile kind binds to the options property of its own name (another version named the kinds
			// ANGLE, CHANNEL, PLATE ... and the properties Angles, Channels, Plates ...).
			switch(type)
			{
				case SectionType.I: return nameof(SymmetriesExportOptions.IProfileSymmetry);
				case SectionType.U: return nameof(SymmetriesExportOptions.UProfileSymmetry);
				case SectionType.L: return nameof(SymmetriesExportOptions.LProfileSymmetry);
				case SectionType.M: return nameof(SymmetriesExportOptions.MProfileSymmetry);
				case SectionType.RU: return nameof(SymmetriesExportOptions.RUProfileSymmetry);
				case SectionType.RO: return nameof(SymmetriesExportOptions.ROProfileSymmetry);
				case SectionType.Plate: return nameof(SymmetriesExportOptions.PlateProfileSymmetry);
				case SectionType.B: return nameof(SymmetriesExportOptions.BProfileSymmetry);
				case SectionType.T: return nameof(SymmetriesExportOptions.TProfileSymmetry);
				case SectionType.C: return nameof(SymmetriesExportOptions.CProfileSymmetry);
				case SectionType.W: return nameof(SymmetriesExportOptions.WProfileSymmetry);
				case SectionType.BF: return nameof(SymmetriesExportOptions.BFProfileSymmetry);
				case SectionType.Z: return nameof(SymmetriesExportOptions.ZProfileSymmetry);
				case SectionType.E: return nameof(SymmetriesExportOptions.EProfileSymmetry);
				case SectionType.FB: return nameof(SymmetriesExportOptions.FBProfileSymmetry);
				case SectionType.HB: return nameof(SymmetriesExportOptions.HBProfileSymmetry);
			}

			return string.Empty;
		}

		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Raised only by the Options setter; assigning Profiles notifies no one.
		/// </summary>
		void OnPropertyChanged(string name)
		{
			if (null != PropertyChanged)
				PropertyChanged(this, new PropertyChangedEventArgs(name));
		}

		/// <summary>
		/// One row describes a profile kind and which of the four symmetry choices its selector
		/// allows.
		/// </summary>
		public class SymmetriesControlRow
		{
			public SectionType ProfileType { get; set; }
			public bool AuthorizeNone { get; set; }
			public bool AuthorizeSymmetryX { get; set; }
			public bool AuthorizeSymmetryY { get; set; }
			public bool AuthorizeRotation { get; set; }

			/// <summary>
			/// The default row has type Unknown and all four flags false; Unknown has no case in
			/// GetColumnFromProfileType.
			/// </summary>
			public SymmetriesControlRow()
			{
				ProfileType = SectionType.Unknown;
			}
			public SymmetriesControlRow(SectionType section, bool authNone, bool authX, bool authY, bool authRotation)
			{
				ProfileType = section;
				AuthorizeNone = authNone;
				AuthorizeSymmetryX = authX;
				AuthorizeSymmetryY = authY;
				AuthorizeRotation = authRotation;
			}
		}
	}
}
