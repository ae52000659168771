/*
 * A small dialog lets the user step through weeks on a timeline toolbar and returns the first day
 * of the chosen week. FormDateInput only lays out the controls: the toolbar in the top panel, a
 * week-number label inside it, and OK and Cancel in the state bar. FormDateInputManager reaches
 * the form through Form, rearranges the toolbar items, shows the starting week number and then
 * attaches its handlers. Each toolbar date change updates selectedDate and the label. OK reduces
 * selectedDate to that week's FirstDate and closes with DialogResult.OK, and Dispose detaches the
 * handlers.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using ElnoRa.Data.Alridex.Plan;
using ValvoNia.Base.Tools;

#endregion

namespace Jalvavel.Forms.Plm.ProjectScheduling
{
    using BaseItem = DevComponents.DotNetBar.BaseItem;
    /// <summary>
    /// The dialog holds layout only; all behaviour is wired from outside by FormDateInputManager
    /// through its internal fields.
    /// </summary>
    public class FormDateInput : FormBaseDialog
    {
        #region Constructors

        public FormDateInput()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Protected Overriden Methods

        /// <summary>
        /// Only the managed pass (disposing true) releases components, and the null check skips it
        /// when components was never assigned.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if ( this.components != null )
                {
                    this.components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// stateBar and pnlPrincipal are configured here but not created, so they must already
        /// exist. The heights add up: a 41 pixel panel plus a 42 pixel state bar placed at y 41
        /// fill the 83 pixel client height. The BeginInit and SuspendLayout calls at the start pair
        /// with the EndInit and ResumeLayout calls at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager( typeof( FormDateInput ) );

            this.btnOk = new ButtonItem();
            this.btnCancel = new ButtonItem();
            this.timeLineViewToolBar = new ElnoRa.Data.Alridex.Plan.TimeLineViewToolBar();
            this.itemContainer1 = new ItemContainer();
            this.lblWeekCaption = new LabelItem();
            this.lblWeekNumber = new LabelItem();
            this.lblSeparator = new LabelItem();
            ( (System.ComponentModel.ISupportInitialize)( this.stateBar ) ).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.timeLineViewToolBar ) ).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(
                new BaseItem[]
                    {
                        this.btnOk,
                        this.btnCancel
                    } );
            this.stateBar.Location = new Point( 0, 41 );
            this.stateBar.Size = new Size( 521, 42 );
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add( this.timeLineViewToolBar );
            this.pnlPrincipal.Padding = new Padding( 5 );
            this.pnlPrincipal.Size = new Size( 521, 41 );
            this.pnlPrincipal.Style.Alignment = StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnOk.Icon = ( (Icon)( resources.GetObject( "btnOk.Icon" ) ) );
            this.btnOk.ItemAlignment = eItemAlignment.Center;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "Ok";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ( (Icon)( resources.GetObject( "btnCancel.Icon" ) ) );
            this.btnCancel.ItemAlignment = eItemAlignment.Center;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Annulla";
            // 
            // timeLineViewToolBar
            // 
            this.timeLineViewToolBar.AntiAlias = true;
            this.timeLineViewToolBar.CalendarViewSelector = null;
            this.timeLineViewToolBar.DisplayAllDay = false;
            this.timeLineViewToolBar.Dock = DockStyle.Top;
            this.timeLineViewToolBar.DockSide = eDockSide.Document;
            this.timeLineViewToolBar.Font = new Font( "Verdana", 9F );
            this.timeLineViewToolBar.IsMaximized = false;
            this.timeLineViewToolBar.Items.AddRange(
                new BaseItem[]
                    {
                        this.itemContainer1
                    } );
            this.timeLineViewToolBar.ItemSpacing = 5;
            this.timeLineViewToolBar.Location = new Point( 5, 5 );
            this.timeLineViewToolBar.MaxNbPeriod = 10U;
            this.timeLineViewToolBar.Name = "timeLineViewToolBar";
            this.timeLineViewToolBar.NbPeriod = 1U;
            this.timeLineViewToolBar.PaddingLeft = 2;
            this.timeLineViewToolBar.PaddingTop = 2;
            this.timeLineViewToolBar.RoundCorners = false;
            this.timeLineViewToolBar.SelectedDate = new DateTime( 0L );
            this.timeLineViewToolBar.Size = new Size( 511, 29 );
            this.timeLineViewToolBar.Stretch = true;
            this.timeLineViewToolBar.Style = eDotNetBarStyle.StyleManagerControlled;
            this.timeLineViewToolBar.TabIndex = 1;
            this.timeLineViewToolBar.TabStop = false;
            this.timeLineViewToolBar.Text = "timeLineViewToolBar";
            this.timeLineViewToolBar.View = ElnoRa.Data.Alridex.Plan.CalendarView.Custom;
            // 
            // itemContainer1
            // 
            this.itemContainer1.BackgroundStyle.CornerType = eCornerType.Square;
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(
                new BaseItem[]
                    {
                        this.lblWeekCaption,
                        this.lblWeekNumber,
                        this.lblSeparator
                    } );
            this.itemContainer1.TitleMouseOverStyle.CornerType = eCornerType.Square;
            this.itemContainer1.TitleStyle.CornerType = eCornerType.Square;
            this.itemContainer1.VerticalItemAlignment = eVerticalItemsAlignment.Middle;
            // 
            // lblWeekCaption
            // 
            this.lblWeekCaption.BeginGroup = true;
            this.lblWeekCaption.Name = "tsn";
            this.lblWeekCaption.PaddingLeft = 5;
            this.lblWeekCaption.Text = "Settimana Numero";
            // 
            // lblWeekNumber
            // 
            this.lblWeekNumber.Name = "lblWeekNumber";
            this.lblWeekNumber.PaddingRight = 5;
            this.lblWeekNumber.Text = "N.S";
            // 
            // lblSeparator
            // 
            this.lblSeparator.BeginGroup = true;
            this.lblSeparator.Name = "tso";
            // 
            // FormDateInput
            // 
            this.ClientSize = new Size( 521, 83 );
            this.DoubleBuffered = true;
            this.Name = "ViewWeekNumber";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "";
            this.TitleText = "Settimane";
            this.Controls.SetChildIndex( this.stateBar, 0 );
            this.Controls.SetChildIndex( this.pnlPrincipal, 0 );
            ( (System.ComponentModel.ISupportInitialize)( this.stateBar ) ).EndInit();
            this.pnlPrincipal.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.timeLineViewToolBar ) ).EndInit();
            this.ResumeLayout( false );
        }

        #endregion

        #region Fields

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Internal so the manager can attach Click handlers and raise clicks from the keyboard.
        /// </summary>
        internal ButtonItem btnOk;
        internal ButtonItem btnCancel;

        /// <summary>
        /// Internal because the manager reorders its items and reads and sets SelectedDate.
        /// </summary>
        internal TimeLineViewToolBar timeLineViewToolBar;
        private ItemContainer itemContainer1;

        private LabelItem lblWeekCaption;
        /// <summary>
        /// Internal so the manager can overwrite the designer text "N.S" with the computed week
        /// number.
        /// </summary>
        internal LabelItem lblWeekNumber;
        private LabelItem lblSeparator;

        #endregion
    }

    /// <summary>
    /// Owns the FormDateInput and exposes the chosen week start through SelectedDate once the
    /// dialog closes with OK.
    /// </summary>
    public sealed class FormDateInputManager : FormBaseDialogManager< FormDateInput >
    {
        #region Properties

        /// <summary>
        /// Holds the last date reported by the toolbar until OK replaces it with that week's first
        /// day.
        /// </summary>
        private DateTime selectedDate;

        public DateTime SelectedDate => this.selectedDate;

        #endregion

        #region Constructors

        public FormDateInputManager()
        {
            // Stays at the current time until the toolbar raises a date change. If the user
            // confirms at once, OnSave still reduces it to the first day of the current week.
            this.selectedDate = DateTime.Now;

            ( (Bar)this.Form.timeLineViewToolBar ).Items[ 1 ].Visible = false;
            ( (Bar)this.Form.timeLineViewToolBar ).Items[ 2 ].Visible = false;
            // This runs before HandleEvents, so no SelectedDateChanged reaches this manager here.
            // That is why the label is filled by hand just below.
            this.Form.timeLineViewToolBar.SelectedDate = DateTime.Today;

            // Items 1 and 2 are hidden before this move, because removing index 3 and inserting at
            // 0 shifts every index below it. Any change to this order changes which items these
            // indices hit.
            BaseItem item = ( (Bar)this.Form.timeLineViewToolBar ).Items[ 3 ];
            ( (Bar)this.Form.timeLineViewToolBar ).Items.RemoveAt( 3 );
            ( (Bar)this.Form.timeLineViewToolBar ).Items.Insert( 0, item );

            // Computes the week number from the date just set to Today, giving the label its first
            // value.
            WeekNumber wn = WeekNumber.GetWeekNumber( this.Form.timeLineViewToolBar.SelectedDate );
            this.Form.lblWeekNumber.Text = wn.Number.ToString();
            // Keeps Trad() in ShowDialog from replacing the computed week number with translated
            // text.
            this.SetTradControlException( this.Form.lblWeekNumber );

            // Called last, so none of the setup above reaches OnSelectedDateChanged.
            this.HandleEvents();
        }

        #endregion

        #region Public Methods

        public override DialogResult ShowDialog()
        {
            // Translates the form's texts on every show, before it becomes visible.
            this.Trad();

            return base.ShowDialog();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Each handler attached here has a matching removal in UnhandleEvents, and the two lists
        /// must stay in step.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            this.Form.btnOk.Click += this.OnSave;
            this.Form.btnCancel.Click += this.OnCancel;

            this.Form.KeyDown += this.OnKeyDown;

            this.Form.timeLineViewToolBar.SelectedDateChanged += this.OnSelectedDateChanged;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.Form.btnOk.Click -= this.OnSave;
            this.Form.btnCancel.Click -= this.OnCancel;

            this.Form.KeyDown -= this.OnKeyDown;

            this.Form.timeLineViewToolBar.SelectedDateChanged -= this.OnSelectedDateChanged;
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// This is the only place that sets DialogResult.OK, so SelectedDate holds a week's first
        /// day only after this has run.
        /// </summary>
        private void OnSave( Object sender, EventArgs e )
        {
            // Returns the first day of the chosen week rather than the day picked. For example,
            // any day in a week gives that week's FirstDate.
            this.selectedDate = WeekNumber.GetWeekNumber( this.selectedDate ).FirstDate;
            this.form.DialogResult = DialogResult.OK;
            this.form.Close();
        }

        private void OnCancel( Object sender, EventArgs e )
        {
            if ( this.Form.btnCancel.Enabled )
            {
                this.Form.DialogResult = DialogResult.Cancel;
                this.Form.Close();
            }
        }

        private void OnKeyDown( Object sender, KeyEventArgs e )
        {
            // KeyData includes modifiers, so Shift+Return or Ctrl+Escape match neither branch.
            if ( e.KeyData == Keys.Return )
            {
                if ( this.Form.btnOk.Enabled )
                {
                    this.Form.btnOk.RaiseClick();
                }
            }
            else if ( e.KeyData == Keys.Escape )
            {
                // Escape goes through OnCancel, which checks Enabled itself. Return has to check
                // btnOk.Enabled here.
                this.Form.btnCancel.RaiseClick();
            }
        }

        /// <summary>
        /// Runs for every date change the toolbar raises after HandleEvents, including changes from
        /// its own navigation items.
        /// </summary>
        private void OnSelectedDateChanged( Object sender, EventArgs e )
        {
            // Keeps the field and the label in step with every toolbar move, so the value on
            // confirmation is the last date shown.
            this.selectedDate = this.Form.timeLineViewToolBar.SelectedDate;

            WeekNumber wn = WeekNumber.GetWeekNumber( this.selectedDate );
            this.Form.lblWeekNumber.Text = wn.Number.ToString();
        }

        /// <summary>
        /// Base disposal runs first; the handlers are then detached through Form.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            this.UnhandleEvents();
        }

        #endregion
    }
}
