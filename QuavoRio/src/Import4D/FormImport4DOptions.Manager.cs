/*
 * Runs the 4D import options dialog. It binds the dialog's check boxes to the settings'
 * UserOptions object, watches that object for property changes, then saves the options on OK or
 * reloads them on Cancel. The change handler is attached in HandleEvents and detached in
 * UnhandleEvents, so the settings object stops calling this manager once it is unhooked.
 */
namespace QuavoRio.Import4D
{
    using System;
    using System.ComponentModel;
    using DevComponents.DotNetBar;
    using QuavoRio.Application;
    using QuavoRio.Forms;
    using QuavoRio.Import4D;

    internal sealed class FormImport4DOptionsManager : FormOptionsManager<FormImport4DOptions>
    {
        #region Fields

        // Properties structure changed flag
        private bool optionsChanged;

        #endregion Fields

        #region Constructors

        internal FormImport4DOptionsManager(TeklaApplication application)
            : base(application)
        {
        }

        #endregion Constructors

        #region Initialize

        /// <summary>
        /// The binding source is pointed at the live UserOptions instance, so each check box edit
        /// changes the settings object directly.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            // Default value
            optionsChanged = false;

            // Temporary DataSource for UI
            form.bsUserOptions.DataSource = ((Import4DSettings)application.Settings).UserOptions;

            // Focus on the OK button
            form.btnOk.Focus();
        }

        #endregion Initialize

        #region Methods

        /// <summary>
        /// The text argument is ignored and the title is always the same fixed string.
        /// </summary>
        public override void SetTitle(string text)
        {
            if (form != null)
            {
                form.Text = "4D Import Options";
            }
        }

        #endregion Methods

        #region HandleEvents

        protected override void HandleEvents()
        {
            base.HandleEvents();
            ((Import4DSettings)application.Settings).UserOptions.PropertyChanged += UserOptionsPropertyChanged;
        }

        #endregion HandleEvents

        #region UnhandleEvents

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            ((Import4DSettings)application.Settings).UserOptions.PropertyChanged -= UserOptionsPropertyChanged;
        }

        #endregion UnhandleEvents

        #region UserOptions

        private void UserOptionsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any change marks the options dirty, and repeated changes just set the flag again.
            optionsChanged = true;
            form.btnOk.Enabled = true;
            form.btnCancel.Enabled = true;
        }

        #endregion UserOptions

        #region OK/Cancel

        protected override void BtnOKClick(object sender, EventArgs e)
        {
            // Options are saved only when something changed, so an untouched dialog writes
            // nothing.
            if (optionsChanged)
            {
                ((Import4DSettings)application.Settings).SaveOptions();
            }
            base.BtnOKClick(sender, e);
        }

        protected override void BtnCancelClick(object sender, EventArgs e)
        {
            // The bound object was edited in place, so reloading the stored options is what throws
            // away the user's unsaved edits.
            if (optionsChanged)
            {
                ((Import4DSettings)application.Settings).LoadOptions();
            }
            base.BtnCancelClick(sender, e);
        }

        #endregion OK/Cancel
    }
}
