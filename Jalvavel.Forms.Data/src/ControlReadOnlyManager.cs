/*
 * Switches a control's subtree into and out of a read-only state. Setting ReadOnly to true clears
 * a list and walks the wrapped control's children. Each enabled child that is not an exception
 * goes to SP_Fonction_Form.ControlReadOnlyRecursif with false and that list, and its own children
 * are walked only when the call returns true. Setting ReadOnly back to false hands each control in
 * the list to the same routine with true. Exceptions apply only if SetControlsException is called
 * before ReadOnly becomes true.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Data
{
    public class ControlReadOnlyManager
    {
        Control _control;
        /// <summary>
        /// Passed along to the helper during the read-only walk and replayed when read-only is
        /// lifted; it is cleared at the start of each read-only pass.
        /// </summary>
        List<Control> _controlEnabledOriginalListChild;
        /// <summary>
        /// Stays null until SetControlsException is called; null means no control is exempt.
        /// </summary>
        List<Control> _controlsEnabledListException;
        bool _readOnly = false;

        public Control Control
        {
            get { return this._control; }
        }

        public bool ReadOnly
        {
            get { return this._readOnly; }
            // Setting the current value again does nothing, so the list is neither cleared nor
            // replayed twice.
            set
            {
                if (this._readOnly != value)
                {
                    // Negated because the called method takes an enabled flag, while this property
                    // means read-only.
                    this.SetEnableControlsInReadOnly(!value);

                    this._readOnly = value;
                }
            }
        }

        public ControlReadOnlyManager(Control control)
        {
            this._control = control;
            this._controlEnabledOriginalListChild = new List<Control>();
        }

        private void SetEnableControlsInReadOnly(bool enabled)
        {
            //si "visible" --> on retire la lecture seule
            if (enabled == true)
            {
                foreach (Control item in this._controlEnabledOriginalListChild)
                {
                    SP_Fonction_Form.ControlReadOnlyRecursif(true, item, this._controlEnabledOriginalListChild);
                }
            }
            //si "readonly" --> on met le control en lecture seule
            else
            {
                this._controlEnabledOriginalListChild.Clear();
                this.SetEnableControlsInReadOnlyInternal(this._control);
            }
        }

        /// <summary>
        /// Disabled children and exception controls are skipped together with their whole subtrees.
        /// </summary>
        private void SetEnableControlsInReadOnlyInternal(Control control)
        {
            foreach (Control item in control.Controls)
            {
                if (item.Enabled)
                {
                    if (this._controlsEnabledListException == null || this._controlsEnabledListException.Contains(item) == false)
                    {
                        if (SP_Fonction_Form.ControlReadOnlyRecursif(false, item, this._controlEnabledOriginalListChild) == true)
                        {
                            this.SetEnableControlsInReadOnlyInternal(item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces any earlier set rather than adding to it, and only affects the next read-only
        /// pass; calling it with no arguments leaves an empty list, which exempts nothing.
        /// </summary>
        public void SetControlsException(params Control[] controls)
        {
            this._controlsEnabledListException = new List<Control>(controls);
        }

    }
}
