/*
 * Wraps a Windows Forms form of type T behind show, modal show, close, retitle and translation
 * calls. Each of these does nothing while the underlying form field is null, except ShowDialog,
 * which throws because it must return a DialogResult.
 */
using System;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.UI;

namespace Jalvavel.Forms
{
    public class FormManager<T> : ObjectManager<T>, IFormManager where T : Form
    {
        private DpiManager dpiManager;

        public FormManager()
        {
            dpiManager = DpiManager.GetDefault();
        }

        protected override void Initialize()
        {
            // EndScale is called before base initialization only when the form implements IScale;
            // other forms are initialized unchanged.
            if (Form is IScale)
            {
                ((IScale)(object)Form).EndScale();
            }
            base.Initialize();
        }

        protected override void Trad()
        {
            if (form != null)
            {
                SP_Traduction.TradForm(form, tradListControl, controlExceptionList, controlRecursifExceptionList);
            }
        }

        public virtual void Show()
        {
            if (form != null)
            {
                Form.Show();
            }
        }

        public virtual DialogResult ShowDialog()
        {
            return ShowDialog(null);
        }

        /// <summary>
        /// A null owner falls back to the owner-less Form.ShowDialog, which is how the
        /// parameterless overload reaches it.
        /// </summary>
        public DialogResult ShowDialog(IWin32Window owner)
        {
            if (form != null)
            {
                if (owner != null)
                {
                    return Form.ShowDialog(owner);
                }
                return Form.ShowDialog();
            }
            throw new Exception("Le formulaire est invalid.");
        }

        public virtual void Close()
        {
            if (form != null)
            {
                Form.Close();
            }
        }

        public virtual void SetTitle(string text)
        {
            if (form != null)
            {
                Form.Text = text;
            }
        }
    }
}
