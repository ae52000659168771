using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ValvoNia.UI;

namespace ElnoRa
{
	/// <summary>
	/// Contrôle de sélection de fichiers : le dossier choisi dans un PathTextBox (saisie, parcourir,
	/// liste des derniers dossiers) et la liste des fichiers de ce dossier dans un FileListView.
	/// </summary>
	public class FileSelectorControl : SpUserControl
	{
		private PathTextBox pathTextBox;

		private FileListView fileListView;

		/// <summary>
		/// Obtient ou définit le dossier dont les fichiers sont affichés.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Path
		{
			get
			{
				return pathTextBox.Text;
			}
			set
			{
				// The text box's TextChanged hands the folder on to the file list.
				pathTextBox.Text = value;
			}
		}

		/// <summary>
		/// Obtient ou définit la liste des derniers dossiers proposés dans la liste déroulante.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PathItemCollection PathList
		{
			get
			{
				return pathTextBox.PathList;
			}
			set
			{
				pathTextBox.PathList = value;
			}
		}

		/// <summary>
		/// Obtient ou définit le filtre des fichiers (ex. "*.xls|*.xlsx").
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Filter
		{
			get
			{
				return fileListView.Filter;
			}
			set
			{
				fileListView.Filter = value;
			}
		}

		/// <summary>
		/// Indique qu'un seul fichier peut être sélectionné.
		/// </summary>
		[Browsable(true)]
		[Category("SelbeRel")]
		public bool SingleFile
		{
			get
			{
				return fileListView.SingleFile;
			}
			set
			{
				fileListView.SingleFile = value;
			}
		}

		/// <summary>
		/// Indique si les fichiers sont recherchés dans les sous dossiers.
		/// </summary>
		[Browsable(true)]
		[Category("SelbeRel")]
		public bool LookInSubFolders
		{
			get
			{
				return fileListView.LookInSubFolders;
			}
			set
			{
				fileListView.LookInSubFolders = value;
			}
		}

		/// <summary>
		/// Indique si par défaut les fichiers sont cochés.
		/// </summary>
		[Browsable(true)]
		[Category("SelbeRel")]
		public bool DefaultCheck
		{
			get
			{
				return fileListView.DefaultCheck;
			}
			set
			{
				fileListView.DefaultCheck = value;
			}
		}

		/// <summary>
		/// Obtient ou définit les noms de fichiers (sans extension, en majuscules) à afficher ; null pour tous.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<string> IncludeBaseFileNames
		{
			get
			{
				return fileListView.IncludeBaseFileNames;
			}
			set
			{
				fileListView.IncludeBaseFileNames = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SortColumn
		{
			get
			{
				return fileListView.SortColumn;
			}
			set
			{
				fileListView.SortColumn = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SortColumnOrder
		{
			get
			{
				return fileListView.SortColumnOrder;
			}
			set
			{
				fileListView.SortColumnOrder = value;
			}
		}

		public FileSelectorControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Renvoi le dossier sélectionné, ou une chaine vide si aucun dossier existant n'est choisi.
		/// </summary>
		public string GetSelectedFolderPath()
		{
			string path = Path;
			if (!string.IsNullOrWhiteSpace(path) && System.IO.Directory.Exists(path.Trim()))
			{
				return path.Trim();
			}
			return string.Empty;
		}

		/// <summary>
		/// Renvoi les fichiers cochés dans la liste.
		/// </summary>
		public FileInfo[] GetSelectedFileInfoList()
		{
			return fileListView.GetSelectedFileInfoList();
		}

		/// <summary>
		/// Relit la liste des fichiers du dossier.
		/// </summary>
		public void UpdateFileList()
		{
			fileListView.UpdateFileList();
		}

		/// <summary>
		/// Vide la liste des fichiers.
		/// </summary>
		public void ClearFileList()
		{
			fileListView.ClearFileList();
		}

		public Dictionary<string, int> GetColumnsWidth()
		{
			return fileListView.GetColumnsWidth();
		}

		public void SetColumnsWidth(Dictionary<string, int> chWidths)
		{
			fileListView.SetColumnsWidth(chWidths);
		}

		/// <summary>
		/// Ouvre la boite de sélection du dossier.
		/// </summary>
		public void OpenPathTextBoxDialog()
		{
			pathTextBox.OpenPathTextBoxDialog();
		}

		private void PathTextBox_TextChanged(object sender, EventArgs e)
		{
			fileListView.Path = pathTextBox.Text != null ? pathTextBox.Text.Trim() : null;
		}

		private void PathTextBox_EnterPressed(object sender, EventArgs e)
		{
			fileListView.UpdateFileList();
		}

		private void InitializeComponent()
		{
			pathTextBox = new PathTextBox();
			fileListView = new FileListView();
			SuspendLayout();
			pathTextBox.Dock = DockStyle.Top;
			pathTextBox.MandatoryField = false;
			pathTextBox.Name = "pathTextBox";
			pathTextBox.TabIndex = 0;
			pathTextBox.TextChanged += PathTextBox_TextChanged;
			pathTextBox.EnterPressed += PathTextBox_EnterPressed;
			fileListView.Dock = DockStyle.Fill;
			fileListView.Name = "fileListView";
			fileListView.TabIndex = 1;
			// Fill first, then Top: docking is resolved from the last control added.
			Controls.Add(fileListView);
			Controls.Add(pathTextBox);
			Name = "FileSelectorControl";
			Size = new Size(501, 216);
			ResumeLayout(false);
		}
	}
}
