/*
 * A user control that edits a Representation2DOptions object through a grid with one row per
 * representation profile, holding a category image, a representation-mode combo box and
 * face-visibility check boxes, plus buttons that change every profile at once. InitGrid copies the
 * options into the grid rows, and ShowDataIfAnyError copies the current row back into the profile
 * with the same index. The bulk buttons change the profiles first and then rebuild the grid
 * through InitGrid. InitGridColumns must run before any InitGrid call, because rows are filled by
 * column position.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElnoRa.Data.Properties;
using Representation2DOptions = ValvoNia.Cad.Graphics.Options.Representation2DOptions;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.UI;
using Traduction = ValvoNia.Base.Traduction;

#endregion

namespace ElnoRa.Data.Cad
{
	public partial class Representation2DOptionsControl : SpUserControl
	{
		/// <summary>
		/// Bound to bindingSource1 and read by every grid method; the constructor gives it a
		/// wireframe default so the control works before a caller sets PreviewOptions.
		/// </summary>
		private Representation2DOptions pPreviewOptions;
		private List<RepresentationModeBindingSource> data_typeList;
		/// <summary>
		/// The constructor and InitGridColumns read this while it still holds its default false, so
		/// setting it afterwards changes only the values written by later InitGrid calls.
		/// </summary>
		private bool pShowSectionsColumns;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Representation2DOptions PreviewOptions
		{
			get { return pPreviewOptions; }
			set
			{
				// Assigning the same instance does nothing; assigning null stores it but leaves
				// the binding and the grid rows as they were.
				if (pPreviewOptions != value)
				{
					pPreviewOptions = value;
					if (value != null)
					{
						bindingSource1.DataSource = value;
						InitGrid();
					}
				}
			}
		}

		public bool ShowSectionsColumns
		{
			get { return pShowSectionsColumns; }
			set { pShowSectionsColumns = value; }
		}

		public Representation2DOptionsControl()
		{
			InitializeComponent();
			pPreviewOptions = new Representation2DOptions(RepresentationMode.Wireframe);
			data_typeList = new List<RepresentationModeBindingSource>();
			data_typeList.Add(new RepresentationModeBindingSource(RepresentationMode.Wireframe, Traduction.TradWord("Filaire")));
			data_typeList.Add(new RepresentationModeBindingSource(RepresentationMode.SectionTextures, Traduction.TradWord("Texture avec section")));
			bindingSource1.DataSource = pPreviewOptions;
			unitTextBoxX1.SP_Unite = Param.Unite;
			// Creates the columns once; InitGrid only clears and refills rows.
			InitGridColumns();
			buttonVueInferieure.Visible = ShowSectionsColumns;
			buttonVueDessus.Visible = ShowSectionsColumns;
		}

		private void InitGridColumns()
		{
			dataGridViewX1.RowTemplate.Height = 25;
			var ProfileCategoryColumn = new SPProfileCategoryColumn();
			ProfileCategoryColumn.Name = "ProfileCategory";
			ProfileCategoryColumn.DataPropertyName = "ProfileType";
			ProfileCategoryColumn.HeaderText = Traduction.TradWord("ProfileType");
			ProfileCategoryColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			ProfileCategoryColumn.ReadOnly = true;
			dataGridViewX1.Columns.Add(ProfileCategoryColumn);

			var dataGridViewComboBoxColumn = new DataGridViewComboBoxColumn();
			dataGridViewComboBoxColumn.DataSource = data_typeList;
			dataGridViewComboBoxColumn.ValueMember = "Id";
			dataGridViewComboBoxColumn.DisplayMember = "Lib";
			dataGridViewComboBoxColumn.HeaderText = Traduction.TradWord("RepresentationMode");
			dataGridViewComboBoxColumn.DataPropertyName = "RepresentationMode";
			dataGridViewX1.Columns.Add(dataGridViewComboBoxColumn);

			// Columns 2 to 7 are named after the PartPlane values 1 to 6, and ShowDataIfAnyError
			// parses those names back into planes. Rows.Add in InitGrid passes values by position,
			// so its order must match the order in which these columns are added.
			for (int i = 1; i < 7; i++)
			{
				var checkBoxColumn = new DataGridViewCheckBoxColumn();
				var partPlane = (PartPlane)i;

				checkBoxColumn.HeaderText = Traduction.TradWord(Traduction.GetTradEnumKeyWord(typeof(PartPlane), partPlane));
				checkBoxColumn.Name = partPlane.ToString();
				checkBoxColumn.Width = 60;

				// The two section columns (FrontSection, BackSection) stay hidden unless section columns are shown. InitGrid
				// writes false into them in that case.
				if ((partPlane == PartPlane.FrontSection || partPlane == PartPlane.BackSection) && !ShowSectionsColumns)
					checkBoxColumn.Visible = false;

				dataGridViewX1.Columns.Add(checkBoxColumn);
			}
		}

		private void InitGrid()
		{
			// Profiles with no face visibility or no visible-face entries get no row.
			if (PreviewOptions != null && PreviewOptions.RepresentationProfiles != null)
			{
				dataGridViewX1.Rows.Clear();
				for (int i = 0; i < PreviewOptions.RepresentationProfiles.Count; i++)
				{
					var mPFO = PreviewOptions.RepresentationProfiles[i];

					if (mPFO.FaceVisibility != null && mPFO.FaceVisibility.VisibleFaces.Count > 0)
					{
						// Any profile change is relayed as a change of the whole
						// RepresentationProfiles property on the options.
						mPFO.PropertyChanged += PropertyChangedOnTrigger;
						var veryfingChar = GetSectionType(mPFO.ProfileType);

						// Forced to false when section columns are off, matching the hidden section
						// columns.
						var t = ShowSectionsColumns && mPFO.FaceVisibility.VisibleFaces[PartPlane.FrontSection];
						var b = ShowSectionsColumns && mPFO.FaceVisibility.VisibleFaces[PartPlane.BackSection];

						dataGridViewX1.Rows.Add(veryfingChar, mPFO.RepresentationMode, mPFO.FaceVisibility.VisibleFaces[PartPlane.FrontWeb],
							mPFO.FaceVisibility.VisibleFaces[PartPlane.BackWeb],
							mPFO.FaceVisibility.VisibleFaces[PartPlane.TopFlange],
							mPFO.FaceVisibility.VisibleFaces[PartPlane.BottomFlange],
							t,
							b);

						// Each added row overwrites this, so the text box ends up following the
						// last profile that got a row.
						unitTextBoxX1.Enabled = !mPFO.AutomaticFaceGap;
					}
				}
			}
		}

		private void PropertyChangedOnTrigger(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			PreviewOptions.OnPropertyChanged("RepresentationProfiles");
		}

		/// <summary>
		/// Change all profile-related element representation based on the passed parameter value
		/// </summary>
		private void ChangeAllDisplayModes(RepresentationMode mode)
		{
			// Rows are cleared before the profiles change, so no grid edit event writes old cell
			// values back into the profiles while they are being updated.
			dataGridViewX1.SuspendLayout();
			dataGridViewX1.Rows.Clear();
			foreach (var item in PreviewOptions.RepresentationProfiles)
				item.RepresentationMode = mode;

			InitGrid();

			dataGridViewX1.ResumeLayout();
		}

		private void ChangeAllProfileVisibility(PartPlane partPlane)
		{
			dataGridViewX1.SuspendLayout();
			dataGridViewX1.Rows.Clear();
			var bValue = true;
			var sameValue = true;
			var i = 0;
			// Reads the plane's visibility on every profile and stops at the first one that
			// differs from profile 0.
			while (i < PreviewOptions.RepresentationProfiles.Count)
			{
				if (i == 0)
					bValue = PreviewOptions.RepresentationProfiles[i].FaceVisibility.VisibleFaces[partPlane];
				else if (PreviewOptions.RepresentationProfiles[i].FaceVisibility.VisibleFaces[partPlane] != bValue)
				{
					sameValue = false;
					break;
				}

				i++;
			}
			// Example: true, true, true turns them all false; false, false turns them all true; a
			// mix such as true, false also gives true. With no profiles the loop never runs and
			// nothing is set.
			bValue = !bValue;
			if (!sameValue)
				bValue = true;
			var mCaptured = PreviewOptions.RepresentationProfiles.GetEnumerator();
			while (mCaptured.MoveNext())
				mCaptured.Current.FaceVisibility.SetVisible(partPlane, bValue);

			InitGrid();
			dataGridViewX1.ResumeLayout();
		}

		private void ShowDataIfAnyError(object sender, EventArgs e)
		{
			// Commits the pending edit so the cell Value holds the new state before it is copied;
			// the handler runs whenever a cell's dirty state changes.
			dataGridViewX1.CommitEdit(DataGridViewDataErrorContexts.Commit);
			var i = dataGridViewX1.CurrentCell.RowIndex;

			RepresentationMode mode;
			// Column 1 holds the mode, because ValueMember "Id" stores the enum value rather
			// than the display text.
			Enum.TryParse(dataGridViewX1[1, i].Value.ToString(), out mode);
			PreviewOptions.RepresentationProfiles[i].RepresentationMode = mode;

			// Starts at 2 to skip the category and mode columns. A name that fails to parse leaves
			// the default plane, and the ContainsKey test skips planes the profile does not hold.
			for (int j = 2; j < dataGridViewX1.Columns.Count; j++)
			{
				PartPlane plane;
				Enum.TryParse<PartPlane>(dataGridViewX1.Columns[j].Name, out plane);

				if (PreviewOptions.RepresentationProfiles[i].FaceVisibility.VisibleFaces.ContainsKey(plane))
				{
					if (dataGridViewX1[j, i].ReadOnly == false)
						PreviewOptions.RepresentationProfiles[i].FaceVisibility.SetVisible(plane, (bool)dataGridViewX1[j, i].Value);
				}
			}
		}

		/// <summary>
		/// Gives each section type the letter of its profile category, which column 0 draws as
		/// the category's image.
		/// </summary>
		private char GetSectionType(SectionType pType)
		{
			return (char)ValvoNia.Cad.Cam.CamConverter.GetProfileCategory(pType);
		}

		private void buttonWireFrameConfig_Click(object sender, EventArgs e)
		{
			ChangeAllDisplayModes(RepresentationMode.Wireframe);
		}

		private void buttonHideAllSection_Click(object sender, EventArgs e)
		{
			ChangeAllDisplayModes(RepresentationMode.SectionTextures);
		}

		private void buttonShowRightSide_Click(object sender, EventArgs e)
		{
			ChangeAllProfileVisibility(PartPlane.FrontWeb);
		}

		private void BotomButton_Click(object sender, EventArgs e)
		{
			ChangeAllProfileVisibility(PartPlane.BackWeb);
		}

		private void TopButton_Click(object sender, EventArgs e)
		{
			ChangeAllProfileVisibility(PartPlane.FrontSection);
		}

		private void LeftButton_Click(object sender, EventArgs e)
		{
			ChangeAllProfileVisibility(PartPlane.TopFlange);
		}

		private void FrontButton_Click(object sender, EventArgs e)
		{
			ChangeAllProfileVisibility(PartPlane.BottomFlange);
		}

		private void buttonBack_Click(object sender, EventArgs e)
		{
			ChangeAllProfileVisibility(PartPlane.BackSection);
		}

		private void cbFixedGap_CheckedChanged(object sender, EventArgs e)
		{
			// Enables the gap text box while checkBoxX1 is unchecked and disables it while it is
			// checked.
			if (checkBoxX1.Checked == false)
			{
				unitTextBoxX1.Enabled = true;
				return;
			}
			unitTextBoxX1.Enabled = false;
		}

		public void HighLightProfile(SectionType type)
		{
			char typeChar = GetSectionType(type);
			// Compares the category letter stored in column 0 and colours only the first matching
			// row; colours already set on other rows are not reset.
			for (int i = 0; i < dataGridViewX1.Rows.Count; i++)
			{
				if ((char)dataGridViewX1[0, i].Value == typeChar)
				{
					dataGridViewX1.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(123, 166, 222);
					return;
				}
			}
		}
	}
}
