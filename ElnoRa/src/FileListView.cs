using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base.Tools;
using ValvoNia.Base;
using ValvoNia.UI;

namespace ElnoRa
{
	/// <summary>
	/// Cotrôle contenant la liste des fichiers contenu dans un dossier.
	/// </summary>
	public class FileListView : SpUserControl
	{
		private string filter;

		private bool singleFile;

		private List<string> includeBaseFileNames;

		private bool showAll;

		private SearchOption searchOption;

		private IContainer components;

		private SpListView splFile;

		private ColumnHeader nameColumnHeader;

		private ColumnHeader creationColumnHeader;

		private ColumnHeader modificationColumnHeader;

		private ColumnHeader sizeColumnHeader;

		private CheckBoxItem chkShowAll;

		private string path = string.Empty;

		private string additionnalFileFilter = string.Empty;

		/// <summary>
		/// Appelé avant le récupération de la liste des fichiers.
		/// </summary>
		public event EventHandler BeforeLoading;

		/// <summary>
		/// Appelé après le chargement de la liste des fichiers.
		/// </summary>
		public event EventHandler AfterLoading;

		/// <summary>
		/// Obtient ou définit le chemin du dossier contenant les fichiers à afficher.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Path
		{
			get
			{
				return path;
			}
			set
			{
				// A non-blank path is normalised with a trailing separator before it is compared,
				// so setting the same folder with or without the slash does not reload. Null or
				// blank values are stored as given and result in an empty list.
				string text = value;
				if (!string.IsNullOrWhiteSpace(text))
				{
					text = StringFunctions.AddSlashToDirectory(text);
				}
				if (path != text)
				{
					path = text;
					UpdateFileList();
				}
			}
		}

		/// <summary>
		/// Obtient ou définit le filtre à appliquer pour la récupération de la liste des fichiers.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Filter
		{
			get
			{
				return filter;
			}
			set
			{
				// The list is reloaded only when the filter changes. A null filter is passed
				// through to the file lookup unchanged.
				if (filter != value)
				{
					filter = value;
					UpdateFileList();
				}
			}
		}

		/// <summary>
		/// Obtient ou définit un faleure indiquant si un seul fichier peut être sélectionné.
		/// </summary>
		[Browsable(true)]
		[Category("SelbeRel")]
		[Description("Indique qu'un seul fichier peut être sélectionné.")]
		public bool SingleFile
		{
			get
			{
				return singleFile;
			}
			// Existing checks are not adjusted when this changes. The rule is enforced only when
			// an item is next checked.
			set
			{
				singleFile = value;
			}
		}

		/// <summary>
		/// Obtient ou définit un booléen indiquant si l'on recherche les fichiers dans les sous dossier.
		/// </summary>
		[Browsable(true)]
		[Category("SelbeRel")]
		[Description("Indique si on va rechercher les fichiers dans tous les sous dossiers.")]
		public bool LookInSubFolders
		{
			get
			{
				return searchOption != SearchOption.TopDirectoryOnly;
			}
			// Changing this does not reload the list. The new option applies at the next
			// UpdateFileList.
			set
			{
				if (value)
				{
					searchOption = SearchOption.AllDirectories;
				}
				else
				{
					searchOption = SearchOption.TopDirectoryOnly;
				}
			}
		}

		/// <summary>
		/// Obtient ou définit le faleure permettant de définir si par défaut les éléments sont cochés.
		/// </summary>
		[Browsable(true)]
		[Category("SelbeRel")]
		[Description("Permet de définir si par défaut les éléments sont cochés.")]
		public bool DefaultCheck
		{
			get
			{
				return splFile.DefaultSelection;
			}
			set
			{
				splFile.DefaultSelection = value;
			}
		}

		/// <summary>
		/// Obtient ou définit la liste des noms de fichiers (sans extension, en majuscules) à afficher.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<string> IncludeBaseFileNames
		{
			get
			{
				return includeBaseFileNames;
			}
			set
			{
				includeBaseFileNames = value;
			}
		}

		/// <summary>
		/// Obtient ou définit une chaine de caractères indiquant des filtres supplémentaires sur les fichiers.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string AdditionnalFileFilter
		{
			get
			{
				return additionnalFileFilter;
			}
			set
			{
				additionnalFileFilter = value;
			}
		}

		/// <summary>
		/// Obtient ou définit un faleure indiquant si tous les éléments d'un dossier sont affichés.
		/// </summary>
		[Browsable(true)]
		[Category("SelbeRel")]
		[DefaultValue(false)]
		[Description("Affichage de tout les éléments du dossier.")]
		public bool ShowAll
		{
			get
			{
				return showAll;
			}
			set
			{
				// Changes are ignored while CanShowAll is false, and the list is reloaded only
				// when the value actually changes.
				if (showAll != value && CanShowAll)
				{
					showAll = value;
					UpdateFileList();
				}
			}
		}

		/// <summary>
		/// Obtient ou définit un booléen indiquant si le contrôle peut afficher tous les éléments d'un dossier.
		/// </summary>
		[Browsable(true)]
		[Category("SelbeRel")]
		[DefaultValue(true)]
		[Description("Permet d'afficher une case a cocher permettant d'afficher de tout les éléments du dossier.")]
		public bool CanShowAll
		{
			get
			{
				return chkShowAll.Visible;
			}
			set
			{
				if (chkShowAll.Visible != value)
				{
					if (!value)
					{
						// ShowAll is cleared before the check box is hidden, because the ShowAll
						// setter does nothing once CanShowAll is false.
						ShowAll = false;
					}
					chkShowAll.Visible = value;
				}
			}
		}

		/// <summary>
		/// Obtient ou définit le numéro de la colonne par laquelle les éléments sont triés.
		/// </summary>
		/// <value>
		/// Le numéro de la colonne par laquelle les éléments sont triés.
		/// </value>
		public int SortColumn
		{
			get
			{
				return splFile.SortColumn;
			}
			set
			{
				splFile.SortColumn = value;
			}
		}

		/// <summary>
		/// Obtient ou définit l'ordre des éléments par lequel les éléments sont triés.
		/// </summary>
		/// <value>
		/// L'ordre des éléments par lequel les éléments sont triés.
		/// </value>
		public int SortColumnOrder
		{
			get
			{
				return splFile.SortColumnOrder;
			}
			set
			{
				splFile.SortColumnOrder = value;
			}
		}

		public FileListView()
		{
			InitializeComponent();
			// The check box starts visible and matches the initial ShowAll value, so that
			// CanShowAll defaults to true.
			chkShowAll.Visible = true;
			chkShowAll.Checked = showAll;
			splFile.AddColumnType(sizeColumnHeader, DataColumnType.Integer);
			splFile.AddColumnType(creationColumnHeader, DataColumnType.DateTime);
			splFile.AddColumnType(modificationColumnHeader, DataColumnType.DateTime);
		}

		/// <summary>
		/// Prépare la liste des fichiers selectionnés et renvoi le tableau des FileInfo contenu dans la liste.
		/// </summary>
		public FileInfo[] GetSelectedFileInfoList()
		{
			List<FileInfo> list = new List<FileInfo>();
			int num = 0;
			while (num < splFile.ListView.Items.Count)
			{
				ListViewItem listViewItem = splFile.ListView.Items[num];
				if (listViewItem.Checked)
				{
					// Every item's Tag is a FileInfo set in UpdateFileList, which this cast relies
					// on.
					list.Add((FileInfo)listViewItem.Tag);
				}
				checked
				{
					num++;
				}
			}
			return list.ToArray();
		}

		/// <summary>
		/// Met à jour la liste des fichiers en fonction des différents paramètres.
		/// </summary>
		public void UpdateFileList()
		{
			// Listeners are told before the list is cleared and after it is filled. The cursor
			// shows the wait state for the whole reload.
			OnBeforeLoading();
			Cursor = Cursors.WaitCursor;
			splFile.ListView.BeginUpdate();
			splFile.ListView.Items.Clear();
			List<ListViewItem> list = new List<ListViewItem>();
			if (!string.IsNullOrEmpty(path) && System.IO.Directory.Exists(path))
			{
				FileInfo[] array2;
				if (!string.IsNullOrEmpty(additionnalFileFilter))
				{
					// Each pipe-separated pattern gets the upper-cased extra filter as a prefix.
					// For example, extra "x" with filter "*.doc|*.xls" gives "X*.doc|X*.xls".
					string text = additionnalFileFilter.ToUpper() + filter;
					text = text.Replace("|", "|" + additionnalFileFilter.ToUpper());
					array2 = ValvoNia.Base.Directory.GetFilesInfo(path, text, searchOption);
				}
				else
				{
					array2 = ValvoNia.Base.Directory.GetFilesInfo(path, filter, searchOption);
					// Names containing "~$" are dropped only on this path. With an extra filter
					// they are kept.
					array2 = (from @file in array2
					where !@file.Name.Contains("~$")
					select @file).ToArray();
				}
				// When ShowAll is on, the names that match the filter are kept here. Then every
				// file is listed, and the names not in this set are shown grey and cannot be
				// checked. Names are compared without their folder, so with subfolders a file
				// matches if any file with the same name matched.
				HashSet<string> hashSet = null;
				if (showAll)
				{
					hashSet = new HashSet<string>();
					FileInfo[] array = array2;
					for (int i = 0; i < array.Length; i++)
					{
						FileInfo fileInfo = array[i];
						hashSet.Add(fileInfo.Name);
					}
					array2 = ValvoNia.Base.Directory.GetFilesInfo(path, null, searchOption);
				}
				FileInfo[] array3 = array2;
				for (int j = 0; j < array3.Length; j++)
				{
					FileInfo fileInfo2 = array3[j];
					// A null list means no restriction, while an empty list shows nothing. Entries
					// must be upper-case base names, because the file name is upper-cased without
					// its extension before the lookup.
					if (includeBaseFileNames == null || includeBaseFileNames.Contains(System.IO.Path.GetFileNameWithoutExtension(fileInfo2.FullName).ToUpper()))
					{
						FileListViewItem item = new FileListViewItem(fileInfo2.Name);
						item.Tag = fileInfo2;
						if (hashSet != null && !hashSet.Contains(fileInfo2.Name))
						{
							item.CanSelect = false;
							item.ForeColor = Color.Gray;
						}
						item.Checked = DefaultCheck;
						DateTime creationTime = fileInfo2.CreationTime;
						// Each sub-item's Tag holds the raw value, so the Integer and DateTime
						// column types registered in the constructor sort by value rather than by
						// the displayed text.
						ListViewItem.ListViewSubItem listViewSubItem = new ListViewItem.ListViewSubItem(item, creationTime.ToString());
						listViewSubItem.Tag = creationTime;
						item.SubItems.Add(listViewSubItem);
						DateTime lastWriteTime = fileInfo2.LastWriteTime;
						ListViewItem.ListViewSubItem listViewSubItem2 = new ListViewItem.ListViewSubItem(item, lastWriteTime.ToString());
						listViewSubItem2.Tag = lastWriteTime;
						item.SubItems.Add(listViewSubItem2);
						long length = fileInfo2.Length;
						ListViewItem.ListViewSubItem listViewSubItem3 = new ListViewItem.ListViewSubItem(item, FileSizeFormater.StrFormatByteSize(length));
						listViewSubItem3.Tag = length;
						item.SubItems.Add(listViewSubItem3);
						list.Add(item);
					}
				}
			}
			// Items are built in a separate list and added in one call while the list view is
			// between BeginUpdate and EndUpdate.
			if (list.Count > 0)
			{
				splFile.ListView.Items.AddRange(list.ToArray());
			}
			// After a reload the first item is always focused and selected, so the selection from
			// before the reload is not kept.
			if (splFile.listView.Items.Count > 0)
			{
				splFile.listView.FocusedItem = splFile.listView.Items[0];
				splFile.listView.Items[0].Selected = true;
			}
			splFile.ListView.EndUpdate();
			Cursor = Cursors.Arrow;
			OnAfterLoading();
		}

		/// <summary>
		/// Vide la liste des fichiers.
		/// </summary>
		public void ClearFileList()
		{
			Cursor = Cursors.WaitCursor;
			splFile.ListView.BeginUpdate();
			splFile.ListView.Items.Clear();
			splFile.ListView.EndUpdate();
			Cursor = Cursors.Arrow;
		}

		/// <summary>
		/// Cocher tous les éléments.
		/// </summary>
		public void SelectAll()
		{
			foreach (ListViewItem item in splFile.listView.Items)
			{
				item.Checked = true;
			}
		}

		/// <summary>
		/// Décocher tous les éléments.
		/// </summary>
		public void UnselectAll()
		{
			foreach (ListViewItem item in splFile.listView.Items)
			{
				item.Checked = false;
			}
		}

		/// <summary>
		/// Défini les largeurs de chacune des colonnes.
		/// </summary>
		/// <param name="chWidths">
		/// Les largeurs des colonnes, indexées par nom de colonne.
		/// </param>
		public void SetColumnsWidth(Dictionary<string, int> chWidths)
		{
			if (chWidths != null)
			{
				using Dictionary<string, int>.Enumerator enumerator = chWidths.GetEnumerator();
				while (enumerator.MoveNext())
				{
					KeyValuePair<string, int> current = enumerator.Current;
					// Widths of 10 or less are ignored, so a column that was saved collapsed keeps
					// its current width. Keys are compared case-insensitively.
					if (current.Value <= 10)
					{
						continue;
					}
					string text = current.Key.ToLowerInvariant();
					if (text == "chname")
					{
						nameColumnHeader.Width = current.Value;
					}
					else if (text == "chsize")
					{
						creationColumnHeader.Width = current.Value;
					}
					else if (text == "chmodification")
					{
						modificationColumnHeader.Width = current.Value;
					}
					else if (text == "chcreation")
					{
						sizeColumnHeader.Width = current.Value;
					}
				}
			}
		}

		/// <summary>
		/// Renvoi les largeurs de chacune des colonnes.
		/// </summary>
		/// <returns>Un dictionnaire contenant les largeurs des colonnes.</returns>
		public Dictionary<string, int> GetColumnsWidth()
		{
			// These keys must match the names SetColumnsWidth expects, so that a saved dictionary
			// can be restored.
			return new Dictionary<string, int>
			{
				["chName"] = nameColumnHeader.Width,
				["chSize"] = creationColumnHeader.Width,
				["chModification"] = modificationColumnHeader.Width,
				["chCreation"] = sizeColumnHeader.Width
			};
		}

		private void SplFile_RefreshList(object sender, EventArgs e)
		{
			UpdateFileList();
		}

		private void ListView_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			// Unselectable items are unchecked again here. Setting Checked to false raises this
			// event once more, but only with an unchecked item, so it does not loop.
			if (e.Item is FileListViewItem && !((FileListViewItem)e.Item).CanSelect)
			{
				e.Item.Checked = false;
			}
			else if (singleFile && e.Item.Checked)
			{
				foreach (ListViewItem item in splFile.listView.Items)
				{
					if (item != e.Item && item != null)
					{
						item.Checked = false;
					}
				}
			}
		}

		private void ChkShowAll_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
		{
			// This keeps ShowAll in line with the check box. When the value does not change, the
			// setter does nothing, so there is no reload.
			ShowAll = chkShowAll.Checked;
		}

		protected virtual void OnBeforeLoading()
		{
			BeforeLoading?.Invoke(this, new EventArgs());
		}

		protected virtual void OnAfterLoading()
		{
			AfterLoading?.Invoke(this, new EventArgs());
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			splFile = new SpListView();
			nameColumnHeader = new ColumnHeader();
			creationColumnHeader = new ColumnHeader();
			modificationColumnHeader = new ColumnHeader();
			sizeColumnHeader = new ColumnHeader();
			chkShowAll = new CheckBoxItem();
			splFile.WorkingArea.BeginInit();
			SuspendLayout();
			splFile.Dock = DockStyle.Fill;
			splFile.EnableMessageOverlay = false;
			splFile.EnableWaitAnim = false;
			splFile.ListView.BorderStyle = BorderStyle.None;
			splFile.ListView.CheckBoxes = true;
			splFile.ListView.Columns.AddRange(new ColumnHeader[4]
			{
				nameColumnHeader,
				creationColumnHeader,
				modificationColumnHeader,
				sizeColumnHeader
			});
			splFile.ListView.Dock = DockStyle.Fill;
			splFile.ListView.EnableMessageOverlay = false;
			splFile.ListView.EnableWaitAnim = false;
			splFile.ListView.Location = new Point(0, 1);
			splFile.ListView.MessageOverlay = "Chargement en cours";
			splFile.ListView.Name = "lvFile";
			splFile.ListView.Size = new Size(499, 161);
			splFile.ListView.TabIndex = 1;
			splFile.ListView.UseCompatibleStateImageBehavior = false;
			splFile.ListView.View = View.Details;
			splFile.ListView.ItemChecked += ListView_ItemChecked;
			splFile.Location = new Point(0, 0);
			splFile.MessageOverlay = "Chargement en cours";
			splFile.Name = "splFile";
			splFile.Size = new Size(501, 190);
			splFile.TabIndex = 0;
			splFile.WorkingArea.AntiAlias = true;
			splFile.WorkingArea.BackColor = Color.Transparent;
			splFile.WorkingArea.Dock = DockStyle.Top;
			splFile.WorkingArea.DockSide = eDockSide.Document;
			splFile.WorkingArea.Font = new Font("Segoe UI", 9f);
			splFile.WorkingArea.IsMaximized = false;
			splFile.WorkingArea.Items.AddRange(new BaseItem[1]
			{
				chkShowAll
			});
			splFile.WorkingArea.Location = new Point(1, 1);
			splFile.WorkingArea.Margin = new Padding(0);
			splFile.WorkingArea.Name = "WorkingArea";
			splFile.WorkingArea.PaddingBottom = 0;
			splFile.WorkingArea.RoundCorners = false;
			splFile.WorkingArea.Size = new Size(499, 26);
			splFile.WorkingArea.Stretch = true;
			splFile.WorkingArea.Style = eDotNetBarStyle.OfficeMobile2014;
			splFile.WorkingArea.TabIndex = 0;
			splFile.WorkingArea.TabStop = false;
			splFile.WorkingArea.Text = "WorkingArea";
			splFile.RefreshList += SplFile_RefreshList;
			nameColumnHeader.Text = "Nom";
			nameColumnHeader.Width = 150;
			creationColumnHeader.Text = "Création.";
			creationColumnHeader.Width = 120;
			modificationColumnHeader.Text = "Dernière modif.";
			modificationColumnHeader.Width = 120;
			sizeColumnHeader.Text = "Taille";
			sizeColumnHeader.Width = 80;
			((BaseItem)chkShowAll).Name = "chkShowAll";
			((BaseItem)chkShowAll).Text = "Afficher tous les fichiers";
			chkShowAll.CheckedChanged += ChkShowAll_CheckedChanged;
			base.Controls.Add(splFile);
			Name = "FileListView";
			Size = new Size(501, 190);
			splFile.WorkingArea.EndInit();
			ResumeLayout(false);
		}

		private class FileListViewItem : ListViewItem
		{
			private bool canSelect = true;

			public bool CanSelect
			{
				get
				{
					return canSelect;
				}
				set
				{
					canSelect = value;
				}
			}

			public FileListViewItem(string text)
				: base(text)
			{
			}
		}
	}
}
