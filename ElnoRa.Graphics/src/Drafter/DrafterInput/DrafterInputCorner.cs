/*
 * A WinForms drafting panel that takes one measured number from an SpMeasureInput and keeps it as
 * the confirmed Value. Editing the input shows the confirm button. Enter or that button stores the
 * number, swaps in the clear button and moves focus to the parent control. The clear button resets
 * both the stored number and the input. HandleEvents and UnHandleEvents, overridden from the base
 * class, attach and detach all four handlers as a pair.
 */
using DevComponents.DotNetBar;
using devDept.Geometry;
using devDept.Graphics;
using devDept.Serialization;
using ElnoRa.Graphics.Tools;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElnoRa.Graphics.Drafter.DrafterInput
{
	/// <summary>
	/// Corner value input panel. Value holds only the last confirmed number, not the text being
	/// edited, and reads 0 until something is confirmed.
	/// </summary>
	public class DrafterInputCorner : DrafterInputBase
	{
		/// <summary>
		/// Backing field for Value, written only by the confirm handler and the clear button.
		/// </summary>
		private double radio;

		private IContainer components;

		private SpMeasureInput measureInput1;

		private LabelX labelX1;

		private ButtonX buttonUp;

		private ButtonX buttonDesUp;

		public double Value
		{
			get
			{
				return this.radio;
			}
		}

		public DrafterInputCorner(DraftMode draftMode, BindingList<Point3D> draftingPoints, BindingEntityList selectedEntities, Unite unit)
			: base(draftMode, draftingPoints, selectedEntities, unit)
		{
			this.InitializeComponent();
			// The unit handed to the base class is also given to the measure input so it reads
			// values in the same unit.
			this.measureInput1.Unit = unit;
			this.radio = 0;
		}

		protected override void HandleEvents()
		{
			base.HandleEvents();
			this.measureInput1.KeyEnterPressed += new EventHandler(this.measureInput1_KeyEnterPressed);
			// The confirm button shares the Enter handler, so both paths store the value the same
			// way.
			this.buttonDesUp.Click += new EventHandler(this.measureInput1_KeyEnterPressed);
			this.measureInput1.PropertyChanged += new PropertyChangedEventHandler(this.measureInput1_PropertyChanged);
			this.buttonUp.Click += new EventHandler(this.buttonUp_Click);
		}

		protected override void UnHandleEvents()
		{
			base.UnHandleEvents();
			// Each removal must mirror a subscription in HandleEvents, or handlers stay attached
			// after unhooking.
			this.measureInput1.KeyEnterPressed -= new EventHandler(this.measureInput1_KeyEnterPressed);
			this.buttonDesUp.Click -= new EventHandler(this.measureInput1_KeyEnterPressed);
			this.measureInput1.PropertyChanged -= new PropertyChangedEventHandler(this.measureInput1_PropertyChanged);
			this.buttonUp.Click -= new EventHandler(this.buttonUp_Click);
		}

		private void measureInput1_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Other property changes of the input are ignored and leave the buttons as they are.
			if (e.PropertyName == "Value")
			{
				// Any edit marks the value as pending: the confirm button shows and the clear
				// button hides until it is confirmed.
				this.buttonDesUp.Visible = true;
				this.buttonUp.Visible = false;
			}
		}

		private void measureInput1_KeyEnterPressed(object sender, EventArgs e)
		{
			double? value;
			this.buttonDesUp.Visible = false;
			this.buttonUp.Visible = true;
			// An empty input stores 0 rather than keeping the previous value.
			if (this.measureInput1.Value != null)
			{
				value = this.measureInput1.Value;
				// Value was checked for null just above, so this yields the typed number.
				this.radio = value.GetValueOrDefault();
			}
			else
			{
				this.radio = 0;
			}
			// Focus leaves the input for the containing control once a value is stored.
			base.Parent.Focus();
		}

		private void buttonUp_Click(object sender, EventArgs e)
		{
			// The stored number is reset before the input is emptied.
			this.radio = 0;
			// If clearing the input raises a Value change, the hides below run after it, so both
			// buttons end hidden.
			this.measureInput1.Value = null;
			this.buttonUp.Visible = false;
			((Control)this.buttonDesUp).Visible = false;
			((Control)this.measureInput1).Focus();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. Both buttons start hidden, so neither shows before the first edit. The
		/// confirm button sits at x 163 and the clear button at x 189, on the input's row.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(DrafterInputCorner));
			this.measureInput1 = new SpMeasureInput();
			this.labelX1 = new LabelX();
			this.buttonUp = new ButtonX();
			this.buttonDesUp = new ButtonX();
			((Control)this.panelEx1).SuspendLayout();
			((Control)this).SuspendLayout();
			((Control)this.labelX1).Location = new Point(9, 5);
			((Control)this.labelX1).Name = "labelX1";
			((Control)this.labelX1).Size = new Size(75, 23);
			((Control)this.labelX1).TabIndex = 11;
			((Control)this.labelX1).Text = "Valor";
			((Control)this.measureInput1).Location = new Point(34, 34);
			((Control)this.measureInput1).Margin = new Padding(0);
			((Control)this.measureInput1).MaximumSize = new Size(1000, 20);
			((Control)this.measureInput1).MinimumSize = new Size(60, 20);
			((Control)this.measureInput1).Name = "measureInput1";
			((Control)this.measureInput1).Size = new Size(149, 20);
			((Control)this.measureInput1).TabIndex = 13;
			this.measureInput1.TextBoxBackColor = SystemColors.Window;
			this.measureInput1.Value = null;
			((Control)this.buttonUp).AccessibleRole = AccessibleRole.PushButton;
			this.buttonUp.ColorTable = eButtonColor.OrangeWithBackground;
			this.buttonUp.Image = (Image)componentResourceManager.GetObject("buttonUp.Image");
			((Control)this.buttonUp).Location = new Point(189, 34);
			((Control)this.buttonUp).Name = "buttonUp";
			((Control)this.buttonUp).Size = new Size(20, 20);
			this.buttonUp.Style = eDotNetBarStyle.StyleManagerControlled;
			((Control)this.buttonUp).TabIndex = 18;
			this.buttonUp.Tooltip = "Desassinalar valor";
			((Control)this.buttonUp).Visible = false;
			((Control)this.buttonDesUp).AccessibleRole = AccessibleRole.PushButton;
			this.buttonDesUp.ColorTable = eButtonColor.OrangeWithBackground;
			this.buttonDesUp.Image = (Image)componentResourceManager.GetObject("buttonDesUp.Image");
			((Control)this.buttonDesUp).Location = new Point(163, 34);
			((Control)this.buttonDesUp).Name = "buttonDesUp";
			((Control)this.buttonDesUp).Size = new Size(20, 20);
			this.buttonDesUp.Style = eDotNetBarStyle.StyleManagerControlled;
			((Control)this.buttonDesUp).TabIndex = 17;
			this.buttonDesUp.Tooltip = "Assinalar valor";
			((Control)this.buttonDesUp).Visible = false;
			this.panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panelEx1.Style.Border = eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
			((Control)this.panelEx1).Controls.Add((Control)this.buttonUp);
			((Control)this.panelEx1).Controls.Add((Control)this.buttonDesUp);
			((Control)this.panelEx1).Controls.Add((Control)this.measureInput1);
			((Control)this.panelEx1).Controls.Add((Control)this.labelX1);
			((Control)this.panelEx1).Size = new Size(215, 58);
			this.panelEx1.Style.Alignment = StringAlignment.Center;
			this.panelEx1.Style.GradientAngle = 90;
			this.panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			((Control)this.measureInput1).BackColor = Color.Transparent;
			base.Name = "DrafterInputCorner";
			base.Size = new Size(215, 58);
			base.Controls.SetChildIndex((Control)this.panelEx1, 0);
			((Control)this.panelEx1).ResumeLayout(false);
			((Control)this).ResumeLayout(false);
		}
	}
}
