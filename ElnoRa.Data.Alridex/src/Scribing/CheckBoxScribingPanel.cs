/*
 * A WinForms control that edits three boolean flags of a single ScribingLine through data-bound
 * checkboxes and re-raises that line's changes as its own PropertyChanged. Assigning ScribingLine
 * moves the event subscription from the old line to the new one and points the binding source at
 * the new instance. Each checkbox toggle is pushed to the line, and the line's own change
 * notification then reaches this control's subscribers as a "ScribingLine" change.
 * InitializeComponent builds and binds the controls first, and only then does the constructor
 * replace their captions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base;
using ValvoNia.Cad.Scribing;
using ValvoNia.UI;
using Traduction = ValvoNia.Base.Traduction;

namespace ElnoRa.Data.Alridex.Scribing
{
	/// <summary>
	/// Three checkboxes bound to IsStart, IsMiddle and IsEnd of the current line, written back as
	/// soon as each is toggled.
	/// </summary>
	public class CheckBoxScribingPanel : SpUserControl, INotifyPropertyChanged
	{
		/// <summary>
		/// Backing field, null until first assigned; the setter keeps it, the binding source and
		/// the event subscription in step.
		/// </summary>
		private ScribingLine scribingLine;

		private PropertyChangedEventHandler propertyChanged;

		private IContainer components;

		private PanelEx pnlMain;

		private CheckBoxX chkStart;

		private CheckBoxX chkEnd;

		private CheckBoxX chkMiddle;

		/// <summary>
		/// Its DataSource starts as the ScribingLine type, which only gives the bindings a schema,
		/// and is replaced by the actual instance whenever ScribingLine is set.
		/// </summary>
		public BindingSource scribingLineBindingSource;

		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChanged;
				// Lock-free subscribe: retry until no other thread replaced the delegate between
				// the read and the compare-exchange.
				while (true)
				{
					PropertyChangedEventHandler propertyChangedEventHandler2 = propertyChangedEventHandler;
					PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Combine(propertyChangedEventHandler2, value);
					propertyChangedEventHandler = Interlocked.CompareExchange(ref this.propertyChanged, value2, propertyChangedEventHandler2);
					if ((object)propertyChangedEventHandler != propertyChangedEventHandler2)
					{
						continue;
					}
					break;
				}
			}
			// Mirrors add: Delegate.Remove on a snapshot, retried until the compare-exchange
			// succeeds; removing a handler that was never added leaves the delegate as it was.
			remove
			{
				PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChanged;
				while (true)
				{
					PropertyChangedEventHandler propertyChangedEventHandler2 = propertyChangedEventHandler;
					PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Remove(propertyChangedEventHandler2, value);
					propertyChangedEventHandler = Interlocked.CompareExchange(ref this.propertyChanged, value2, propertyChangedEventHandler2);
					if ((object)propertyChangedEventHandler != propertyChangedEventHandler2)
					{
						continue;
					}
					break;
				}
			}
		}

		public ScribingLine ScribingLine
		{
			get
			{
				return this.scribingLine;
			}
			set
			{
				// Same instance is ignored, so the handler is never attached twice and no change
				// is raised.
				if (!ReferenceEquals(value, this.scribingLine))
				{
					if (this.scribingLine != null)
					{
						// Detach from the previous line so it no longer raises changes through
						// this panel.
						this.scribingLine.PropertyChanged -= ScribingLine_PropertyChanged;
					}
					this.scribingLine = value;
					// Setting DataSource rebinds the three checkboxes to the new line; a null
					// value leaves the binding source with no line to edit.
					scribingLineBindingSource.DataSource = value;
					if (this.scribingLine != null)
					{
						this.scribingLine.PropertyChanged += ScribingLine_PropertyChanged;
					}
					// Raised only after the new line is bound and subscribed, so listeners that
					// read the property see the new line.
					OnPropertyChanged("ScribingLine");
				}
			}
		}

		public CheckBoxScribingPanel()
		{
			InitializeComponent();
			// Must follow InitializeComponent, because these translated captions overwrite the
			// literal texts set there.
			chkStart.Text = Traduction.TradWord("Start");
			chkMiddle.Text = Traduction.TradWord("Middle");
			chkEnd.Text = Traduction.TradWord("End");
		}

		private void ScribingLine_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Any change on the line, including a checkbox write-back, is reported as a change of
			// ScribingLine itself.
			OnPropertyChanged("ScribingLine");
		}

		protected void OnPropertyChanged(string propertyName)
		{
			// Read-then-invoke on the field; with no subscribers nothing is raised.
			if (this.propertyChanged != null)
			{
				this.propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// The binding source was created inside components, so disposing components also disposes
		/// it.
		/// </summary>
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

		/// <summary>
		/// The three checkboxes sit at y 3, 32 and 61 in a panel that fills the control. Each
		/// binding enables formatting and updates the source on every property change.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			pnlMain = new DevComponents.DotNetBar.PanelEx();
			chkMiddle = new DevComponents.DotNetBar.Controls.CheckBoxX();
			chkEnd = new DevComponents.DotNetBar.Controls.CheckBoxX();
			chkStart = new DevComponents.DotNetBar.Controls.CheckBoxX();
			scribingLineBindingSource = new System.Windows.Forms.BindingSource(components);
			pnlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)scribingLineBindingSource).BeginInit();
			this.SuspendLayout();
			pnlMain.Controls.Add(chkEnd);
			pnlMain.Controls.Add(chkMiddle);
			pnlMain.Controls.Add(chkStart);
			pnlMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			pnlMain.CanvasColor = SystemColors.Control;
			pnlMain.DisabledBackColor = Color.Empty;
			pnlMain.Dock = DockStyle.Fill;
			pnlMain.Location = new System.Drawing.Point(0, 0);
			pnlMain.Name = "pnlMain";
			pnlMain.Size = new System.Drawing.Size(76, 94);
			pnlMain.Style.Alignment = StringAlignment.Center;
			pnlMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			pnlMain.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			pnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			pnlMain.Style.GradientAngle = 90;
			pnlMain.TabIndex = 0;
			chkMiddle.DataBindings.Add(new System.Windows.Forms.Binding("Checked", scribingLineBindingSource, "IsMiddle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			chkMiddle.Location = new System.Drawing.Point(3, 32);
			chkMiddle.Name = "chkMiddle";
			chkMiddle.Size = new System.Drawing.Size(100, 23);
			chkMiddle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			chkMiddle.TabIndex = 1;
			chkMiddle.Text = "Middle";
			chkMiddle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			chkEnd.DataBindings.Add(new System.Windows.Forms.Binding("Checked", scribingLineBindingSource, "IsEnd", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			chkEnd.Location = new System.Drawing.Point(3, 61);
			chkEnd.Name = "chkEnd";
			chkEnd.Size = new System.Drawing.Size(100, 23);
			chkEnd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			chkEnd.TabIndex = 2;
			chkEnd.Text = "End";
			chkEnd.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			chkStart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			chkStart.DataBindings.Add(new System.Windows.Forms.Binding("Checked", scribingLineBindingSource, "IsStart", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			chkStart.Location = new System.Drawing.Point(3, 3);
			chkStart.Name = "chkStart";
			chkStart.Size = new System.Drawing.Size(100, 23);
			chkStart.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			chkStart.TabIndex = 0;
			chkStart.Text = "Start";
			scribingLineBindingSource.DataSource = typeof(ScribingLine);
			base.Controls.Add(pnlMain);
			base.Name = "CheckBoxScribingPanel";
			base.Size = new System.Drawing.Size(76, 94);
			pnlMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)scribingLineBindingSource).EndInit();
			this.ResumeLayout(false);
		}
	}
}
