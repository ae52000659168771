/*
 * Groups the export settings into three child option objects for file output, slots and profile.
 * The constructor creates each child, so none starts null. Assigning a new child raises a change
 * notification for that property, but this class does not forward notifications raised inside a
 * child.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Export;

namespace ValvoNia.Cad.Elrarel.Export
{
	public class ElrarelExportOptions : ElrarelOptions
	{
        public ElrarelExportOptions()
        {
            File = new ElrarelFileExportOptions();
            Slots = new ElrarelSlotsOptions();
            Profile = new SymmetriesExportOptions();
        }

		#region Private Fields

		private ElrarelFileExportOptions file;

		private ElrarelSlotsOptions slots;

		private SymmetriesExportOptions profile;

		#endregion Private Fields



		#region Public Properties

		public ElrarelFileExportOptions File
		{
			get { return file; }
			set
			{
				// Compared by reference, so assigning the same instance again raises no
				// notification.
				if (file != value)
				{
					file = value;
					OnPropertyChanged(nameof(File));
				}
			}
		}

		public ElrarelSlotsOptions Slots
		{
			get { return slots; }
			set
			{
				if (slots != value)
				{
					slots = value;
					OnPropertyChanged(nameof(Slots));
				}
			}
		}

		public SymmetriesExportOptions Profile
		{
			get { return profile; }
			set
			{
				if (profile != value)
				{
					profile = value;
					OnPropertyChanged(nameof(Profile));
				}
			}
		}

		#endregion Public Properties
	}
}
