/*
 * Compares a cutting plan's expected bar with a stock item and flags each mismatch. Callers fill
 * the properties through their internal setters. Each time the control becomes visible,
 * OnVisibleChanged builds a new unit converter and clears stale found values. It then writes the
 * expected row and tracking id, and chooses between the not-found message and a field-by-field
 * comparison. The hasError field links successive shows: ShowValidationErrors sets it when
 * anything is flagged, and ClearFound uses it on the next show to blank and recolour the found
 * row.
 */
using Traduction = ValvoNia.Base.Traduction;
using System;
using System.Drawing;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using ZalneBex.Enums.Stock;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Interfaces;

namespace ElnoRa.Stock
{
	/// <summary>
	/// Panel comparing the bar a cutting plan expected with the stock item found. Callers set
	/// ViewFbkRow, BadCheckResult, BadStockInfo, TrackId and Unit before showing it; the display is
	/// rebuilt from them each time it becomes visible.
	/// </summary>
	public class StockRefSummControl : SpUserControl
	{
		/// <summary>
		/// Copy of ViewFbkRow taken at each show. ShowExpected reads only this copy, so it must be
		/// non-null whenever the control becomes visible.
		/// </summary>
		private INestingFeedbackInfo feedbackInfo;

		/// <summary>
		/// Set only by ShowValidationErrors and reset by ClearFound. After ClearFound runs it is
		/// always false, so the not-found path leaves it false.
		/// </summary>
		private bool hasError = false;

		/// <summary>
		/// Null until the first show. FormatLength dereferences it, so no length can be formatted
		/// before OnVisibleChanged has run with Visible true.
		/// </summary>
		private UnitConverter unitConverter;

		private INestingFeedbackInfo viewFbkRow;

		private ValidationError badCheckResult;

		private StockInfo badStockInfo;

		private string trackId;

		private Unite unit;

		private global::System.ComponentModel.IContainer components;

		private DevComponents.DotNetBar.PanelEx pnlMain;

		private DevComponents.DotNetBar.PanelEx pnlFooter;

		private DevComponents.DotNetBar.PanelEx pnlHeader;

		private DevComponents.DotNetBar.PanelEx pnlBody;

		internal DevComponents.DotNetBar.PanelEx pnlSum;

		internal DevComponents.DotNetBar.LabelX lblTitle;

		internal DevComponents.DotNetBar.LabelX lblRemnant;

		internal DevComponents.DotNetBar.LabelX lblExpectedProfile;

		internal DevComponents.DotNetBar.LabelX lblExpectedMaterial;

		internal DevComponents.DotNetBar.LabelX lblExpectedRemnant;

		internal DevComponents.DotNetBar.LabelX lblExpectedLength;

		internal DevComponents.DotNetBar.LabelX lblIndex;

		internal DevComponents.DotNetBar.LabelX lblExpectedJob;

		internal DevComponents.DotNetBar.LabelX lblNest;

		internal DevComponents.DotNetBar.LabelX lblExpectedNest;

		internal DevComponents.DotNetBar.LabelX lblJob;

		internal DevComponents.DotNetBar.LabelX lblExpectedIdt;

		internal DevComponents.DotNetBar.LabelX lblLen;

		internal DevComponents.DotNetBar.LabelX lblPrf;

		internal DevComponents.DotNetBar.LabelX lblMaterial;

		internal DevComponents.DotNetBar.PanelEx pnlTrackId;

		internal DevComponents.DotNetBar.LabelX lblTrackingIdLabel;

		internal DevComponents.DotNetBar.LabelX lblTrackId;

		internal DevComponents.DotNetBar.PanelEx pnlDelta;

		internal DevComponents.DotNetBar.LabelX lblFoundRemnant;

		internal DevComponents.DotNetBar.LabelX lblError;

		internal DevComponents.DotNetBar.LabelX lblFoundProfile;

		internal DevComponents.DotNetBar.LabelX lblFoundMaterial;

		internal DevComponents.DotNetBar.LabelX lblFoundLength;

		internal DevComponents.DotNetBar.PanelEx pnlOtherErr;

		internal DevComponents.DotNetBar.LabelX lblErrorOther;

		internal DevComponents.DotNetBar.Validator.Highlighter highlighter;

		public INestingFeedbackInfo ViewFbkRow
		{
			get
			{
				return viewFbkRow;
			}
			internal set
			{
				viewFbkRow = value;
			}
		}

		public ValidationError BadCheckResult
		{
			get
			{
				return badCheckResult;
			}
			internal set
			{
				badCheckResult = value;
			}
		}

		public StockInfo BadStockInfo
		{
			get
			{
				return badStockInfo;
			}
			internal set
			{
				badStockInfo = value;
			}
		}

		public string TrackId
		{
			get
			{
				return trackId;
			}
			internal set
			{
				trackId = value;
			}
		}

		public Unite Unit
		{
			get
			{
				return unit;
			}
			internal set
			{
				unit = value;
			}
		}

		/// <summary>
		/// Values assigned here are not read again until OnVisibleChanged, so they can be set in
		/// any order before the control is shown.
		/// </summary>
		public StockRefSummControl()
		{
			// Outside design mode, the header text is translated and the other-error panel's text
			// and border are cleared. Every expected and found value label gets the Control system
			// colour as background, so only the fore colour marks a mismatch.
			Color val = default(Color);
			InitializeComponent();
			if (!DesignMode)
			{
				pnlHeader.Text = Traduction.TradWord(cp.eab(28839));
				pnlOtherErr.Text = string.Empty;
				pnlOtherErr.Style.BorderWidth = 0;
				val = SystemColors.Control;
				lblExpectedJob.BackColor = val;
				lblExpectedNest.BackColor = val;
				lblExpectedIdt.BackColor = val;
				lblExpectedProfile.BackColor = val;
				lblExpectedMaterial.BackColor = val;
				lblExpectedLength.BackColor = val;
				lblExpectedRemnant.BackColor = val;
				lblFoundProfile.BackColor = val;
				lblFoundMaterial.BackColor = val;
				lblFoundLength.BackColor = val;
				lblFoundRemnant.BackColor = val;
			}
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			// The base handler runs first so the usual VisibleChanged event still fires. Hiding
			// the control only raises the event and leaves every label as it was.
			base.OnVisibleChanged(e);
			if (base.Visible)
			{
				// The converter is rebuilt on every show so a Unit changed since the last show
				// takes effect. It formats with 2 decimals, so every length below uses the current
				// unit.
				unitConverter = new UnitConverter(2, DecimalSeparator.SYSTEM, Unit, MeasurementType.Absolute);
				feedbackInfo = ViewFbkRow;
				// ClearFound runs before the new result is drawn so red text and values from the
				// previous item do not carry over.
				ClearFound();
				// The expected row is rewritten from feedbackInfo on every show, so it needs no
				// clearing step of its own.
				ShowExpected();
				ShowTrackId(TrackId);
				// NotFound is tested by equality, not as a flag, so a value combining NotFound
				// with other bits goes to ShowValidationErrors instead.
				if (BadCheckResult == ValidationError.NotFound)
				{
					ShowStockError(BadCheckResult);
				}
				else
				{
					// This path reads BadStockInfo's Length and ExpectedRemnantLength through
					// .Value, so both must have a value whenever the result is not exactly
					// NotFound.
					ShowValidationErrors(BadCheckResult, BadStockInfo);
				}
			}
		}

		/// <summary>
		/// Number, separator and translated unit name are joined and then trimmed, so an empty unit
		/// name leaves no trailing separator.
		/// </summary>
		private string FormatLength(double value)
		{
			return (unitConverter.SetVal(value) + cp.eab(30533) + Traduction.TradWord(unitConverter.sLibUnit())).ToTrim();
		}

		/// <summary>
		/// Sheet and bar numbers are shown with plain ToString, with no unit or decimals. Only the
		/// bar length and remnant go through FormatLength and the current unit.
		/// </summary>
		private void ShowExpected()
		{
			lblExpectedJob.Text = feedbackInfo.FabjobName;
			DevComponents.DotNetBar.LabelX labelX = lblExpectedNest;
			// One int local is reused for both the sheet number and the bar index before each is
			// converted to text.
			int nestingCuttingSheet = feedbackInfo.NestingCuttingSheet;
			labelX.Text = nestingCuttingSheet.ToString();
			DevComponents.DotNetBar.LabelX labelX2 = lblExpectedIdt;
			nestingCuttingSheet = feedbackInfo.NestingBarIdt;
			labelX2.Text = nestingCuttingSheet.ToString();
			lblExpectedProfile.Text = feedbackInfo.NestingProfileName;
			lblExpectedMaterial.Text = feedbackInfo.NestingMaterialName;
			lblExpectedLength.Text = FormatLength(feedbackInfo.NestingBarLength);
			lblExpectedRemnant.Text = FormatLength(feedbackInfo.NestingBarRemnant);
		}

		private void ShowTrackId(string trackId)
		{
			lblTrackId.Text = trackId;
		}

		/// <summary>
		/// Fills only text; ShowValidationErrors sets the colours right after. Found values are
		/// therefore only written on the comparison path.
		/// </summary>
		private void ShowFound(StockInfo stockInfo)
		{
			lblFoundProfile.Text = stockInfo.Profile;
			lblFoundMaterial.Text = stockInfo.Material;
			lblFoundLength.Text = FormatLength(stockInfo.Length.Value);
			lblFoundRemnant.Text = FormatLength(stockInfo.ExpectedRemnantLength.Value);
		}

		/// <summary>
		/// Each field is set to red or black on every call, so the colours depend only on the
		/// current error value. A length error and a remnant error both mark the length label; the
		/// remnant label is never coloured.
		/// </summary>
		private void ShowValidationErrors(ValidationError error, StockInfo stockInfo)
		{
			// Resetting the flag first means it ends true only if this call flags a field or a
			// status.
			hasError = false;
			lblError.Visible = true;
			pnlDelta.Visible = true;
			pnlOtherErr.Visible = false;
			lblErrorOther.BackColor = Color.Transparent;
			lblErrorOther.ForeColor = Color.Black;
			// Text is filled before colouring. For example, with Profile and Locked both set,
			// profile shows red, material and length black, and the locked message appears in
			// white on dark red. AlreadyUsed is then never checked.
			ShowFound(stockInfo);
			if (error.HasFlag(ValidationError.Profile))
			{
				lblFoundProfile.ForeColor = Color.Red;
				hasError = true;
			}
			else
			{
				lblFoundProfile.ForeColor = Color.Black;
			}
			if (error.HasFlag(ValidationError.Material))
			{
				lblFoundMaterial.ForeColor = Color.Red;
				hasError = true;
			}
			else
			{
				lblFoundMaterial.ForeColor = Color.Black;
			}
			if (error.HasFlag(ValidationError.Length) || error.HasFlag(ValidationError.Remnant))
			{
				lblFoundLength.ForeColor = Color.Red;
				hasError = true;
			}
			else
			{
				lblFoundLength.ForeColor = Color.Black;
			}
			// Locked is checked before AlreadyUsed and returns early, so when both bits are set
			// only the locked message is shown.
			if (error.HasFlag(ValidationError.Locked))
			{
				hasError = true;
				pnlOtherErr.Visible = true;
				lblErrorOther.Text = Traduction.TradWord(cp.eab(30557));
				lblErrorOther.ForeColor = Color.White;
				lblErrorOther.BackColor = Color.DarkRed;
				return;
			}
			// Reached only when Locked is clear. It uses the same white-on-dark-red style as the
			// locked message but a different translated text.
			if (error.HasFlag(ValidationError.AlreadyUsed))
			{
				hasError = true;
				pnlOtherErr.Visible = true;
				lblErrorOther.Text = Traduction.TradWord(cp.eab(30496));
				lblErrorOther.ForeColor = Color.White;
				lblErrorOther.BackColor = Color.DarkRed;
			}
		}

		/// <summary>
		/// Hides the comparison row entirely: with no stock item there are no found values to show.
		/// </summary>
		private void ShowStockError(ValidationError error)
		{
			// The text is dark red on a transparent background, unlike the inverted style used for
			// Locked and AlreadyUsed. It therefore looks different from those messages even though
			// it uses the same label.
			pnlDelta.Visible = false;
			pnlOtherErr.Visible = true;
			// The background must be reset here because a previous Locked or AlreadyUsed result
			// left it dark red.
			lblErrorOther.BackColor = Color.Transparent;
			lblErrorOther.ForeColor = Color.DarkRed;
			if (error == ValidationError.NotFound)
			{
				lblErrorOther.Text = Traduction.TradWord(cp.eab(30694));
			}
			else
			{
				lblErrorOther.Text = Traduction.TradWord(cp.eab(30711));
			}
		}

		private void ClearFound()
		{
			// Only runs when the last ShowValidationErrors call flagged a mismatch. After a clean
			// comparison the old found values stay until ShowFound overwrites them. The remnant
			// label's colour is not reset here because it is never changed.
			if (hasError)
			{
				lblFoundMaterial.ForeColor = Color.Black;
				lblFoundProfile.ForeColor = Color.Black;
				lblFoundLength.ForeColor = Color.Black;
				lblFoundMaterial.Text = string.Empty;
				lblFoundProfile.Text = string.Empty;
				lblFoundLength.Text = string.Empty;
				lblFoundRemnant.Text = string.Empty;
				hasError = false;
			}
		}

		/// <summary>
		/// The designer container is disposed only when managed resources are being released. The
		/// base class then disposes the child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// WinForms docks children from the last added to the first, so pnlHeader takes the top 50
		/// pixels, pnlFooter the bottom 61, and pnlBody fills the 276 between them. Inside pnlBody,
		/// pnlSum docks at 0 with height 110, pnlTrackId at 110 with height 64, and pnlDelta at 174
		/// with height 36. pnlOtherErr fills the remaining 66 from 210. Layout is suspended until
		/// every panel is configured, then resumed without an immediate pass.
		/// </summary>
		private void InitializeComponent()
		{
			pnlMain = new DevComponents.DotNetBar.PanelEx();
			pnlBody = new DevComponents.DotNetBar.PanelEx();
			pnlOtherErr = new DevComponents.DotNetBar.PanelEx();
			lblErrorOther = new DevComponents.DotNetBar.LabelX();
			pnlDelta = new DevComponents.DotNetBar.PanelEx();
			lblFoundRemnant = new DevComponents.DotNetBar.LabelX();
			lblError = new DevComponents.DotNetBar.LabelX();
			lblFoundProfile = new DevComponents.DotNetBar.LabelX();
			lblFoundMaterial = new DevComponents.DotNetBar.LabelX();
			lblFoundLength = new DevComponents.DotNetBar.LabelX();
			pnlTrackId = new DevComponents.DotNetBar.PanelEx();
			lblTrackingIdLabel = new DevComponents.DotNetBar.LabelX();
			lblTrackId = new DevComponents.DotNetBar.LabelX();
			pnlSum = new DevComponents.DotNetBar.PanelEx();
			lblTitle = new DevComponents.DotNetBar.LabelX();
			lblRemnant = new DevComponents.DotNetBar.LabelX();
			lblExpectedProfile = new DevComponents.DotNetBar.LabelX();
			lblExpectedMaterial = new DevComponents.DotNetBar.LabelX();
			lblExpectedRemnant = new DevComponents.DotNetBar.LabelX();
			lblExpectedLength = new DevComponents.DotNetBar.LabelX();
			lblIndex = new DevComponents.DotNetBar.LabelX();
			lblExpectedJob = new DevComponents.DotNetBar.LabelX();
			lblNest = new DevComponents.DotNetBar.LabelX();
			lblExpectedNest = new DevComponents.DotNetBar.LabelX();
			lblJob = new DevComponents.DotNetBar.LabelX();
			lblExpectedIdt = new DevComponents.DotNetBar.LabelX();
			lblLen = new DevComponents.DotNetBar.LabelX();
			lblPrf = new DevComponents.DotNetBar.LabelX();
			lblMaterial = new DevComponents.DotNetBar.LabelX();
			pnlFooter = new DevComponents.DotNetBar.PanelEx();
			pnlHeader = new DevComponents.DotNetBar.PanelEx();
			highlighter = new DevComponents.DotNetBar.Validator.Highlighter();
			pnlMain.SuspendLayout();
			pnlBody.SuspendLayout();
			pnlOtherErr.SuspendLayout();
			pnlDelta.SuspendLayout();
			pnlTrackId.SuspendLayout();
			pnlSum.SuspendLayout();
			SuspendLayout();
			pnlMain.CanvasColor = SystemColors.Control;
			pnlMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			pnlMain.Controls.Add(pnlBody);
			pnlMain.Controls.Add(pnlFooter);
			pnlMain.Controls.Add(pnlHeader);
			pnlMain.DisabledBackColor = Color.Empty;
			pnlMain.Dock = DockStyle.Fill;
			pnlMain.Location = new Point(0, 0);
			pnlMain.Name = cp.eab(24906);
			pnlMain.Size = new Size(885, 387);
			pnlMain.Style.Alignment = StringAlignment.Center;
			pnlMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			pnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			pnlMain.Style.GradientAngle = 90;
			pnlMain.TabIndex = 0;
			pnlBody.CanvasColor = SystemColors.Control;
			pnlBody.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			pnlBody.Controls.Add(pnlOtherErr);
			pnlBody.Controls.Add(pnlDelta);
			pnlBody.Controls.Add(pnlTrackId);
			pnlBody.Controls.Add(pnlSum);
			pnlBody.DisabledBackColor = Color.Empty;
			pnlBody.Dock = DockStyle.Fill;
			pnlBody.Location = new Point(0, 50);
			pnlBody.Name = cp.eab(24686);
			pnlBody.Size = new Size(885, 276);
			pnlBody.Style.Alignment = StringAlignment.Center;
			pnlBody.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			pnlBody.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			pnlBody.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			pnlBody.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			pnlBody.Style.GradientAngle = 90;
			pnlBody.TabIndex = 8;
			pnlOtherErr.CanvasColor = SystemColors.Control;
			pnlOtherErr.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			pnlOtherErr.Controls.Add(lblErrorOther);
			pnlOtherErr.DisabledBackColor = Color.Empty;
			pnlOtherErr.Dock = DockStyle.Fill;
			pnlOtherErr.Location = new Point(0, 210);
			pnlOtherErr.Name = cp.eab(24691);
			pnlOtherErr.Size = new Size(885, 66);
			pnlOtherErr.Style.Alignment = StringAlignment.Center;
			pnlOtherErr.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			pnlOtherErr.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			pnlOtherErr.Style.BorderColor.Color = Color.FromArgb(255, 128, 128);
			pnlOtherErr.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			pnlOtherErr.Style.GradientAngle = 90;
			pnlOtherErr.TabIndex = 2;
			pnlOtherErr.Text = cp.eab(25014);
			pnlOtherErr.Visible = false;
			lblErrorOther.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblErrorOther.Font = new Font(cp.eab(24964), 15.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			lblErrorOther.ForeColor = Color.DarkRed;
			lblErrorOther.Location = new Point(298, 5);
			lblErrorOther.Margin = new Padding(4, 5, 4, 5);
			lblErrorOther.Name = cp.eab(25016);
			lblErrorOther.Size = new Size(486, 51);
			lblErrorOther.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			lblErrorOther.TabIndex = 11;
			pnlDelta.CanvasColor = SystemColors.Control;
			pnlDelta.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			pnlDelta.Controls.Add(lblFoundRemnant);
			pnlDelta.Controls.Add(lblError);
			pnlDelta.Controls.Add(lblFoundProfile);
			pnlDelta.Controls.Add(lblFoundMaterial);
			pnlDelta.Controls.Add(lblFoundLength);
			pnlDelta.DisabledBackColor = Color.Empty;
			pnlDelta.Dock = DockStyle.Top;
			pnlDelta.Location = new Point(0, 174);
			pnlDelta.Name = cp.eab(25041);
			pnlDelta.Size = new Size(885, 36);
			pnlDelta.Style.Alignment = StringAlignment.Center;
			pnlDelta.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			pnlDelta.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			pnlDelta.Style.BorderWidth = 0;
			pnlDelta.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			pnlDelta.Style.GradientAngle = 90;
			pnlDelta.TabIndex = 47;
			lblFoundRemnant.BackColor = SystemColors.Control;
			lblFoundRemnant.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblFoundRemnant.Cursor = Cursors.Arrow;
			lblFoundRemnant.Location = new Point(670, 6);
			lblFoundRemnant.Name = cp.eab(26604);
			lblFoundRemnant.Size = new Size(114, 23);
			lblFoundRemnant.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			lblFoundRemnant.TabIndex = 22;
			lblFoundRemnant.TextAlignment = StringAlignment.Far;
			lblError.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblError.Font = new Font(cp.eab(24964), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblError.ForeColor = Color.DarkRed;
			lblError.Location = new Point(58, 2);
			lblError.Margin = new Padding(4, 5, 4, 5);
			lblError.Name = cp.eab(26323);
			lblError.Size = new Size(222, 31);
			lblError.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			lblError.TabIndex = 2;
			lblError.Text = cp.eab(26282);
			lblError.TextAlignment = StringAlignment.Far;
			lblFoundProfile.BackColor = SystemColors.Control;
			lblFoundProfile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblFoundProfile.Cursor = Cursors.Arrow;
			lblFoundProfile.Location = new Point(298, 6);
			lblFoundProfile.Name = cp.eab(26278);
			lblFoundProfile.Size = new Size(114, 23);
			lblFoundProfile.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			lblFoundProfile.TabIndex = 6;
			lblFoundMaterial.BackColor = SystemColors.Control;
			lblFoundMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblFoundMaterial.Cursor = Cursors.Arrow;
			lblFoundMaterial.Location = new Point(422, 6);
			lblFoundMaterial.Name = cp.eab(26068);
			lblFoundMaterial.Size = new Size(114, 23);
			lblFoundMaterial.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			lblFoundMaterial.TabIndex = 7;
			lblFoundLength.BackColor = SystemColors.Control;
			lblFoundLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblFoundLength.Cursor = Cursors.Arrow;
			lblFoundLength.Location = new Point(546, 6);
			lblFoundLength.Name = cp.eab(26004);
			lblFoundLength.Size = new Size(114, 23);
			lblFoundLength.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			lblFoundLength.TabIndex = 8;
			lblFoundLength.TextAlignment = StringAlignment.Far;
			pnlTrackId.CanvasColor = SystemColors.Control;
			pnlTrackId.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			pnlTrackId.Controls.Add(lblTrackingIdLabel);
			pnlTrackId.Controls.Add(lblTrackId);
			pnlTrackId.DisabledBackColor = Color.Empty;
			pnlTrackId.Dock = DockStyle.Top;
			pnlTrackId.Location = new Point(0, 110);
			pnlTrackId.Name = cp.eab(30597);
			pnlTrackId.Size = new Size(885, 64);
			pnlTrackId.Style.Alignment = StringAlignment.Center;
			pnlTrackId.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			pnlTrackId.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			pnlTrackId.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			pnlTrackId.Style.BorderWidth = 0;
			pnlTrackId.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			pnlTrackId.Style.GradientAngle = 90;
			pnlTrackId.TabIndex = 1;
			lblTrackingIdLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblTrackingIdLabel.Location = new Point(58, 6);
			lblTrackingIdLabel.Name = cp.eab(26572);
			lblTrackingIdLabel.Size = new Size(222, 47);
			lblTrackingIdLabel.TabIndex = 1;
			lblTrackingIdLabel.Text = cp.eab(26537);
			lblTrackingIdLabel.TextAlignment = StringAlignment.Far;
			lblTrackId.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblTrackId.Font = new Font(cp.eab(24964), 15.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			lblTrackId.Location = new Point(298, 6);
			lblTrackId.Name = cp.eab(26534);
			lblTrackId.Size = new Size(486, 47);
			lblTrackId.TabIndex = 0;
			pnlSum.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			pnlSum.Controls.Add(lblTitle);
			pnlSum.Controls.Add(lblRemnant);
			pnlSum.Controls.Add(lblExpectedProfile);
			pnlSum.Controls.Add(lblExpectedMaterial);
			pnlSum.Controls.Add(lblExpectedRemnant);
			pnlSum.Controls.Add(lblExpectedLength);
			pnlSum.Controls.Add(lblIndex);
			pnlSum.Controls.Add(lblExpectedJob);
			pnlSum.Controls.Add(lblNest);
			pnlSum.Controls.Add(lblExpectedNest);
			pnlSum.Controls.Add(lblJob);
			pnlSum.Controls.Add(lblExpectedIdt);
			pnlSum.Controls.Add(lblLen);
			pnlSum.Controls.Add(lblPrf);
			pnlSum.Controls.Add(lblMaterial);
			pnlSum.DisabledBackColor = Color.Empty;
			pnlSum.Dock = DockStyle.Top;
			pnlSum.Location = new Point(0, 0);
			pnlSum.Name = cp.eab(24920);
			pnlSum.Size = new Size(885, 110);
			pnlSum.Style.Alignment = StringAlignment.Center;
			pnlSum.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			pnlSum.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			pnlSum.Style.BorderWidth = 0;
			pnlSum.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			pnlSum.Style.GradientAngle = 90;
			pnlSum.TabIndex = 0;
			lblTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblTitle.Location = new Point(58, 19);
			lblTitle.Margin = new Padding(4, 5, 4, 5);
			lblTitle.Name = cp.eab(26547);
			lblTitle.Size = new Size(222, 43);
			lblTitle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			lblTitle.TabIndex = 0;
			lblTitle.Text = cp.eab(26499);
			lblTitle.TextAlignment = StringAlignment.Far;
			lblRemnant.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblRemnant.Location = new Point(672, 58);
			lblRemnant.Name = cp.eab(26237);
			lblRemnant.Size = new Size(114, 18);
			lblRemnant.TabIndex = 23;
			lblRemnant.Text = cp.eab(26230);
			lblRemnant.TextAlignment = StringAlignment.Far;
			lblExpectedProfile.BackColor = SystemColors.Control;
			lblExpectedProfile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblExpectedProfile.Cursor = Cursors.Arrow;
			lblExpectedProfile.Location = new Point(298, 82);
			lblExpectedProfile.Name = cp.eab(25880);
			lblExpectedProfile.Size = new Size(114, 23);
			lblExpectedProfile.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			lblExpectedProfile.TabIndex = 3;
			lblExpectedMaterial.BackColor = SystemColors.Control;
			lblExpectedMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblExpectedMaterial.Cursor = Cursors.Arrow;
			lblExpectedMaterial.Location = new Point(422, 82);
			lblExpectedMaterial.Name = cp.eab(26081);
			lblExpectedMaterial.Size = new Size(114, 23);
			lblExpectedMaterial.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			lblExpectedMaterial.TabIndex = 4;
			lblExpectedRemnant.BackColor = SystemColors.Control;
			lblExpectedRemnant.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblExpectedRemnant.Cursor = Cursors.Arrow;
			lblExpectedRemnant.Location = new Point(670, 82);
			lblExpectedRemnant.Name = cp.eab(26188);
			lblExpectedRemnant.Size = new Size(114, 23);
			lblExpectedRemnant.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			lblExpectedRemnant.TabIndex = 21;
			lblExpectedRemnant.TextAlignment = StringAlignment.Far;
			lblExpectedLength.BackColor = SystemColors.Control;
			lblExpectedLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblExpectedLength.Cursor = Cursors.Arrow;
			lblExpectedLength.Location = new Point(546, 82);
			lblExpectedLength.Name = cp.eab(26164);
			lblExpectedLength.Size = new Size(114, 23);
			lblExpectedLength.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			lblExpectedLength.TabIndex = 5;
			lblExpectedLength.TextAlignment = StringAlignment.Far;
			lblIndex.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblIndex.Location = new Point(727, 5);
			lblIndex.Name = cp.eab(26252);
			lblIndex.Size = new Size(57, 18);
			lblIndex.TabIndex = 20;
			lblIndex.Text = cp.eab(26267);
			lblIndex.TextAlignment = StringAlignment.Far;
			lblExpectedJob.BackColor = SystemColors.Control;
			lblExpectedJob.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblExpectedJob.Cursor = Cursors.Arrow;
			lblExpectedJob.Location = new Point(298, 29);
			lblExpectedJob.Name = cp.eab(25965);
			lblExpectedJob.Size = new Size(299, 23);
			lblExpectedJob.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			lblExpectedJob.TabIndex = 12;
			lblNest.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblNest.Location = new Point(603, 5);
			lblNest.Name = cp.eab(26490);
			lblNest.Size = new Size(114, 18);
			lblNest.TabIndex = 19;
			lblNest.Text = cp.eab(26448);
			lblExpectedNest.BackColor = SystemColors.Control;
			lblExpectedNest.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblExpectedNest.Cursor = Cursors.Arrow;
			lblExpectedNest.Location = new Point(603, 29);
			lblExpectedNest.Name = cp.eab(26400);
			lblExpectedNest.Size = new Size(114, 23);
			lblExpectedNest.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			lblExpectedNest.TabIndex = 13;
			lblJob.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblJob.Location = new Point(298, 5);
			lblJob.Name = cp.eab(26383);
			lblJob.Size = new Size(171, 18);
			lblJob.TabIndex = 18;
			lblJob.Text = cp.eab(24913);
			lblExpectedIdt.BackColor = SystemColors.Control;
			lblExpectedIdt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblExpectedIdt.Location = new Point(727, 29);
			lblExpectedIdt.Name = cp.eab(24869);
			lblExpectedIdt.Size = new Size(57, 23);
			lblExpectedIdt.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			lblExpectedIdt.TabIndex = 14;
			lblExpectedIdt.TextAlignment = StringAlignment.Far;
			lblLen.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblLen.Location = new Point(546, 58);
			lblLen.Name = cp.eab(24882);
			lblLen.Size = new Size(114, 18);
			lblLen.TabIndex = 17;
			lblLen.Text = cp.eab(24843);
			lblLen.TextAlignment = StringAlignment.Far;
			lblPrf.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblPrf.Location = new Point(298, 58);
			lblPrf.Name = cp.eab(25921);
			lblPrf.Size = new Size(114, 18);
			lblPrf.TabIndex = 15;
			lblPrf.Text = cp.eab(25946);
			lblMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblMaterial.Location = new Point(422, 58);
			lblMaterial.Name = cp.eab(25943);
			lblMaterial.Size = new Size(114, 18);
			lblMaterial.TabIndex = 16;
			lblMaterial.Text = cp.eab(25866);
			pnlFooter.CanvasColor = SystemColors.Control;
			pnlFooter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			pnlFooter.DisabledBackColor = Color.Empty;
			pnlFooter.Dock = DockStyle.Bottom;
			pnlFooter.Location = new Point(0, 326);
			pnlFooter.Name = cp.eab(26338);
			pnlFooter.Size = new Size(885, 61);
			pnlFooter.Style.Alignment = StringAlignment.Center;
			pnlFooter.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			pnlFooter.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			pnlFooter.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			pnlFooter.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			pnlFooter.Style.GradientAngle = 90;
			pnlFooter.TabIndex = 1;
			pnlHeader.CanvasColor = SystemColors.Control;
			pnlHeader.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			pnlHeader.DisabledBackColor = Color.Empty;
			pnlHeader.Dock = DockStyle.Top;
			pnlHeader.Font = new Font(cp.eab(24964), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			pnlHeader.Location = new Point(0, 0);
			pnlHeader.Name = cp.eab(24642);
			pnlHeader.Size = new Size(885, 50);
			pnlHeader.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			pnlHeader.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			pnlHeader.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			pnlHeader.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			pnlHeader.Style.GradientAngle = 90;
			pnlHeader.Style.MarginLeft = 50;
			pnlHeader.TabIndex = 0;
			pnlHeader.Text = cp.eab(24669);
			highlighter.LicenseKey = cp.eab(24755);
			Controls.Add(pnlMain);
			Name = cp.eab(24726);
			Size = new Size(885, 387);
			pnlMain.ResumeLayout(false);
			pnlBody.ResumeLayout(false);
			pnlOtherErr.ResumeLayout(false);
			pnlDelta.ResumeLayout(false);
			pnlTrackId.ResumeLayout(false);
			pnlSum.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
