/*
 * Runs a modal one-line text entry dialog. The constructor fills in the form's title, label,
 * starting text and length limit. Trad translates the title and button captions, and HandleEvents
 * wires the keyboard and button handlers that UnhandleEvents later removes. Enter and Escape
 * become clicks on OK and Cancel, which set the dialog result and close the form. Keys typed
 * between two '*' characters are collected as a barcode instead of being typed: an action barcode
 * closes the dialog, and any other barcode replaces the text box content.
 */
using System;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.WA;
using Jalvavel.Forms.Base.WA;
using ValvoNia.Base.Enums;
using WaHelper = ValvoNia.Base.WA.WaHelper;

namespace Jalvavel.Forms.Plm.Feedback
{
    /// <summary>
    /// Boite de dialogue générique sasir une ligne de texte
    /// </summary>
    public sealed class FormEnterTextGenericManager : FormManager<FormEnterTextGeneric>, SimpleManagedForm
    {
        #region Constructor(s)

        /// <summary>
        /// Construit un nouvelle formulaire de saisie de ligne de texte
        /// </summary>
        /// <param name="caption">Titre de la fenêtre</param>
        /// <param name="label">Libellé de la valeur de la ligne</param>
        /// <param name="value">Valeur courant de la ligne</param>
        public FormEnterTextGenericManager(string caption, string label, string value, int maxLength)
        {
            // KeyPreview lets the form's KeyDown and KeyPress handlers see keys before the focused
            // text box does, so Enter, Escape and '*' can be caught while the user is typing.
            Form.KeyPreview = true;

            Form.Text = caption;

            Form.lblMessage.Text = label;
            Form.tbText.Text = value;
            Form.tbText.MaxLength = maxLength;
        }

        /// <summary>
        /// Trad
        /// </summary>
        protected override void Trad()
        {
            base.Trad();

            // Translates whatever title Form.Text already holds rather than a fixed key, so the
            // result depends on the caption already set on the form.
            Form.Text = Traduction.TradWord(Form.Text);
            Form.btnCancel.Text = Traduction.TradWord("Annuler");
            Form.btnOk.Text = Traduction.TradWord("OK");
        }

        /// <summary>
        /// Initialize
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Handle events
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            //Form events
            Form.KeyDown += ManageKeyDown;

            // The two button Click handlers are the only handlers here that close the dialog. The
            // keyboard reaches them through RaiseClick.
            Form.btnOk.Click += PbOkClick;
            Form.KeyPress += ManageKeyPress;
            Form.btnCancel.Click += FormBtnCancelClick;
        }

        /// <summary>
        /// Unhandle events
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            // Each handler added in HandleEvents is removed here, so the manager stops receiving
            // the form's events.
            Form.KeyDown -= ManageKeyDown;

            Form.btnCancel.Click -= FormBtnCancelClick;
            Form.btnOk.Click -= PbOkClick;
            Form.KeyPress -= ManageKeyPress;
        }

        /// <summary>
        /// Get form
        /// </summary>
        /// <returns></returns>
        public Form GetForm()
        {
            return Form;
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            get { return Form.Name; }
        }

        /// <summary>
        /// Entered text
        /// </summary>
        public string EnteredText
        {
            get { return Form.tbText.Text; }
        }
        #endregion

        #region Evénements Formulaire

        /// <summary>
        /// Call when user pushes the key
        /// </summary>
        /// <param name="sender">Sender control</param>
        /// <param name="e">Arguments</param>
        private void ManageKeyDown(object sender, KeyEventArgs e)
        {
            // Escape and Enter are swallowed, and SuppressKeyPress also stops the KeyPress that
            // would follow. Each key is then replayed as a button click, so the keyboard and the
            // mouse share one close path.
            if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;
                Form.btnCancel.RaiseClick();
            }
            else
                if (e.KeyCode == Keys.Return)
                {
                    e.SuppressKeyPress = true;
                    e.Handled = true;

                    Form.btnOk.RaiseClick();
                }
        }

        /// <summary>
        /// Call when user click on Ok button
        /// </summary>
        /// <param name="sender">Sender control</param>
        /// <param name="e">Arguments</param>
        private void PbOkClick(object sender, EventArgs e)
        {
            // DialogResult is set before Close, so the OK or Cancel result is in place when the
            // modal dialog ends.
            Form.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Called when user clicks on Cancel button
        /// </summary>
        /// <param name="sender">Sender control</param>
        /// <param name="e">Arguments</param>
        private void FormBtnCancelClick(object sender, EventArgs e)
        {
            Form.DialogResult = DialogResult.Cancel;
            Close();
        }
        #endregion


        #region Barcode

        /// <summary>
        /// Valeur saisie en temps comme barcode
        /// </summary>
        private string bcode;

        /// <summary>
        /// Etat du mode Barcode
        /// true : mode Barcode activé
        /// false : mode Barcode désactivé
        /// </summary>
        private bool bCodeEntered = false;




        /// <summary>
        /// Works as a two-state machine. A first '*' starts capture with an empty buffer. Later
        /// characters are appended to bcode and kept out of the text box, and a second '*' ends
        /// capture. For example, typing "*AB12*" leaves the text box unchanged and calls
        /// CheckCode("AB12").
        /// </summary>
        private void ManageKeyPress(object sender, KeyPressEventArgs e)
        {
            Console.WriteLine("ManageKeyPress : " + (e.KeyChar == '\r' ? "ENTER" : e.KeyChar.ToString()));

            if (bCodeEntered)
            {
                if (e.KeyChar == '*')
                {
                    e.Handled = true;

                    // An empty capture such as "**" is dropped. A code that CheckCode does not act
                    // on is written into the text box and replaces its whole content.
                    if (!string.IsNullOrEmpty(bcode))
                        if (!CheckCode(bcode))
                            Form.tbText.Text = bcode;

                    // The state is reset whatever the code was, so the next '*' starts a fresh
                    // capture.
                    bCodeEntered = false;

                    bcode = null;
                    return;
                }
                else
                {
                    Console.WriteLine("ManageKeyPress - BarCode Entry : " + e.KeyChar.ToString());

                    e.Handled = true;

                    bcode += e.KeyChar.ToString();
                }
            }
            else
            {
                if (e.KeyChar == '*')
                {
                    bCodeEntered = true;

                    Console.WriteLine("ManageKeyPress - BarCode DISABLED");
                    bcode = null;

                    e.Handled = true;
                }
            }

        }

        /// <summary>
        /// Returns true only for an Action barcode whose action is Validate or Cancel; by then it
        /// has already set the dialog result and closed the form. Any other type or action returns
        /// false.
        /// </summary>
        private bool CheckCode(string pi_sCode)
        {
            bool bReturn = false;
            // Logs the field bcode; the only caller passes bcode as pi_sCode, so both hold the
            // same value here.
            Console.WriteLine("CheckCode - bcode : " + bcode);

            try
            {
                BarcodeType type = WaHelper.GetBarcodeType(pi_sCode);

                switch (type)
                {
                    case BarcodeType.Action:
                        ProdFbkBarcodeAction action = WaHelper.GetBarcodeAction(pi_sCode);

                        switch (action)
                        {
                            case ProdFbkBarcodeAction.Validate:
                                {
                                    Form.DialogResult = DialogResult.OK;
                                    Close();
                                    bReturn = true;
                                }
                                break;
                            case ProdFbkBarcodeAction.Cancel:
                                {
                                    Form.DialogResult = DialogResult.Cancel;
                                    Close();
                                    bReturn = true;
                                }
                                break;
                            default: { break; }
                        }
                        break;

                    default: break;
                }


            }
            catch (Exception ex)
            {
                // An exception from the barcode helpers is shown to the user and leaves bReturn
                // false, so the caller then writes the raw code into the text box.
                ElnoRa.MessageBox.Show(ex);
            }

            return bReturn;
        }

        #endregion
    }
}
