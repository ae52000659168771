using System;
using System.ComponentModel;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.UI;

namespace Jalvavel.Forms
{
	/// <summary>
	/// Représente la classe de base des formulaires.
	/// </summary>
	public class FormBase : SpOffice2007Form
	{
		private readonly HelpFileManager _HelpManager;
		private IContainer components;

		/// <summary>
		/// Style de fenêtre.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new FormBorderStyle FormBorderStyle => base.FormBorderStyle;

		/// <summary>
		/// Bouton minimise la fenêtre actif/inactif.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new bool MinimizeBox => base.MinimizeBox;

		/// <summary>
		/// Bouton maximise la fenêtre actif/inactif.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new bool MaximizeBox => base.MaximizeBox;
		/// <summary>
		/// Boite de controle de la fenêtre active/inactive.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new bool ControlBox => base.ControlBox;
		/// <summary>
		/// Est-ce que la fenêtre est toujours visible.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new bool TopMost => base.TopMost;
		/// <summary>
		/// Bouton aide visble/Invisible.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new bool HelpButton => base.HelpButton;

		/// <summary>
		/// Indique si le formulaire est visible dans la barre des tâches Windows.
		/// </summary>
		[Category("Style de la fenêtre")]
		[Browsable(true)]
		[Description("Indique si le formulaire est visible dans la barre des tâches Windows.")]
		public new bool ShowInTaskbar
		{
			get { return base.ShowInTaskbar; }
			set
			{
				// While closing is disabled, the taskbar and minimise settings stay off and new
				// values are ignored.
				if (_IsButtonCloseEnabled)
				{
					base.ShowInTaskbar = value;
					base.MinimizeBox = value;
				}
			}
		}
		private bool _IsButtonCloseEnabled = true;

		/// <summary>
		/// Bouton 'X' du formulaire actif ou non (à définir avant le shown du formulaire et implique que la variable ShowInTaskBar = false).
		/// </summary>
		[Category("Style de la fenêtre")]
		[Browsable(true)]
		[Description("Bouton 'X' du formulaire actif ou non (à définir avant le shown du formulaire et implique que la variable ShowInTaskBar = false).")]
		public bool ButtonCloseEnabled
		{
			get { return _IsButtonCloseEnabled; }
			set
			{
				if (_IsButtonCloseEnabled != value)
				{
					_IsButtonCloseEnabled = value;
					// Turning closing back on does not restore ShowInTaskbar or MinimizeBox; they
					// must be set again.
					if (_IsButtonCloseEnabled)
						return;
					// Must be set before the form is shown, because OnShown reads the flag only
					// once.
					base.ShowInTaskbar = false;
					base.MinimizeBox = false;
				}
			}
		}


		private bool _IsSizable = true;
		/// <summary>
		/// Indique si le formulaire est redimensionnable.
		/// </summary>
		[Browsable(true)]
		[Category("Style de la fenêtre")]
		[Description("Indique si le formulaire est redimensionnable.")]
		public bool Sizable
		{
			get { return this._IsSizable; }
			set
			{
				this._IsSizable = value;
				// Minimise and maximise follow Sizable, so setting Sizable after
				// ButtonCloseEnabled = false turns MinimizeBox back on.
				base.MinimizeBox = this._IsSizable;
				base.MaximizeBox = this._IsSizable;
				// A non-sizable form gets a fixed 3D border rather than no border.
				base.FormBorderStyle = value ? FormBorderStyle.Sizable : FormBorderStyle.Fixed3D;
			}
		}

		/// <summary>
		/// Id du fichier CHM lié à ce formulaire.
		/// </summary>
		[Category("SelbeRel")]
		[Description("Id du fichier CHM lié à ce formulaire.")]
		[Browsable(true)]
		[DefaultValue(0)]
		public int HelpId
		{
			get { return _HelpManager.HelpId; }
			set
			{
				if( _HelpManager.HelpId != value )
				{
					_HelpManager.HelpId = value;
					// The help button appears only for a positive id; zero or a negative id hides
					// it.
					base.HelpButton = _HelpManager.HelpId > 0;
					// Repaints so the caption reflects the change in the help button.
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Constructeur de la classe.
		/// </summary>
		public FormBase()
		{
			// The help manager must exist before InitializeComponent and before HelpId is used.
			_HelpManager = new HelpFileManager(this);
			InitializeComponent();
			// Applied after InitializeComponent so the sizable border and boxes override the
			// designer values.
			Sizable = true;
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (!_IsButtonCloseEnabled)
			{
				// Applied once the form is shown, because that is when ButtonCloseEnabled takes
				// effect.
				CloseEnabled = false;
			}
		}

		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			base.OnKeyDown(e);
			// KeyData must equal F1 exactly, so F1 with a modifier key does not open help.
			if (e.KeyData == System.Windows.Forms.Keys.F1)
			{
				OpenHelpFile();
			}
		}

		private void FormBase_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			// Cancelling stops the default context help cursor mode, and the help file opens
			// instead.
			e.Cancel = true;
			OpenHelpFile();
		}

		public void OpenHelpFile()
		{
			// Nothing happens without a help id, so F1 does nothing on such forms.
			if (_HelpManager.HasHelpId)
			{
				try
				{
					_HelpManager.OpenHelpFile();
				}
				catch (Exception ex)
				{
					// Errors opening the help file are shown to the user and never passed to the
					// caller.
					ElnoRa.MessageBox.Show(ex);
				}
			}
		}

		/// <summary>
		/// Destructeur du formulaire.
		/// </summary>
		/// <param name="disposing">True si libère tous les objets.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBase));
			this.SuspendLayout();
			// 
			// FormBase
			// 
			this.ClientSize = new System.Drawing.Size(284, 262);
			this.DoubleBuffered = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormBase";
			this.Text = "Form Base";
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.FormBase_HelpButtonClicked);
			this.ResumeLayout(false);

		}
	}
}
