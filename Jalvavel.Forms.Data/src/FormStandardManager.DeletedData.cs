/*
 * Holds small shared types for the forms layer: a validated label/data-name record, a cancel
 * exception hierarchy, two static helpers and the layout of a company-selection dialog.
 * DeletedData checks its arguments once in the constructor and then stays read-only. The
 * translation helper first fills the dictionary, then, in a 32-bit process whose remoting is
 * loaded, pushes the language and that dictionary to the remoting side. SelectCompany builds its
 * list, status bar, OK/Cancel buttons and save-configuration checkbox in its constructor.
 */
using System;
using System.ComponentModel;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Remoting;
using ValvoNia.UI;
using NormeLin.Base.Trad;
using MessageBox = ElnoRa.MessageBox;
using Variables = ValvoNia.Base.Variables;

namespace Jalvavel.Forms.Data
{
	/// <summary>
	/// Manager based on <see cref="FormStandard"/> 
	/// </summary>
	/// <typeparam name="T">Type from <see cref="FormStandard"/></typeparam>
	public partial class FormStandardManager<T> : UserControlManager<T>, SOLVEVAN_SPForms, ManagedForm where T : FormStandard
	{
	}

	/// <summary>
	/// Describes one data entry as a label and data name, with an optional second label/data-name
	/// pair.
	/// </summary>
	public class DeletedData
	{
		public string Label { get; }
		public string DataName { get; }
		public string Label2 { get; }
		public string DataName2 { get; }

		/// <summary>
		/// Only label and the second pair are checked, and the values are stored unchanged.
		/// </summary>
		public DeletedData( string label, string dataName, string label2 = null, string dataName2 = null )
		{
			if ( string.IsNullOrEmpty( label ) || string.IsNullOrWhiteSpace( label ) )
			{
				// A blank label such as "   " fails here as well as null or "".
				throw new ArgumentNullException( nameof( label ) );
			}

			bool isLabel2Empty = string.IsNullOrEmpty( label2 ) || string.IsNullOrWhiteSpace( label2 );
			bool isDataName2Empty = string.IsNullOrEmpty( dataName2 ) || string.IsNullOrWhiteSpace( dataName2 );
			// The second pair must be all or nothing: ("A", "x", "B", "y") and ("A", "x") pass,
			// but ("A", "x", "B", null) throws, because one side is empty and the other is not.
			if ( isLabel2Empty != isDataName2Empty )
			{
				throw new ArgumentException( $"{label2} or {dataName2} is null or empty." );
			}

			Label = label;
			DataName = dataName;
			Label2 = label2;
			DataName2 = dataName2;
		}
	}

	/// <summary>
	/// Being abstract, it is only created through its subclasses, so catching this type handles
	/// both the open and the new cancellation.
	/// </summary>
	public abstract class CancelBaseException : Exception
	{
		public CancelBaseException( string message ) : base( message )
		{
		}
	}

	public class CancelOpenException : CancelBaseException
	{
		/// <summary>
		/// The message defaults to an empty string, so it can be thrown with no argument.
		/// </summary>
		public CancelOpenException( string message = "" ) : base( message )
		{
		}
	}

	public class CancelNewException : CancelBaseException
	{
		public CancelNewException( string message = "" ) : base( message )
		{
		}
	}

	/// <summary>
	/// Méthode trad du Framework.
	/// </summary>
	public static partial class SP_Fonction_Form
	{
		#region Methodes

		#region → void ChargeDictionnaireTrad()
		/// <summary>
		/// Loads translations in the dictionary. If the program is in 32-bits, this method asks to the remoting to keep the translations in a cache.
		/// </summary>
		public static void ChargeDictionnaireTrad()
		{
			//Charge la propriété DicoTrad dans la classe Variables
			Trad_Factory.ChargeDictionnaireTrad();

			//Check if the program is 32-bits
			if (Environment.Is64BitProcess == false)
			{
				//Check if the remoting is already loaded.
				//No action are executed if the remoting is not loaded
				if (RemotingManager.IsLoaded == true)
				{
					// The remoting may report as loaded while its control object is still null; in
					// that case the cache push is skipped.
					if (RemotingManager.RemotingControl != null)
					{
						//Calling the remoting methods which create a cache for ressources
						RemotingManager.RemotingControl.SetDicoTrad(Variables.Langue, Variables.DicoTrad);
					}
				}
			}
		}
		#endregion

		#region → void AffMessageError(sMessage, sDetail)
		/// <summary>
		/// Affiche le message d'erreur.
		/// </summary>
		/// <param name="sMessage">Message a afficher.</param>
		/// <param name="sDetail">Détail du message.</param>
		public static void AffMessageError(string sMessage, string sDetail)
		{
			// The caption is a fixed literal, so every error box shows the same title whatever the
			// caller.
			MessageBox.Show(sMessage, String.Format("SP_Fonction_Init - AffMessageError"), SP_Message_Image.Error, 
			                sDetail, null);
		}
		#endregion

		#endregion
	}

	/// <summary>
	/// Summary description for SelectCompany.
	/// </summary>
	public class SelectCompany : SpOffice2007Form
	{
		#region Variable locale

		#region -> private System.ComponentModel.Container components = null
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private IContainer components; 
		#endregion
		#region -> private System.Windows.Forms.ListView lvCompany;
		/// <summary>
		/// Internal so code elsewhere in the assembly can fill and read the tile list; MultiSelect
		/// is off, so at most one company is selected.
		/// </summary>
		internal DevComponents.DotNetBar.Controls.ListViewEx lvCompany;
		#endregion
		#region -> private DevComponents.DotNetBar.Bar barState;
		private DevComponents.DotNetBar.Bar barState;
		#endregion
		#region -> internal DevComponents.DotNetBar.ItemContainer icState;
		private DevComponents.DotNetBar.ItemContainer icState;
		#endregion
		#region -> internal DevComponents.DotNetBar.CheckBoxItem cbSaveConfig;
		/// <summary>
		/// Internal so callers can read whether the user asked to save the choice.
		/// </summary>
		internal DevComponents.DotNetBar.CheckBoxItem cbSaveConfig;
		#endregion
		#region -> internal DevComponents.DotNetBar.ButtonItem btnOk;
		internal DevComponents.DotNetBar.ButtonItem btnOk;
		#endregion
		#region -> internal DevComponents.DotNetBar.ButtonItem btnCancel;
		internal DevComponents.DotNetBar.ButtonItem btnCancel;
		#endregion
		#region -> private DevComponents.DotNetBar.LabelItem lbiText;
		private DevComponents.DotNetBar.LabelItem lbiText;
		#endregion
		#region -> internal DevComponents.DotNetBar.ItemContainer icSaveConfiguration;
		internal DevComponents.DotNetBar.ItemContainer icSaveConfiguration;
		#endregion
		#endregion

		/// <summary>
		/// Only builds the layout; the list is empty until other code fills lvCompany.
		/// </summary>
		public SelectCompany()
		{
			InitializeComponent();
		}

		#region Méthodes virtuelles
		#region → void Dispose(bool disposing)
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// components is never assigned in InitializeComponent, so it may still be null
				// here.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
		#endregion

		#region Générées d'office

		#region -> void InitializeComponent()
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectCompany));
			this.lvCompany = new DevComponents.DotNetBar.Controls.ListViewEx();
			this.barState = new DevComponents.DotNetBar.Bar();
			this.icState = new DevComponents.DotNetBar.ItemContainer();
			this.btnOk = new DevComponents.DotNetBar.ButtonItem();
			this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
			this.icSaveConfiguration = new DevComponents.DotNetBar.ItemContainer();
			this.cbSaveConfig = new DevComponents.DotNetBar.CheckBoxItem();
			this.lbiText = new DevComponents.DotNetBar.LabelItem();
			((System.ComponentModel.ISupportInitialize)(this.barState)).BeginInit();
			this.SuspendLayout();
			// 
			// lvCompany
			// 
			this.lvCompany.Border.Class = "";
			this.lvCompany.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lvCompany.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvCompany.Location = new System.Drawing.Point(0, 0);
			this.lvCompany.MultiSelect = false;
			this.lvCompany.Name = "lvCompany";
			this.lvCompany.Size = new System.Drawing.Size(333, 224);
			this.lvCompany.TabIndex = 0;
			this.lvCompany.TileSize = new System.Drawing.Size(332, 34);
			this.lvCompany.UseCompatibleStateImageBehavior = false;
			this.lvCompany.View = System.Windows.Forms.View.Tile;
			// 
			// barState
			// 
			this.barState.AntiAlias = true;
			this.barState.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
			this.barState.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barState.Font = new System.Drawing.Font("Tahoma", 9F);
			this.barState.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.icState,
            this.btnOk,
            this.btnCancel});
			this.barState.Location = new System.Drawing.Point(0, 224);
			this.barState.Name = "barState";
			this.barState.Size = new System.Drawing.Size(333, 41);
			this.barState.Stretch = true;
			this.barState.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.barState.TabIndex = 5;
			this.barState.TabStop = false;
			this.barState.Text = "";
			// 
			// icState
			// 
			this.icState.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.icState.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.icState.Name = "icState";
			this.icState.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.icSaveConfiguration});
			this.icState.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
			// 
			// btnOk
			// 
			this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
			this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnOk.Name = "btnOk";
			this.btnOk.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
			this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "Annuler";
			// 
			// icSaveConfiguration
			// 
			this.icSaveConfiguration.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.icSaveConfiguration.Name = "icSaveConfiguration";
			this.icSaveConfiguration.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cbSaveConfig,
            this.lbiText});
			// 
			// cbSaveConfig
			// 
			this.cbSaveConfig.Name = "cbSaveConfig";
			this.cbSaveConfig.TextVisible = false;
			// 
			// lbiText
			// 
			this.lbiText.Name = "lbiText";
			this.lbiText.Text = "Enregistrer cette configuration";
			// 
			// SelectCompany
			// 
			this.ClientSize = new System.Drawing.Size(333, 265);
			this.Controls.Add(this.lvCompany);
			this.Controls.Add(this.barState);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectCompany";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Sélection du Compte";
			((System.ComponentModel.ISupportInitialize)(this.barState)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
}
