/*
 * Shows each row of SourceDataView as a tab and binds the eight measurement boxes through
 * bindingSource to the row behind the selected tab. When the form is shown, LoadRanges builds the
 * tabs in view order and displays the first row. Later tab changes call ShowRange, which sorts the
 * view by ID_RANGE_SET and points bindingSource at the matching row.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using ZalneBex;
using DevComponents.DotNetBar;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Core = ValvoNia;
using Traduction = ValvoNia.Base.Traduction;
namespace ElnoRa.Data
{
	public class FormDetailsBizLen : Form
	{
		public DataView SourceDataView;
		private IContainer components;
		private PanelEx panelEx;
		internal TabStrip tsRange;
		internal TabItem tiNewRangeSet;
		private TexteBoxMesure txtPerimeterPol;
		private TexteBoxMesure txtThicknessPol;
		private TexteBoxMesure txtWidthPol;
		private TexteBoxMesure txtLengthPol;
		private TexteBoxMesure txtPerimeterMetric;
		private TexteBoxMesure txtThicknessMetric;
		private TexteBoxMesure txtWidthMetric;
		private TexteBoxMesure txtLengthMetric;
		private LabelX lblPol;
		private LabelX lblMetric;
		private LabelX lblPerimeter;
		private LabelX labelX3;
		private LabelX labelX2;
		private LabelX labelX1;
		private BindingSource bindingSource;
		public FormDetailsBizLen()
		{
			InitializeComponent();
		}
		private void LoadRanges()
		{
			if (SourceDataView == null)
			{
				return;
			}
			// Detached so that inserting tabs and selecting the first one does not call ShowRange
			// on each change. It is reattached once loading ends.
			tsRange.SelectedTabChanged -= tsRange_SelectedTabChanged;
			int num = 0;
			foreach (DataRowView dataRowView in SourceDataView)
			{
				TabItem item = new TabItem();
				// Tab labels count from 1, so the third row gets the translated "Range :{0}" with
				// 3.
				item.Text = string.Format(Traduction.TradWord("Range :{0" + "}"), num + 1);
				// ShowRange finds the row by this ID, not by tab position.
				item.Tag = dataRowView["ID_RANGE_SET"].ToInt32();
				// Inserting at num keeps the designer tab tiNewRangeSet after all range tabs.
				tsRange.Tabs.Insert(num, item);
				num++;
			}
			// With an empty view, bindingSource keeps its designer type source and the
			// designer-selected tiNewRangeSet stays selected.
			if (num >= 1)
			{
				tsRange.SelectedTab = tsRange.Tabs[0];
				ShowRange(tsRange.SelectedTab.Tag.ToInt32());
			}
			tsRange.SelectedTabChanged += tsRange_SelectedTabChanged;
		}
		private void tsRange_SelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
		{
			ShowRange(e.NewTab.Tag.ToInt32());
		}
		private void ShowRange(int rangeSetId)
		{
			// Find searches the Sort column, so the sort must be set first.
			SourceDataView.Sort = "ID_RANGE_SET";
			// Binding a single DataRowView makes the boxes edit that row directly. Example: with
			// tags 5 and 9, choosing the second tab looks up ID 9 in the sorted view.
			bindingSource.DataSource = SourceDataView[SourceDataView.Find(rangeSetId)];
		}
		private void FormDetailsBizLen_Shown(object sender, EventArgs e)
		{
			// SourceDataView must be assigned before the form is shown.
			LoadRanges();
		}
		/// <summary>
		/// The components container holds bindingSource and tiNewRangeSet; base.Dispose handles the
		/// child controls.
		/// </summary>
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
			components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormDetailsBizLen));
			panelEx = new PanelEx();
			bindingSource = new BindingSource(components);
			lblPol = new LabelX();
			lblMetric = new LabelX();
			lblPerimeter = new LabelX();
			labelX3 = new LabelX();
			labelX2 = new LabelX();
			labelX1 = new LabelX();
			tsRange = new TabStrip();
			tiNewRangeSet = new TabItem(components);
			txtPerimeterPol = new TexteBoxMesure();
			txtThicknessPol = new TexteBoxMesure();
			txtWidthPol = new TexteBoxMesure();
			txtLengthPol = new TexteBoxMesure();
			txtPerimeterMetric = new TexteBoxMesure();
			txtThicknessMetric = new TexteBoxMesure();
			txtWidthMetric = new TexteBoxMesure();
			txtLengthMetric = new TexteBoxMesure();
			panelEx.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)bindingSource).BeginInit();
			SuspendLayout();
			panelEx.CanvasColor = SystemColors.Control;
			panelEx.ColorSchemeStyle = (eDotNetBarStyle)9;
			panelEx.Controls.Add(txtPerimeterPol);
			panelEx.Controls.Add(txtThicknessPol);
			panelEx.Controls.Add(txtWidthPol);
			panelEx.Controls.Add(txtLengthPol);
			panelEx.Controls.Add(txtPerimeterMetric);
			panelEx.Controls.Add(txtThicknessMetric);
			panelEx.Controls.Add(txtWidthMetric);
			panelEx.Controls.Add(txtLengthMetric);
			panelEx.Controls.Add(lblPol);
			panelEx.Controls.Add(lblMetric);
			panelEx.Controls.Add(lblPerimeter);
			panelEx.Controls.Add(labelX3);
			panelEx.Controls.Add(labelX2);
			panelEx.Controls.Add(labelX1);
			panelEx.Controls.Add(tsRange);
			panelEx.Dock = DockStyle.Fill;
			panelEx.Location = new Point(0, 0);
			panelEx.Name = "panelEx1";
			panelEx.Size = new Size(347, 189);
			panelEx.Style.Alignment = StringAlignment.Center;
			panelEx.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			panelEx.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			panelEx.Style.Border = eBorderType.SingleLine;
			panelEx.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			panelEx.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			panelEx.Style.GradientAngle = 90;
			panelEx.TabIndex = 0;
			bindingSource.DataSource = typeof(global::NormeLin.Base.ProfileBizLength.ProfileBizLength_Row);
			lblPol.BackgroundStyle.Class = "";
			lblPol.BackgroundStyle.CornerType = eCornerType.Square;
			lblPol.Location = new Point(216, 32);
			lblPol.Name = "labelX2";
			lblPol.Size = new Size(75, 23);
			lblPol.TabIndex = 7;
			lblPol.Text = "POL";
			lblMetric.BackgroundStyle.Class = "";
			lblMetric.BackgroundStyle.CornerType = eCornerType.Square;
			lblMetric.Location = new Point(90, 32);
			lblMetric.Name = "labelX1";
			lblMetric.Size = new Size(75, 23);
			lblMetric.TabIndex = 6;
			lblMetric.Text = "METRIC";
			lblPerimeter.BackgroundStyle.Class = "";
			lblPerimeter.BackgroundStyle.CornerType = eCornerType.Square;
			lblPerimeter.Location = new Point(12, 142);
			lblPerimeter.Name = "labelX10";
			lblPerimeter.Size = new Size(75, 23);
			lblPerimeter.TabIndex = 5;
			lblPerimeter.Text = "Perimeter diameter";
			labelX3.BackgroundStyle.Class = "";
			labelX3.BackgroundStyle.CornerType = eCornerType.Square;
			labelX3.Location = new Point(12, 113);
			labelX3.Name = "labelX3";
			labelX3.Size = new Size(75, 23);
			labelX3.TabIndex = 4;
			labelX3.Text = "Thickness";
			labelX2.BackgroundStyle.Class = "";
			labelX2.BackgroundStyle.CornerType = eCornerType.Square;
			labelX2.Location = new Point(12, 84);
			labelX2.Name = "labelX2";
			labelX2.Size = new Size(75, 23);
			labelX2.TabIndex = 3;
			labelX2.Text = "Width";
			labelX1.BackgroundStyle.Class = "";
			labelX1.BackgroundStyle.CornerType = eCornerType.Square;
			labelX1.Location = new Point(12, 55);
			labelX1.Name = "labelX1";
			labelX1.Size = new Size(75, 23);
			labelX1.TabIndex = 2;
			labelX1.Text = "Length";
			tsRange.AutoSelectAttachedControl = true;
			tsRange.CanReorderTabs = false;
			tsRange.CloseButtonVisible = false;
			tsRange.ColorScheme.TabBackground = Color.Transparent;
			tsRange.ColorScheme.TabBackground2 = Color.Transparent;
			tsRange.ColorScheme.TabItemBackgroundColorBlend.AddRange(new BackgroundColorBlend[4]
			{
				new BackgroundColorBlend(Color.FromArgb(215, 230, 249), 0f),
				new BackgroundColorBlend(Color.FromArgb(199, 220, 248), 0.45f),
				new BackgroundColorBlend(Color.FromArgb(179, 208, 245), 0.45f),
				new BackgroundColorBlend(Color.FromArgb(215, 229, 247), 1f)
			});
			tsRange.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new BackgroundColorBlend[4]
			{
				new BackgroundColorBlend(Color.FromArgb(255, 253, 235), 0f),
				new BackgroundColorBlend(Color.FromArgb(255, 236, 168), 0.45f),
				new BackgroundColorBlend(Color.FromArgb(255, 218, 89), 0.45f),
				new BackgroundColorBlend(Color.FromArgb(255, 230, 141), 1f)
			});
			tsRange.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new BackgroundColorBlend[4]
			{
				new BackgroundColorBlend(Color.White, 0f),
				new BackgroundColorBlend(Color.FromArgb(253, 253, 254), 0.45f),
				new BackgroundColorBlend(Color.FromArgb(253, 253, 254), 0.45f),
				new BackgroundColorBlend(Color.FromArgb(253, 253, 254), 1f)
			});
			tsRange.Dock = DockStyle.Top;
			tsRange.Location = new Point(0, 0);
			tsRange.Name = "tabStrip1";
			tsRange.SelectedTab = tiNewRangeSet;
			tsRange.SelectedTabFont = new Font("Segoe UI", 8.25f, FontStyle.Bold);
			tsRange.Size = new Size(347, 23);
			tsRange.Style = (eTabStripStyle)11;
			tsRange.TabAlignment = eTabStripAlignment.Top;
			tsRange.TabIndex = 1;
			tsRange.TabLayoutType = eTabLayoutType.FixedWithNavigationBox;
			tsRange.Tabs.Add(tiNewRangeSet);
			tiNewRangeSet.BackColor = Color.FromArgb(234, 240, 226);
			tiNewRangeSet.BackColor2 = Color.FromArgb(183, 201, 151);
			tiNewRangeSet.Icon = (Icon)componentResourceManager.GetObject("tiNewRangeSet.Icon");
			tiNewRangeSet.Name = "tiNewRangeSet";
			tiNewRangeSet.PredefinedColor = eTabItemColor.Green;
			tiNewRangeSet.Text = "tabItem1";
			tiNewRangeSet.TextColor = Color.Black;
			txtPerimeterPol.BackColor = Color.Transparent;
			txtPerimeterPol.DataBindings.Add(new Binding("SP_Val", bindingSource, "w2", true, DataSourceUpdateMode.OnPropertyChanged));
			txtPerimeterPol.isNull = false;
			txtPerimeterPol.Location = new Point(216, 145);
			txtPerimeterPol.Margin = new Padding(0);
			txtPerimeterPol.MaximumSize = new Size(1000, 100);
			txtPerimeterPol.MinimumSize = new Size(60, 20);
			txtPerimeterPol.Name = "tsteBoWidth";
			txtPerimeterPol.ReadOnly = false;
			txtPerimeterPol.Size = new Size(111, 20);
			txtPerimeterPol.SP_Allow_Negatif = false;
			txtPerimeterPol.SP_Nb_Decimale = 2;
			txtPerimeterPol.SP_Type = Core.Base.Enums.MeasurementType.Dimension;
			txtPerimeterPol.SP_Unite = Core.Base.Enums.Unite.Metrique;
			txtPerimeterPol.SP_UniteObject = 0;
			txtPerimeterPol.SP_Val = 0.0;
			txtPerimeterPol.TabIndex = 15;
			txtPerimeterPol.TextBoxBackColor = SystemColors.Window;
			txtThicknessPol.BackColor = Color.Transparent;
			txtThicknessPol.DataBindings.Add(new Binding("SP_Val", bindingSource, "ThicknessPol", true, DataSourceUpdateMode.OnPropertyChanged));
			txtThicknessPol.isNull = false;
			txtThicknessPol.Location = new Point(216, 116);
			txtThicknessPol.Margin = new Padding(0);
			txtThicknessPol.MaximumSize = new Size(1000, 100);
			txtThicknessPol.MinimumSize = new Size(60, 20);
			txtThicknessPol.Name = "texteBoxMesure1";
			txtThicknessPol.ReadOnly = false;
			txtThicknessPol.Size = new Size(111, 20);
			txtThicknessPol.SP_Allow_Negatif = false;
			txtThicknessPol.SP_Nb_Decimale = 2;
			txtThicknessPol.SP_Type = Core.Base.Enums.MeasurementType.Dimension;
			txtThicknessPol.SP_Unite = Core.Base.Enums.Unite.Metrique;
			txtThicknessPol.SP_UniteObject = 0;
			txtThicknessPol.SP_Val = 0.0;
			txtThicknessPol.TabIndex = 14;
			txtThicknessPol.TextBoxBackColor = SystemColors.Window;
			txtWidthPol.BackColor = Color.Transparent;
			txtWidthPol.DataBindings.Add(new Binding("SP_Val", bindingSource, "WidthPol", true));
			txtWidthPol.isNull = false;
			txtWidthPol.Location = new Point(216, 87);
			txtWidthPol.Margin = new Padding(0);
			txtWidthPol.MaximumSize = new Size(1000, 100);
			txtWidthPol.MinimumSize = new Size(60, 20);
			txtWidthPol.Name = "texteBoxMesure2";
			txtWidthPol.ReadOnly = false;
			txtWidthPol.Size = new Size(111, 20);
			txtWidthPol.SP_Allow_Negatif = false;
			txtWidthPol.SP_Nb_Decimale = 2;
			txtWidthPol.SP_Type = Core.Base.Enums.MeasurementType.Dimension;
			txtWidthPol.SP_Unite = Core.Base.Enums.Unite.Metrique;
			txtWidthPol.SP_UniteObject = 0;
			txtWidthPol.SP_Val = 0.0;
			txtWidthPol.TabIndex = 13;
			txtWidthPol.TextBoxBackColor = SystemColors.Window;
			txtLengthPol.BackColor = Color.Transparent;
			txtLengthPol.DataBindings.Add(new Binding("SP_Val", bindingSource, "LengthPol", true, DataSourceUpdateMode.OnPropertyChanged));
			txtLengthPol.isNull = false;
			txtLengthPol.Location = new Point(216, 58);
			txtLengthPol.Margin = new Padding(0);
			txtLengthPol.MaximumSize = new Size(1000, 100);
			txtLengthPol.MinimumSize = new Size(60, 20);
			txtLengthPol.Name = "texteBoxMesure3";
			txtLengthPol.ReadOnly = false;
			txtLengthPol.Size = new Size(111, 20);
			txtLengthPol.SP_Allow_Negatif = false;
			txtLengthPol.SP_Nb_Decimale = 2;
			txtLengthPol.SP_Type = Core.Base.Enums.MeasurementType.Dimension;
			txtLengthPol.SP_Unite = Core.Base.Enums.Unite.Metrique;
			txtLengthPol.SP_UniteObject = 0;
			txtLengthPol.SP_Val = 0.0;
			txtLengthPol.TabIndex = 12;
			txtLengthPol.TextBoxBackColor = SystemColors.Window;
			txtPerimeterMetric.BackColor = Color.Transparent;
			txtPerimeterMetric.DataBindings.Add(new Binding("SP_Val", bindingSource, "PerimeterMetric", true, DataSourceUpdateMode.OnPropertyChanged));
			txtPerimeterMetric.isNull = false;
			txtPerimeterMetric.Location = new Point(90, 145);
			txtPerimeterMetric.Margin = new Padding(0);
			txtPerimeterMetric.MaximumSize = new Size(1000, 100);
			txtPerimeterMetric.MinimumSize = new Size(60, 20);
			txtPerimeterMetric.Name = "texteBoxMesure4";
			txtPerimeterMetric.ReadOnly = false;
			txtPerimeterMetric.Size = new Size(111, 20);
			txtPerimeterMetric.SP_Allow_Negatif = false;
			txtPerimeterMetric.SP_Nb_Decimale = 2;
			txtPerimeterMetric.SP_Type = Core.Base.Enums.MeasurementType.Dimension;
			txtPerimeterMetric.SP_Unite = Core.Base.Enums.Unite.Metrique;
			txtPerimeterMetric.SP_UniteObject = 0;
			txtPerimeterMetric.SP_Val = 0.0;
			txtPerimeterMetric.TabIndex = 11;
			txtPerimeterMetric.TextBoxBackColor = SystemColors.Window;
			txtThicknessMetric.BackColor = Color.Transparent;
			txtThicknessMetric.DataBindings.Add(new Binding("SP_Val", bindingSource, "ThicknessMetric", true, DataSourceUpdateMode.OnPropertyChanged));
			txtThicknessMetric.isNull = false;
			txtThicknessMetric.Location = new Point(90, 116);
			txtThicknessMetric.Margin = new Padding(0);
			txtThicknessMetric.MaximumSize = new Size(1000, 100);
			txtThicknessMetric.MinimumSize = new Size(60, 20);
			txtThicknessMetric.Name = "texteBoxMesure5";
			txtThicknessMetric.ReadOnly = false;
			txtThicknessMetric.Size = new Size(111, 20);
			txtThicknessMetric.SP_Allow_Negatif = false;
			txtThicknessMetric.SP_Nb_Decimale = 2;
			txtThicknessMetric.SP_Type = Core.Base.Enums.MeasurementType.Dimension;
			txtThicknessMetric.SP_Unite = Core.Base.Enums.Unite.Metrique;
			txtThicknessMetric.SP_UniteObject = 0;
			txtThicknessMetric.SP_Val = 0.0;
			txtThicknessMetric.TabIndex = 10;
			txtThicknessMetric.TextBoxBackColor = SystemColors.Window;
			txtWidthMetric.BackColor = Color.Transparent;
			txtWidthMetric.DataBindings.Add(new Binding("SP_Val", bindingSource, "WidthMetric", true, DataSourceUpdateMode.OnPropertyChanged));
			txtWidthMetric.isNull = false;
			txtWidthMetric.Location = new Point(90, 87);
			txtWidthMetric.Margin = new Padding(0);
			txtWidthMetric.MaximumSize = new Size(1000, 100);
			txtWidthMetric.MinimumSize = new Size(60, 20);
			txtWidthMetric.Name = "texteBoxMesure6";
			txtWidthMetric.ReadOnly = false;
			txtWidthMetric.Size = new Size(111, 20);
			txtWidthMetric.SP_Allow_Negatif = false;
			txtWidthMetric.SP_Nb_Decimale = 2;
			txtWidthMetric.SP_Type = Core.Base.Enums.MeasurementType.Dimension;
			txtWidthMetric.SP_Unite = Core.Base.Enums.Unite.Metrique;
			txtWidthMetric.SP_UniteObject = 0;
			txtWidthMetric.SP_Val = 0.0;
			txtWidthMetric.TabIndex = 9;
			txtWidthMetric.TextBoxBackColor = SystemColors.Window;
			txtLengthMetric.BackColor = Color.Transparent;
			txtLengthMetric.DataBindings.Add(new Binding("SP_Val", bindingSource, "LengthMetric", true, DataSourceUpdateMode.OnPropertyChanged));
			txtLengthMetric.isNull = false;
			txtLengthMetric.Location = new Point(90, 58);
			txtLengthMetric.Margin = new Padding(0);
			txtLengthMetric.MaximumSize = new Size(1000, 100);
			txtLengthMetric.MinimumSize = new Size(60, 20);
			txtLengthMetric.Name = "texteBoxMesure7";
			txtLengthMetric.ReadOnly = false;
			txtLengthMetric.Size = new Size(111, 20);
			txtLengthMetric.SP_Allow_Negatif = false;
			txtLengthMetric.SP_Nb_Decimale = 2;
			txtLengthMetric.SP_Type = Core.Base.Enums.MeasurementType.Dimension;
			txtLengthMetric.SP_Unite = Core.Base.Enums.Unite.Metrique;
			txtLengthMetric.SP_UniteObject = 0;
			txtLengthMetric.SP_Val = 0.0;
			txtLengthMetric.TabIndex = 8;
			txtLengthMetric.TextBoxBackColor = SystemColors.Window;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Inherit;
			ClientSize = new Size(347, 189);
			Controls.Add(panelEx);
			Name = "FormDetailsBizLen";
			Text = "FormDetailsBizLen";
			Shown += FormDetailsBizLen_Shown;
			panelEx.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)bindingSource).EndInit();
			ResumeLayout(performLayout: false);
		}
	}
}
