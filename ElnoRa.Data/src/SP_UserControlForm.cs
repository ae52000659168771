/*
 * Shows a ManagedForm's user control inside a modal dialog and returns the FormRetour it produces.
 * The caller sets UserControlType and, optionally, Parameter, the key values, LockField1 and
 * Function, then calls ShowModal. ShowModal builds the ManagedForm by reflection, loads it, moves
 * its user control into this dialog and blocks on ShowDialog. When the control loads, the stored
 * key values are pushed into the ManagedForm. When the ManagedForm raises SpDisposing, its
 * FormRetour is saved and the dialog closes; a close started any other way first asks the
 * ManagedForm to dispose and is cancelled if it refuses.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.UI;
using ZalneBex.Enums;
using Traduction = ValvoNia.Base.Traduction;

namespace ElnoRa.Data
{
    public class SP_UserControlForm : SpOffice2007Form
    {

        private Type ms_UserControlType = null;
        private ManagedForm mref_SP_Forms = null;
        private UserControl muc_UserControl = null;
        /// <summary>
        /// The key values below are only read when the hosted control raises Load, so they must be
        /// set before ShowModal is called.
        /// </summary>
        private string ms_ValeurCle0 = "";
        private int me_iValeurCle0 = 0;
        private bool me_LockCle0 = false;
        private string ms_ValeurCle1 = "";
        private FormRetour mc_FormRetour = null;
        private Function me_Droits = null;
        private object[] mat_Parameter = null;
        private object m_LockField1 = null;

        public object LockField1
        {
            get { return m_LockField1; }
            set { m_LockField1 = value; }
        }
        public Type UserControlType { set { ms_UserControlType = value; } }

        public string sValeurCle0
        {
            get { return ms_ValeurCle0; }
            set { ms_ValeurCle0 = value; }
        }

        public string sValeurCle1
        {
            get { return ms_ValeurCle1; }
            set { ms_ValeurCle1 = value; }
        }
        public int iValeurCle0
        {
            get { return me_iValeurCle0; }
            set { me_iValeurCle0 = value; }
        }
        public bool LockCle0
        {
            get { return me_LockCle0; }
            set { me_LockCle0 = value; }
        }

        public UserControl UserControl { get { return muc_UserControl; } }

        public Function Function { get { return me_Droits; } set { me_Droits = value; } }
        /// <summary>
        /// Passed to the ManagedForm's constructor as arguments; left null, the parameterless
        /// constructor is used instead.
        /// </summary>
        public object[] Parameter { set { mat_Parameter = value; } }

        public event ManagedFormEventHandler ManagedFormLoaded;
        public SP_UserControlForm()
        {
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.Text = "SP_UserControlForm";


            this.FormClosing += new FormClosingEventHandler(SP_UserControlForm_FormClosing);

        }

        /// <summary>
        /// Any exception during creation or setup is swallowed and the current mc_FormRetour is
        /// returned, which is null unless an SpDisposing has already set it. An unset
        /// UserControlType ends here the same way.
        /// </summary>
        public FormRetour ShowModal()
        {
            try
            {


                if (mat_Parameter != null)
                    mref_SP_Forms = Activator.CreateInstance(ms_UserControlType, mat_Parameter) as ManagedForm;
                else
                    mref_SP_Forms = Activator.CreateInstance(ms_UserControlType) as ManagedForm;
                // The "as" cast gives null when the created type is not a ManagedForm, so this
                // throw lands in the catch below.
                if (mref_SP_Forms == null)
                    throw new Exception("Impossible de créer la form");

                // Subscribed before Load() runs, so a Loaded raised from within that call still
                // reaches ManagedFormLoaded.
                mref_SP_Forms.Loaded += new EventHandler(mref_SP_Forms_Loaded);

                mref_SP_Forms.SetModal();
                mref_SP_Forms.Load();

                if (mref_SP_Forms is ILockField)
                    ((ILockField)mref_SP_Forms).Field1 = m_LockField1;

                muc_UserControl = mref_SP_Forms.GetUserControl();

                if (mref_SP_Forms.Icon != null)
                {
                    this.Icon = mref_SP_Forms.Icon;
                    this.ShowIcon = true;
                }
                else
                {
                    this.Icon = null;
                    this.ShowIcon = false;
                }
                this.Text = Traduction.TradWord(mref_SP_Forms.Titre);
                muc_UserControl.Parent = this;
                // The dialog starts at the control's minimum size; the Fill dock set below then
                // makes the control track the client area.
                this.ClientSize = muc_UserControl.MinimumSize;
                mref_SP_Forms.SpDisposing += new EventHandler(mref_SP_Forms_SpDisposing);
                mref_SP_Forms.SetUseToolsMenu(mref_SP_Forms.HaveTools);

                if (me_Droits != null)
                    mref_SP_Forms.SetDroits(me_Droits);

                mref_SP_Forms.DisableDeleteNextInput();
                muc_UserControl.Dock = DockStyle.Fill;
                muc_UserControl.Load += new EventHandler(muc_UserControl_Load);

                // Blocks until the dialog closes; by then the SpDisposing handler has normally
                // stored the result.
                this.ShowDialog();

                muc_UserControl.BringToFront();

            }
            catch { return mc_FormRetour; }

            return mc_FormRetour;
        }

        /// <summary>
        /// With the second key active, the three-argument SetCle0 runs only for a non-blank key and
        /// a positive number, so "A12" with 0 is skipped, while SetCle1 is always called, even with
        /// an empty value. Otherwise only the one-argument SetCle0 runs, and only for a non-blank
        /// key.
        /// </summary>
        private void muc_UserControl_Load(object sender, EventArgs e)
        {
            if (((SOLVEVAN_SPForms)mref_SP_Forms).bGetActiveKey2())
            {
                if (ms_ValeurCle0.Trim() != "")
                {
                    if (me_iValeurCle0 > 0)
                        mref_SP_Forms.SetCle0(ms_ValeurCle0, me_iValeurCle0, me_LockCle0);
                }
                mref_SP_Forms.SetCle1(ms_ValeurCle1);
            }
            else
            {
                if (ms_ValeurCle0.Trim() != "")
                    mref_SP_Forms.SetCle0(ms_ValeurCle0);
            }
        }

        private void mref_SP_Forms_Loaded(object sender, EventArgs e)
        {
            if (ManagedFormLoaded != null)
                ManagedFormLoaded(this, mref_SP_Forms);
        }

        /// <summary>
        /// The result is read before the reference is cleared. Unsubscribing before Close keeps an
        /// SpDisposing raised again during the close from re-entering this handler.
        /// </summary>
        private void mref_SP_Forms_SpDisposing(object sender, EventArgs e)
        {
            mc_FormRetour = ((SOLVEVAN_SPForms)mref_SP_Forms).FormRetour();

            mref_SP_Forms.SpDisposing -= new EventHandler(mref_SP_Forms_SpDisposing);
            this.Close();
            mref_SP_Forms.Loaded -= new EventHandler(mref_SP_Forms_Loaded);
            mref_SP_Forms = null;
        }

        private void SP_UserControlForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (mref_SP_Forms != null)
                e.Cancel = !mref_SP_Forms.Dispose();
        }
    }

    /// <summary>
    /// Key and display text handed back by ShowModal; both values are fixed at construction.
    /// </summary>
    public class FormRetour
    {
        private string ms_ValCle = null;
        public string ValCle { get { return ms_ValCle; } }

        private string ms_ValText = null;
        public string ValText { get { return ms_ValText; } }


        public FormRetour(string sValCle, string sValText)
        {
            ms_ValCle = sValCle;
            ms_ValText = sValText;
        }
    }
}
