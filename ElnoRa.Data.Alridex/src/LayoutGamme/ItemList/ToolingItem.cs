/*
 * Shows a Tooling_Row as a DotNetBar button whose Name and Text follow the row's TOL_NAM. The
 * constructor subscribes to the row's PropertyChanged, a TOL_NAM change recopies both values,
 * refreshes the parent and raises Name and Text notifications, and Dispose unsubscribes.
 */
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ElnoRa;
using DevComponents.DotNetBar;
using NormeLin.Base.Tooling;

namespace ElnoRa.Data.Alridex.LayoutGamme.ItemList {
	[DesignTimeVisible(false)]
	public class ToolingItem :ButtonItem, INotifyPropertyChanged {

		public event PropertyChangedEventHandler PropertyChanged;

		public Tooling_Row DataRow { get; private set; }

		public ToolingItem(Tooling_Row dataRow) {
			DataRow = dataRow;
			Name = ((object)dataRow.TOL_NAM).ToString();
			Text = ((object)dataRow.TOL_NAM).ToString();
			// The row keeps a delegate to this item, so it stays referenced until Dispose removes
			// the handler.
			dataRow.PropertyChanged += InternPropertyChanged;
		}

		private void InternPropertyChanged(object? sender, PropertyChangedEventArgs e) {
			if (e.PropertyName == "TOL_NAM") {
				Name = ((object)DataRow.TOL_NAM).ToString();
				Text = ((object)DataRow.TOL_NAM).ToString();
				if (Parent != null)
                {
					Parent.Refresh();
				}
				OnPropertyChanged("Name");
				OnPropertyChanged("Text");
			}
		}

		protected override void Dispose(bool disposing) {
			// DataRow is cleared after unsubscribing, so a second Dispose call skips this block.
			if (DataRow != null)
            {
				DataRow.PropertyChanged -= InternPropertyChanged;
                DataRow = null;
            }
			Name = null;
			Text = null;
			base.Dispose(disposing);
		}

		protected virtual void OnPropertyChanged(string propertyName)
        {
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
