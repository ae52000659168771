/*
 * Hosts a single ManagedForm user control inside an SpForm window. PositionneEtAfficheForm swaps
 * in the control, copies its title and icon, and sizes the window from the control's minimum size.
 * HandleEvents wires the form's Load, Shown, FormClosing and FormClosed events, and UnhandleEvents
 * removes them. A close is vetoed when the hosted control's Dispose returns false, and Shown and
 * FormClosed are re-raised with this manager as the sender.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;

namespace Jalvavel.Forms
{
    public class SpFormManager<T> : FormManager<T> where T : SpForm
    {
        private const string TitleSeparator = @" :  ";

        private ManagedForm managedForm;

        private EventHandler shownHandler;

        private FormClosedEventHandler formClosedHandler;

        public bool TradTitle { get; set; } = true;

        /// <summary>
        /// Subscribers are combined into shownHandler with a compare-exchange loop, so an add or
        /// remove racing with another on a different thread retries on the latest delegate instead
        /// of overwriting it.
        /// </summary>
        public event EventHandler Shown
        {
            add
            {
                EventHandler previous;
                EventHandler current = shownHandler;
                do
                {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref shownHandler, (EventHandler)Delegate.Combine(previous, value), previous);
                }
                while (current != previous);
            }
            remove
            {
                EventHandler previous;
                EventHandler current = shownHandler;
                do
                {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref shownHandler, (EventHandler)Delegate.Remove(previous, value), previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Same lock-free subscription pattern as Shown, applied to formClosedHandler.
        /// </summary>
        public event FormClosedEventHandler FormClosed
        {
            add
            {
                FormClosedEventHandler previous;
                FormClosedEventHandler current = formClosedHandler;
                do
                {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref formClosedHandler, (FormClosedEventHandler)Delegate.Combine(previous, value), previous);
                }
                while (current != previous);
            }
            remove
            {
                FormClosedEventHandler previous;
                FormClosedEventHandler current = formClosedHandler;
                do
                {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref formClosedHandler, (FormClosedEventHandler)Delegate.Remove(previous, value), previous);
                }
                while (current != previous);
            }
        }

        public void PositionneEtAfficheForm(ManagedForm frm, bool sizable = false)
        {
            Form.Sizable = sizable;
            // A previously hosted control is hidden and disposed before the new one takes its
            // place, so at most one ManagedForm is held at a time.
            if (managedForm != null)
            {
                managedForm.GetUserControl().Hide();
                managedForm.Dispose();
                managedForm = null;
            }
            managedForm = frm;

            managedForm.SetModal();
            managedForm.GetUserControl().Dock = DockStyle.Fill;
            // This lets the hosted control close the window when it disposes itself.
            managedForm.SpDisposing += ManagedForm_SpDisposing;
            Form.Text = managedForm.Titre;
            if (managedForm.Icon != null)
            {
                Form.Icon = managedForm.Icon;
                Form.ShowIcon = true;
            }
            else
            {
                Form.Icon = null;
                Form.ShowIcon = false;
            }

            // The tools button is visible only when it has at least one visible sub-item.
            managedForm.BtnTools.Visible = managedForm.BtnTools.VisibleSubItems > 0;

            // The client area is set to the control's minimum size first. The window's outer size,
            // borders included, then becomes its minimum, so the user cannot shrink it below the
            // control.
            Form.ClientSize = managedForm.GetUserControl().MinimumSize;
            Form.MinimumSize = Form.Size;
            Form.ShowInTaskbar = false;
            managedForm.GetUserControl().Parent = Form;
            Form.Controls.Add(managedForm.GetUserControl());
            managedForm.GetUserControl().Focus();
        }

        public void PositionneEtAfficheFormCenterScreen(ManagedForm frm, bool sizable = false)
        {
            // This variant only adds centering on screen and otherwise delegates to
            // PositionneEtAfficheForm.
            Form.StartPosition = FormStartPosition.CenterScreen;
            PositionneEtAfficheForm(frm, sizable);
        }

        public void SetTitleExtension(string titleExtension)
        {
            if (managedForm != null)
            {
                // The text changes only when both the extension and the raw title are non-empty;
                // otherwise the current text stays. The translated title is used: TradTitre
                // "Clients" with extension "Client 12" gives "Clients :  Client 12".
                if (!string.IsNullOrEmpty(titleExtension) && !string.IsNullOrEmpty(managedForm.Titre))
                {
                    Form.Text = string.Format("{0}{1}{2}", managedForm.TradTitre, TitleSeparator, titleExtension);
                }
            }
        }

        private void ManagedForm_SpDisposing(object e, EventArgs m)
        {
            // Unsubscribing first keeps this handler from running again for the same control. The
            // field is cleared only after Close returns.
            managedForm.SpDisposing -= ManagedForm_SpDisposing;
            Close();
            managedForm = null;
        }

        private void Form_Load(object e, EventArgs m)
        {
            // With TradTitle true, which is the default, the title copied from the hosted control
            // is translated when the form loads.
            if (TradTitle)
            {
                Form.Text = Traduction.TradWord(Form.Text);
            }

            Variables.sNameFormActive = Form.Name;
        }

        private void Form_FormClosing(object e, FormClosingEventArgs m)
        {
            if (managedForm != null)
            {
                // When Dispose returns false, the close is cancelled and the window stays open
                // with its control.
                m.Cancel = !managedForm.Dispose();
            }
        }

        private void Form_FormClosed(object e, FormClosedEventArgs m)
        {
            OnFormClosed(m);
        }

        private void Form_Shown(object e, EventArgs m)
        {
            OnShown();
        }

        protected virtual void OnShown()
        {
            // The handler receives this manager as the sender, not the form.
            shownHandler?.Invoke(this, new EventArgs());
        }

        protected virtual void OnFormClosed(FormClosedEventArgs e)
        {
            formClosedHandler?.Invoke(this, e);
        }

        /// <summary>
        /// These handlers are attached after the base class's own wiring, and UnhandleEvents
        /// detaches each of them again.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            form.Shown += Form_Shown;
            form.FormClosing += Form_FormClosing;
            form.FormClosed += Form_FormClosed;
            form.Load += Form_Load;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            form.FormClosing -= Form_FormClosing;
            form.FormClosed -= Form_FormClosed;
            form.Load -= Form_Load;
            form.Shown -= Form_Shown;
        }
    }
}
