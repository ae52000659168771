/*
 * Wraps a DotNetBar button item as a planning resource entry that carries a resource type and a
 * numeric subtype. Assigning Text or Icon through these overrides raises PropertyChanged, so bound
 * views can refresh.
 */
using System.ComponentModel;
using DevComponents.DotNetBar;
using System.Drawing;

namespace ElnoRa.Data.Alridex.Plan
{
	[DesignTimeVisible(false)]
	public class BaseItem : ButtonItem, INotifyPropertyChanged
	{
		private bool available;
		/// <summary>
		/// Subclass constructors write itemType and itemSubType directly; 0 stays until they do.
		/// </summary>
		protected ValvoNia.Base.Enums.ResourceType itemType = 0;
		protected int itemSubType = 0;
		public ValvoNia.Base.Enums.ResourceType ItemType
		{
			get
			{
				return itemType;
			}
			set
			{
				itemType = value;
			}
		}
		public int ItemSubType
		{
			get
			{
				return itemSubType;
			}
			set
			{
				itemSubType = value;
			}
		}
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
				// The event fires after the base value is stored, so handlers read the new text.
				OnPropertyChanged(global::cx.dmd(19112));
			}
		}
		public override Icon Icon
		{
			get
			{
				return base.Icon;
			}
			set
			{
				base.Icon = value;
				OnPropertyChanged(global::cx.dmd(19119));
			}
		}
		/// <summary>
		/// Subclasses override only this getter to derive availability from their row, and their
		/// getters don't read this field.
		/// </summary>
		public virtual bool Available
		{
			get
			{
				return available;
			}
			set
			{
				available = value;
			}
		}
		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		public BaseItem()
		{
			// Sets the icon left of the text, with both drawn.
			ImagePosition = eImagePosition.Left;
			ButtonStyle = eButtonStyle.ImageAndText;
		}
	}
}
