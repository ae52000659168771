/*
 * Shows a borderless dialog that asks for an employee and a date through a ShippingStatusEditor
 * with its status part hidden, and optionally keeps the date inside an interval. The interval
 * constructors check the bounds with ValidateParams, which throws ArgumentException on bad bounds,
 * and then store them in read-only fields. ValidateErrorsDate checks the date against those fields
 * each time the date control changes, and again on OK. The dialog closes through the base OK
 * handler only when the editor's ErrorProvider holds no error.
 */
using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Base;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Ship
{
    /// <summary>
    /// The bounds, inclusion mode and hour handling are fixed at construction and exposed as boxed
    /// objects.
    /// </summary>
    public class FormSetEmp : FormNoBorder
    {
        #region _Design

        private System.ComponentModel.IContainer components = null;
        private ShippingStatusEditor _shippingStatusEditor;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the editor filling the main panel. The ErrorProvider is set to null here, and
        /// the date and employee start empty until the constructor sets them.
        /// </summary>
        private void InitializeComponent()
        {
            _shippingStatusEditor = new ShippingStatusEditor();
            pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)barStatus).BeginInit();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.Text = "Cancelar";
            // 
            // btnOk
            // 
            btnOk.Text = "Aceptar";
            // 
            // pnlPrincipal
            // 
            pnlPrincipal.Controls.Add(_shippingStatusEditor);
            pnlPrincipal.Padding = new Padding(3);
            pnlPrincipal.Size = new Size(346, 85);
            pnlPrincipal.Style.Alignment = StringAlignment.Center;
            pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            pnlPrincipal.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            pnlPrincipal.Style.Border = eBorderType.SingleLine;
            pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            pnlPrincipal.Style.BorderSide = eBorderSide.Top;
            pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            pnlPrincipal.Style.GradientAngle = 90;
            // 
            // barStatus
            // 
            barStatus.Location = new Point(1, 105);
            barStatus.Size = new Size(346, 42);
            // 
            // _shippingStatusEditor
            // 
            _shippingStatusEditor.DateLabel = "Fecha";
            _shippingStatusEditor.Dock = DockStyle.Fill;
            _shippingStatusEditor.EmployeeId = null;
            _shippingStatusEditor.ErrorProvider = null;
            _shippingStatusEditor.IsLocked = false;
            _shippingStatusEditor.Location = new Point(3, 3);
            _shippingStatusEditor.LockedToolTip = "";
            _shippingStatusEditor.MaximumSize = new Size(342, 121);
            _shippingStatusEditor.Name = "_shippingStatusEditor";
            _shippingStatusEditor.SelectedStatus = 0;
            _shippingStatusEditor.ShowStatus = false;
            _shippingStatusEditor.Size = new Size(340, 79);
            _shippingStatusEditor.StatusDate = null;
            _shippingStatusEditor.TabIndex = 0;
            _shippingStatusEditor.Title = "";
            // 
            // FormSetEmp
            // 
            ClientSize = new Size(348, 148);
            Name = "FormSetEmp";
            Text = "FormSetEmp";
            Title = "Empleado";
            pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)barStatus).EndInit();
            ResumeLayout(false);
        }

        #endregion

        #region _Private_Var   

        private readonly DateTime? _lowerBoundIntervalDate;
        private readonly DateTime? _upperBoundIntervalDate;
        private readonly bool _excludingIntervalLimits;
        private readonly bool _ignoreHours;

        /// <summary>
        /// Translated once, when the form is built, and shared by both limit checks.
        /// </summary>
        private readonly string _txtErrorLimit = Traduction.TradWord("Intervalo excedido");
        
    
        #endregion

        #region _Public_Var

        public object EmployeeId
        {
            get { return _shippingStatusEditor.EmployeeId; }
        }

        public object StatusDate
        {
            get { return _shippingStatusEditor.StatusDate; }
        }

        /// <summary>
        /// Returns a boxed (lower, upper) tuple of nullable dates, each truncated to midnight when
        /// hours are ignored. This matches the values ValidateErrorsDate compares against.
        /// </summary>
        public object AllowedDateRange
        {
            get
            {
                return _ignoreHours
                    ? ((DateTime?,DateTime?))
                    (
                        (_lowerBoundIntervalDate?.Date),
                        (_upperBoundIntervalDate?.Date)
                    )
                    : ((DateTime?,DateTime?))
                    (
                        _lowerBoundIntervalDate,
                        _upperBoundIntervalDate
                    );
            }
        }

        public object ExcludingIntervalLimits
        {
            get { return _excludingIntervalLimits; }
        }

        public object IgnoreHours
        {
            get { return _ignoreHours; }
        }

        #endregion

        #region _Constructor_

        public FormSetEmp()
        { 
            #region _Design

            InitializeComponent();

            #endregion      

            _shippingStatusEditor.ShowStatus = false;
            // Defaults the date to now. The interval constructors overwrite it with initialDate,
            // which may be null.
            _shippingStatusEditor.StatusDate = DateTime.Now;
            ((DateTimeInput)_shippingStatusEditor.StatusDateControl).ValueChanged += StatusDateControl_ValueChanged;
        }

 

        public FormSetEmp
            (
                DateTime? lowerBoundIntervalDate,
                DateTime? upperBoundIntervalDate,
                DateTime? initialDate,                
                bool ignoreHours = false,
                bool excludingIntervalLimits = true
            )
            : this()
        {             
            // The bound fields are still null here, so any ValidateErrorsDate call raised by this
            // change finds no limits and returns 0.
            _shippingStatusEditor.StatusDate = initialDate;
     
            // The date is read back from the editor rather than taken from initialDate, so the
            // check sees the value the editor actually holds.
            ValidateParams(lowerBoundIntervalDate, upperBoundIntervalDate, _shippingStatusEditor.StatusDate.ToDateTimeNullable(), ignoreHours, excludingIntervalLimits);

            _lowerBoundIntervalDate = lowerBoundIntervalDate;
            _upperBoundIntervalDate = upperBoundIntervalDate;
            _ignoreHours = ignoreHours;
            _excludingIntervalLimits = excludingIntervalLimits;

            _shippingStatusEditor.StatusDate = initialDate;
        }
 
        public FormSetEmp(int employeeId)
            : this()
        {
            _shippingStatusEditor.EmployeeId = employeeId;
        }

 
        public FormSetEmp
            (
                int employeeId,
                DateTime? lowerBoundIntervalDate,
                DateTime? upperBoundIntervalDate,
                DateTime? initialDate,                
                bool ignoreHours = false,
                bool excludingIntervalLimits = true
            )
            : this()
        {
            _shippingStatusEditor.StatusDate = initialDate;

            _lowerBoundIntervalDate = lowerBoundIntervalDate;
            _upperBoundIntervalDate = upperBoundIntervalDate;
            _excludingIntervalLimits = excludingIntervalLimits;
            _ignoreHours = ignoreHours;

            // Unlike the other interval constructor, the fields are stored before the check. A
            // throw here still aborts construction.
            ValidateParams(lowerBoundIntervalDate, upperBoundIntervalDate, _shippingStatusEditor.StatusDate.ToDateTimeNullable(), ignoreHours, excludingIntervalLimits);
        }

        #endregion

        #region _Acciones_basicas_del_formulario_
        protected override void BtnOkClick(object sender, EventArgs e)
        {
            // The editor checks its own fields first, and those errors also count in the HasError
            // test below.
            _shippingStatusEditor.Verify(true);

            // ValidateErrorsDate returns 0 early without touching the ErrorProvider when both
            // bounds are null. The clear in this branch also covers that path, so a stale interval
            // error cannot block OK.
            if (ValidateErrorsDate(_shippingStatusEditor.StatusDate.ToDateTime(fallbackMin: true)) == 0)
            {
                _shippingStatusEditor.ErrorProvider.SetError(_shippingStatusEditor.StatusDateControl, "");
            }

            // Any error on any control of the editor keeps the dialog open.
            if (!_shippingStatusEditor.ErrorProvider.HasError)
            {
                base.BtnOkClick(sender, e);
            }
        }

 
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Translates the editor's texts once the form is on screen, after the base Shown
            // handling.
            _shippingStatusEditor.DoTrad();
        }
        #endregion

        #region _Metodos_privados_

        private void ValidateParams
            (
                DateTime? lowerBound,
                DateTime? upperBound,
                DateTime? currentDate,                
                bool ignoreHours,
                bool excludingIntervalLimits
            )
        {
            // With ignoreHours, limits of 18:00 and 20:00 on the same day both become midnight of
            // that day. With exclusion on, the equal-limit check below then throws.
            DateTime? da = ignoreHours ? lowerBound?.Date : lowerBound;
            DateTime? db = ignoreHours ? upperBound?.Date : upperBound;

            if (da != null && db != null)
            {
                if (da.Value > db.Value)
                {
                    throw new ArgumentException("La fecha inferior excede la superior.");
                }
            }

            // Excluded equal limits would leave no valid date at all, because every date would be
            // at or below the lower limit or at or above the upper one.
            if (excludingIntervalLimits)
            {
                if (da != null && db != null)
                {
                    if
                    (
                      (
                            da == db
                        )
                    )
                    {
                        throw new ArgumentException("Se establecieron valores limites iguales, pero se excluyen.");
                    }
                }
            }
        }


        /// <summary>
        /// Returns how many limits the date breaks (0, 1 or 2) and sets the error text on the date
        /// control for each one. The date control's error is cleared only when the count is 0.
        /// </summary>
        private int ValidateErrorsDate(DateTime date)
        {
            int count = 0;

            if (_ignoreHours)
            {
                date = date.Date;
            }

            // With no limits there is nothing to check. This path leaves the date control's error
            // as it was.
            if (_lowerBoundIntervalDate == null && _upperBoundIntervalDate == null)
            {
                return count;
            }

            DateTime? lowerBoundIntervalDate = _lowerBoundIntervalDate;
            DateTime? upperBoundIntervalDate = _upperBoundIntervalDate;

            // Uses local copies because the fields are read-only and keep their hours for
            // AllowedDateRange when hours are not ignored.
            if (_ignoreHours)
            {

                if (lowerBoundIntervalDate != null)
                {
                    lowerBoundIntervalDate = lowerBoundIntervalDate.Value.Date;
                }

                if (upperBoundIntervalDate != null)
                {
                    upperBoundIntervalDate = upperBoundIntervalDate.Value.Date;
                }
            }

            if (lowerBoundIntervalDate != null)
            {
                if (_excludingIntervalLimits)
                {
                    // In exclusive mode the limit itself is rejected. With a lower limit of 10:00,
                    // a date of exactly 10:00 counts as an error, while inclusive mode accepts it.
                    if (date <= lowerBoundIntervalDate.Value)
                    {
                        _shippingStatusEditor.ErrorProvider.SetError(_shippingStatusEditor.StatusDateControl, _txtErrorLimit);
                        count++;
                    }
                }

                else
                {
                    if (date < lowerBoundIntervalDate.Value)
                    {
                        _shippingStatusEditor.ErrorProvider.SetError(_shippingStatusEditor.StatusDateControl, _txtErrorLimit);
                        count++;
                    }
                }
            }

            // Since ValidateParams requires lower ≤ upper, and lower < upper when limits are
            // excluded, a date cannot break both limits at once when the bounds are valid.
            if (upperBoundIntervalDate != null)
            {
                if (_excludingIntervalLimits)
                {
                    if (date >= upperBoundIntervalDate.Value)
                    {
                        _shippingStatusEditor.ErrorProvider.SetError(_shippingStatusEditor.StatusDateControl, _txtErrorLimit);
                        count++;
                    }
                }
                else
                {
                    if (date > upperBoundIntervalDate.Value)
                    {
                        _shippingStatusEditor.ErrorProvider.SetError(_shippingStatusEditor.StatusDateControl, _txtErrorLimit);
                        count++;
                    }
                }
            }

            // Only the error on the date control is removed; errors on other controls stay.
            if (count == 0)
            {
                _shippingStatusEditor.ErrorProvider.SetError(_shippingStatusEditor.StatusDateControl, "");
            }

            return count;
        }

        #endregion

        #region _Eventos_
        /// <summary>
        /// Re-checks the date on every edit so the error mark follows the value live. The count is
        /// discarded, and BtnOkClick repeats the check.
        /// </summary>
        private void StatusDateControl_ValueChanged(object sender, EventArgs e)
        {
            ValidateErrorsDate(_shippingStatusEditor.StatusDate.ToDateTime(fallbackMin: true));
        }
        #endregion
    }
}
