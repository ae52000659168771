using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using ValvoNia.UI;
using Jalvavel.Processes.Api.Model;

namespace ElnoRa
{
	/// <summary>
	/// Affiche un control permettant de saisir 4 commentaires distincts
	/// </summary>
	public partial class CommentControl : SpUserControl, INotifyPropertyChanged, SOLVEVANReadOnly
	{
		#region DECLARATIONS

		/// <summary>
		/// Taille de caractères max saisissable par commentaire
		/// </summary>
		public const int CommentSize = 512;

		#endregion DECLARATIONS

		#region PROPERTIES

		/// <summary>
		/// Code UI. Titre du  commentaire 1.
		/// </summary>
		[Category("Fabrikam")]
		[Browsable(true)]
		[Description("Commentaire 1.")]
		[DefaultValue("Commentaire 1")]
		public string Comment1Caption
		{
			// The caption is the tab text itself; the designer sets it to "Commentaire 1", which
			// matches DefaultValue, so the designer does not serialize the unchanged caption.
			get { return tabItemCommentaire1.Text; }
			set { tabItemCommentaire1.Text = value; }
		}

		/// <summary>
		/// Code UI. Titre du  commentaire 2.
		/// </summary>
		[Category("Fabrikam")]
		[Browsable(true)]
		[Description("Commentaire 2.")]
		[DefaultValue("Commentaire 2")]
		public string Comment2Caption
		{
			get { return tabItemCommentaire2.Text; }
			set { tabItemCommentaire2.Text = value; }
		}

		/// <summary>
		/// Code UI. Titre du commentaire 3.
		/// </summary>
		[Category("Fabrikam")]
		[Browsable(true)]
		[Description("Commentaire 3.")]
		[DefaultValue("Commentaire 3")]
		public string Comment3Caption
		{
			get { return tabItemCommentaire3.Text; }
			set { tabItemCommentaire3.Text = value; }
		}

		/// <summary>
		/// Code UI. Titre du commentaire 4.
		/// </summary>
		[Category("Fabrikam")]
		[Browsable(true)]
		[Description("Commentaire 4.")]
		[DefaultValue("Commentaire 4")]
		public string Comment4Caption
		{
			get { return tabItemCommentaire4.Text; }
			set { tabItemCommentaire4.Text = value;}
		}

		/// <summary>
		/// Code UI.
		/// Commentaire 1..
		/// </summary>
		[Category("Fabrikam")]
		[Browsable(true)]
		[Description("Commentaire 1.")]
		[DefaultValue("")]
		[Bindable(true)]
		public string Comment1
		{
			// The setter does not notify listeners itself; notification comes from the text box
			// TextChanged handler, so setting the value from code also raises PropertyChanged.
			get { return txtCommentaire1.Text; }
			set { txtCommentaire1.Text = value; }
		}

		/// <summary>
		/// Code UI.
		/// Commentaire 2..
		/// </summary>
		[Category("Fabrikam")]
		[Browsable(true)]
		[Description("Commentaire 2.")]
		[DefaultValue("")]
		[Bindable(true)]
		public string Comment2
		{
			get { return txtCommentaire2.Text; }
			set { txtCommentaire2.Text = value; }
		}

		/// <summary>
		/// Code UI.
		/// Commentaire 3.
		/// </summary>
		[Category("Fabrikam")]
		[Browsable(true)]
		[Description("Commentaire 3.")]
		[DefaultValue("")]
		[Bindable(true)]
		public string Comment3
		{
			get { return txtCommentaire3.Text; }
			set { txtCommentaire3.Text = value; }
		}

		/// <summary>
		/// Code UI.
		/// Commentaire 4.
		/// </summary>
		[Category("Fabrikam")]
		[Browsable(true)]
		[Description("Commentaire 4.")]
		[DefaultValue("")]
		[Bindable(true)]
		public string Comment4
		{
			get { return txtCommentaire4.Text; }
			set { txtCommentaire4.Text = value; }
		}

		/// <summary>
		/// Code UI.
		/// Permet de rendre visible ou invisible le Commentaire 1.
		/// </summary>
		[Category("Fabrikam")]
		[Browsable(true)]
		[Description("Permet de rendre visible ou invisible le Commentaire 1.")]
		[DefaultValue(true)]
		[Bindable(true)]
		public bool Comment1Visible
		{
			// Hides the whole tab together with its attached text box; the stored text is kept and
			// stays readable through Comment1.
			get { return this.tabItemCommentaire1.Visible;}
			set { this.tabItemCommentaire1.Visible = value; }
		}

		/// <summary>
		/// Code UI.
		/// Permet de rendre visible ou invisible le Commentaire 2.
		/// </summary>
		[Category("Fabrikam")]
		[Browsable(true)]
		[Description("Permet de rendre visible ou invisible le Commentaire 2.")]
		[DefaultValue(true)]
		[Bindable(true)]
		public bool Comment2Visible
		{
			get { return this.tabItemCommentaire2.Visible; }
			set { this.tabItemCommentaire2.Visible = value; }
		}

		/// <summary>
		/// Code UI.
		/// Permet de rendre visible ou invisible le Commentaire 3.
		/// </summary>
		[Category("Fabrikam")]
		[Browsable(true)]
		[Description("Permet de rendre visible ou invisible le Commentaire 3.")]
		[DefaultValue(true)]
		[Bindable(true)]
		public bool Comment3Visible
		{
			get { return this.tabItemCommentaire3.Visible; }
			set { this.tabItemCommentaire3.Visible = value; }
		}

		/// <summary>
		/// Code UI.
		/// Permet de rendre visible ou invisible le Commentaire 4.
		/// </summary>
		[Category("Fabrikam")]
		[Browsable(true)]
		[Description("Permet de rendre visible ou invisible le Commentaire 4.")]
		[DefaultValue(true)]
		[Bindable(true)]
		public bool Comment4Visible
		{
			get { return this.tabItemCommentaire4.Visible; }
			set { this.tabItemCommentaire4.Visible = value; }
		}
		#endregion PROPERTIES

		#region EVENTS

		/// <summary>
		/// Raised only for Comment1 to Comment4; changes to captions and visibility are not
		/// announced.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		#endregion EVENTS


		#region CONSTRUCTORS

		/// <summary>
		/// Constructeur par défaut.
		/// </summary>
		public CommentControl()
		{
			// Must run first: the text boxes and tab items below are created here and are null
			// until it returns.
			InitializeComponent();

			// Nbr carracteres max commentaires.
			txtCommentaire1.MaxLength = CommentSize;
			txtCommentaire2.MaxLength = CommentSize;
			txtCommentaire3.MaxLength = CommentSize;
			txtCommentaire4.MaxLength = CommentSize;

			// The designer selects the second tab, so this runs after InitializeComponent to make
			// the first comment tab the one shown at startup.
			tabStripCommentaire.SelectedTab = this.tabItemCommentaire1;
		}

		#endregion CONSTRUCTORS

		#region FUNCTIONS
		protected virtual void OnPropertyChanged(string propertyName)
		{
			// Does nothing when there are no subscribers.
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Explicit implementation, reachable only through SOLVEVANReadOnly. Only the four text boxes
		/// are locked; tabs can still be switched, and captions and visibility can still be changed
		/// from code.
		/// </summary>
		void SOLVEVANReadOnly.SetReadOnly(bool readOnly)
		{
			txtCommentaire1.ReadOnly = readOnly;
			txtCommentaire2.ReadOnly = readOnly;
			txtCommentaire3.ReadOnly = readOnly;
			txtCommentaire4.ReadOnly = readOnly;
		}
		#endregion FUNCTIONS


		#region EVENTS

		/// <summary>
		/// Update Comment1 property:
		/// </summary>
		private void OnTextChanged(object sender, EventArgs e)
		{
			// The name passed here must match the property name exactly, or bound listeners will
			// not pick up the change; this handler is wired to txtCommentaire1.TextChanged in the
			// designer.
			OnPropertyChanged("Comment1");
		}

		/// <summary>
		/// Update Comment2 property:
		/// </summary>
		private void onTextChanged2(object sender, EventArgs e)
		{
			OnPropertyChanged("Comment2");
		}

		/// <summary>
		/// Update Comment3 property:
		/// </summary>
		private void onTextChanged3(object sender, EventArgs e)
		{
			OnPropertyChanged("Comment3");
		}

		/// <summary>
		/// Update Comment4 property:
		/// </summary>
		private void onTextChanged4(object sender, EventArgs e)
		{
			OnPropertyChanged("Comment4");
		}
		#endregion EVENTS
	}
}
