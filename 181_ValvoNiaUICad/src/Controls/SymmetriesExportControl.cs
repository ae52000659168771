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
				// Only a different instance rebinds and raises PropertyChanged. Assigning the same
				// object again does nothing.
				if(false == ReferenceEquals(_options, value))
				{
					_options = value;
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

				// Building the rows is skipped in the designer, where the export options and
				// camera conversion are not set up.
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
			// Every assignment of Profiles rebuilds the whole list, so old selectors are dropped
			// before new ones are added. The empty horizontal container stays first as a header
			// row.
			itemContainer5.SubItems.Clear();
			var headerPanel = new ItemContainer { LayoutOrientation = eOrientation.Horizontal };
			itemContainer5.SubItems.Add(headerPanel);
			// A null Profiles array builds only the header row.
			foreach (var gridRow in null != _profiles ? _profiles : new SymmetriesControlRow[] { })
			{
				var panel = new ItemContainer { LayoutOrientation = eOrientation.Horizontal };
				itemContainer5.SubItems.Add(panel);

				var symSel = new ProfileSymmetrySelector();
				symSel.AuthorizeNone = gridRow.AuthorizeNone;
				symSel.AuthorizeX = gridRow.AuthorizeSymmetryX;
				symSel.AuthorizeY = gridRow.AuthorizeSymmetryY;
				symSel.AuthorizeXY = gridRow.AuthorizeRotation;

				// Binds each selector's SectionType to the options property for its profile kind,
				// and writes back as soon as the selector changes. Two rows of the same profile
				// type edit the same property. A type with no case below gives an empty member
				// name.
				symSel.DataBindings.Add(new Binding(nameof(symSel.SectionType), bsDstvSymmetriesOptions, GetColumnFromProfileType(gridRow.ProfileType), true, DataSourceUpdateMode.OnPropertyChanged));

				symSel.ProfileCategory = ValvoNia.Cad.Cam.CamConverter.GetProfileCategory(gridRow.ProfileType);
				panel.SubItems.Add(new DevComponents.DotNetBar.ControlContainerItem { Control = symSel });
			}
		}
		string GetColumnFromProfileType(SectionType type)
		{
			switch(type)
			{
				case SectionType.ANGLE: return nameof(SymmetriesExportOptions.Angles);
				case SectionType.CHANNEL: return nameof(SymmetriesExportOptions.Channels);
				case SectionType.JOIST: return nameof(SymmetriesExportOptions.MarkedJoists);
				case SectionType.RSJ: return nameof(SymmetriesExportOptions.Rsj);
				case SectionType.PLATE: return nameof(SymmetriesExportOptions.Plates);
				case SectionType.USER_SECTION: return nameof(SymmetriesExportOptions.UserSections);
				case SectionType.BAR: return nameof(SymmetriesExportOptions.Bars);
				case SectionType.ANGLE_TRANSLATION: return nameof(SymmetriesExportOptions.Pliages);
				case SectionType.TUBE: return nameof(SymmetriesExportOptions.Tubes);
				case SectionType.CIRCLE: return nameof(SymmetriesExportOptions.Circles);
				case SectionType.Z: return nameof(SymmetriesExportOptions.ZSections);
				case SectionType.UPE: return nameof(SymmetriesExportOptions.Upe);
				case SectionType.UME: return nameof(SymmetriesExportOptions.Ume);
				case SectionType.IPE: return nameof(SymmetriesExportOptions.Ipe);
				case SectionType.IME: return nameof(SymmetriesExportOptions.Ime);
				case SectionType.HEA: return nameof(SymmetriesExportOptions.Heas);
			}

			return string.Empty;
		}

		public event PropertyChangedEventHandler PropertyChanged;
		void OnPropertyChanged(string name)
		{
			if (null != PropertyChanged)
				PropertyChanged(this, new PropertyChangedEventArgs(name));
		}

		public class SymmetriesControlRow
		{
			public SectionType ProfileType { get; set; }
			public bool AuthorizeNone { get; set; }
			public bool AuthorizeSymmetryX { get; set; }
			public bool AuthorizeSymmetryY { get; set; }
			public bool AuthorizeRotation { get; set; }

			public SymmetriesControlRow()
			{
				// A row made by the parameterless constructor has no profile type and authorizes
				// nothing until its properties are set.
				ProfileType = SectionType.NONE;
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
