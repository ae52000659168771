/*
 * Hosts a DBSearchTextBox inside a DotNetBar ControlContainerItem so the search box can sit in a
 * bar. The constructor builds and configures the inner control, hands it to the container, and
 * subscribes to its Load, Enter and KeySelected events. Those events are raised again from the
 * item, with the item as sender. Each public property reads and writes the matching member of the
 * single inner control.
 */
using DevComponents.DotNetBar;

using ElnoRa.Data;

using System;
using System.Data.Common;

namespace ElnoRa.Data
{
	public class DBSearchTextBoxItem : ControlContainerItem
	{
		/// <summary>
		/// Created once in the constructor and never replaced, so every forwarding property below
		/// reads and writes this one instance.
		/// </summary>
		private DBSearchTextBox dbSearchTextBox;

		public event EventHandler Load;

		public event EventHandler Enter;

		public event DBSearchTextBox.KeySelectedEventHandler KeySelected;

		/// <summary>
		/// Getter only, giving callers access to inner members that have no forwarding property
		/// here.
		/// </summary>
		public DBSearchTextBox DBSearchTextBox { get => dbSearchTextBox; }

		public bool AffichageIcone { get => DBSearchTextBox.AffichageIcone; set => DBSearchTextBox.AffichageIcone = value; }

		public bool AutoCreation { get => DBSearchTextBox.AutoCreation; set => DBSearchTextBox.AutoCreation = value; }

		public string Champ { get => DBSearchTextBox.Champ; set => DBSearchTextBox.Champ = value; }

		public string ChampCle { get => DBSearchTextBox.ChampCle; set => DBSearchTextBox.ChampCle = value; }


		public string Table { get => DBSearchTextBox.Table; set => DBSearchTextBox.Table = value; }

		public DbCommand DbSearchTextBox_Command { get => DBSearchTextBox.Command; set => DBSearchTextBox.Command = value; }

		public bool bConfirmeCreation { get => DBSearchTextBox.bConfirmeCreation; set => DBSearchTextBox.bConfirmeCreation = value; }

		public bool ModeRequete { get => DBSearchTextBox.ModeRequete; set => DBSearchTextBox.ModeRequete = value; }

		public bool ReadOnly { get => DBSearchTextBox.ReadOnly; set => DBSearchTextBox.ReadOnly = value; }

		public string Requete { get => DBSearchTextBox.Requete; set => DBSearchTextBox.Requete = value; }

		public string Titre { get => DBSearchTextBox.Titre; set => DBSearchTextBox.Titre = value; }
		public Type UserControlCreationType { get => DBSearchTextBox.UserControlCreationType; set => DBSearchTextBox.UserControlCreationType = value; }
		public object ValeurCleInt { get => DBSearchTextBox.ValeurCleInt; set => DBSearchTextBox.ValeurCleInt = value; }

		public string DbSearchTextBox_Text { get => this.DBSearchTextBox.Text; set => this.DBSearchTextBox.Text = value; }

		public DBSearchTextBoxItem()
		{
			// Must come first, because every setter below goes through the DBSearchTextBox getter,
			// which returns this field.
			this.dbSearchTextBox = new DBSearchTextBox();
			//
			// DbSearchTextBox
			//
			this.DBSearchTextBox.Champ = "";
			this.DBSearchTextBox.ChampCle = "";
			this.DBSearchTextBox.AffichageIcone = false;
			this.DBSearchTextBox.AutoCreation = true;
			this.DBSearchTextBox.bConfirmeCreation = true;
			this.DBSearchTextBox.Command = null;
			this.DBSearchTextBox.ModeRequete = false;
			this.DBSearchTextBox.ReadOnly = false;
			this.DBSearchTextBox.Requete = "";
			this.DBSearchTextBox.SelectionLength = 0;
			this.DBSearchTextBox.SelectionStart = 0;
			this.DBSearchTextBox.Table = "";
			this.DBSearchTextBox.Titre = "";
			this.DBSearchTextBox.UserControlCreationType = null;
			this.DBSearchTextBox.ValeurCleInt = null;
			this.DBSearchTextBox.BackColor = System.Drawing.Color.Transparent;
			this.DBSearchTextBox.Location = new System.Drawing.Point(138, 50);
			this.DBSearchTextBox.Margin = new System.Windows.Forms.Padding(0);
			this.DBSearchTextBox.MaxLength = 32767;
			// With the next line, pins the height at 20 while the width may range from 60 to 1000.
			this.DBSearchTextBox.MaximumSize = new System.Drawing.Size(1000, 20);
			this.DBSearchTextBox.MinimumSize = new System.Drawing.Size(60, 20);
			this.DBSearchTextBox.Name = "dbSearchTextBox";
			this.DBSearchTextBox.Size = new System.Drawing.Size(200, 20);
			this.DBSearchTextBox.TabIndex = 1;
			// These subscriptions let the item re-raise the inner control's events to its own
			// subscribers.
			this.DBSearchTextBox.KeySelected += DBSearchTextBox_KeySelected;
			this.DBSearchTextBox.Enter += DBSearchTextBox_Enter;
			this.DBSearchTextBox.Load += DBSearchTextBox_Load;
			// Assigning Control is what makes the container show and host the text box.
			this.Control = this.DBSearchTextBox;
		}

		private void DBSearchTextBox_Enter(object sender, EventArgs e)
		{
			OnEnter();
		}

		private void DBSearchTextBox_KeySelected(object sender, KeySelectedEventArgs e)
		{
			OnKeySelected(e);
		}

		private void DBSearchTextBox_Load(object sender, EventArgs e)
		{
			OnLoad();
		}

		/// <summary>
		/// Replaces both sender and arguments with the item and an empty EventArgs; with no
		/// subscribers the null check makes it do nothing.
		/// </summary>
		protected void OnLoad()
		{
			if (this.Load != null)
			{
				this.Load(this, new EventArgs());
			}
		}

		protected void OnEnter()
		{
			if (this.Enter != null)
			{
				this.Enter(this, new EventArgs());
			}
		}

		/// <summary>
		/// Unlike Load and Enter, passes the inner control's KeySelectedEventArgs through
		/// unchanged, so handlers see the selected key; only the sender becomes the item.
		/// </summary>
		protected void OnKeySelected(KeySelectedEventArgs e)
		{
			if (this.KeySelected != null)
			{
				this.KeySelected(this, e);
			}
		}
	}
}
