/*
 * Text box for a file path that can be typed in, picked through an open-file dialog (custom button
 * or F3), or both, depending on the fill mode. The dialog is created in the constructor and also
 * stores Filter and InitialDirectory, so validation reads the same filter the dialog shows. On
 * validation, the trimmed text is checked for an existing file and a matching extension, and the
 * result is shown through the error provider. A hover tooltip over the custom button is built in
 * OnCreateControl and shown by a one-second timer that the mouse handlers start and stop, so those
 * handlers assume the control has already been created.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using ValvoNia.Base;
using DevComponents.DotNetBar;
using ElnoRa;

namespace ElnoRa
{
    [ToolboxBitmap(typeof(DevComponents.DotNetBar.Controls.TextBoxX))]
    public class FileTextBox : SPTextBox
    {
        #region Constantes

        /// <summary>
        /// Default value of DirectoryErrorString; the type message is translated with
        /// Traduction.TradWord at the time it is used.
        /// </summary>
        private const string FILE_NOT_FOUND = "Fichier introuvable";
        private const string TYPE_NOT_CORRECT = "Type incorrect";

        #endregion

        #region Champs

        /// <summary>
        /// Message for a missing file; it can be replaced through DirectoryErrorString and is
        /// passed to the error provider untranslated.
        /// </summary>
        private string _DirectoryErrorString = FILE_NOT_FOUND;

        private FileTextBoxFillMode _FillMode = FileTextBoxFillMode.Both;

        /// <summary>
        /// Boite de dialogue permettant de sélectionner un fichier.
        /// </summary>
        private OpenFileDialog _OpenFileDialog;

        /// <summary>
        /// ErrorProvider du champ encadré lorsque sa valeur n'est pas correct.
        /// </summary>
        private ErrorProvider _Provider;
        /// <summary>
        /// When true, a path that does not exist also cancels validation; a wrong extension cancels
        /// it whatever this value is.
        /// </summary>
        private bool _ValidateOnValidPath = false;
        private SuperTooltip _SuperTooltip;
        private SuperTooltipInfo _SpInfo;
        private FileTextBoxTooltipProvider _Tooltip;
        private Timer _tooltipTimer;
        /// <summary>
        /// Button the mouse is over, or null; it lets OnMouseMove tell entering or leaving the
        /// button apart from moving within it.
        /// </summary>
        private DevComponents.Editors.InputButtonSettings _CurrentItemMouseOverCustom;

        #endregion

        #region Constructeurs

        public FileTextBox()
        {
            _tooltipTimer = new Timer();
            // Called directly because the FillMode setter does nothing when the value equals the
            // field's initial Both, which would leave ReadOnly and the button's visibility
            // unapplied.
            SetFillMode(FileTextBoxFillMode.Both);
            _tooltipTimer.Tick += _tooltipTimer_Tick;
            // The tooltip appears after the pointer has rested on the button for one second.
            _tooltipTimer.Interval = 1000;
            _Provider = new ErrorProvider();

            _OpenFileDialog = new OpenFileDialog();
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            _Tooltip.Hide();
            _tooltipTimer.Stop();
            _CurrentItemMouseOverCustom = null;
        }

        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _Tooltip.Hide();
            _CurrentItemMouseOverCustom = null;
        }

        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseMove(e);

            DevComponents.Editors.InputButtonSettings newItem = null;
            if (base.ButtonCustom.ItemReference.RenderBounds.Contains(e.Location))
                newItem = base.ButtonCustom;

            // The timer restarts only when the hovered button changes, so moving inside the button
            // does not push the tooltip back.
            if (newItem != _CurrentItemMouseOverCustom)
            {
                _CurrentItemMouseOverCustom = newItem;
                _Tooltip.Hide();
                _tooltipTimer.Stop();
                if (newItem != null)
                    _tooltipTimer.Start();
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            _SpInfo = new SuperTooltipInfo();
            _SpInfo.BodyText = Traduction.TradWord("Double clic pour obtenir des explications clic n'importe ou pour annuler") + ".";
            // The tooltip is tied to the inherited custom button, reached through base because
            // this class's ButtonCustom returns null.
            _Tooltip = new FileTextBoxTooltipProvider(base.ButtonCustom.ItemReference, this);
            _SuperTooltip = new SuperTooltip();
            _SuperTooltip.SetSuperTooltip(_Tooltip, _SpInfo);
        }

        protected override void OnButtonCustomClick(EventArgs e)
        {
            base.OnButtonCustomClick(e);

            this.DoFileDialog();
        }


        protected override void OnValidating(CancelEventArgs e)
        {
            // Trimming writes back to Text, so surrounding spaces are removed from the displayed
            // value as well as from the check.
            Text = Text.Trim();

            if (!string.IsNullOrEmpty(Text))
            {
                FileInfo fileinfo = null;
                try
                {
                    // An invalid path string makes the FileInfo constructor throw; that case is
                    // treated like a missing file.
                    fileinfo = new FileInfo(Text);
                }
                catch
                {
                    fileinfo = null;
                }
                if (fileinfo == null || !fileinfo.Exists)
                {
                    _Provider.SetError(this, _DirectoryErrorString);

                    if (this._ValidateOnValidPath)
                        e.Cancel = true;
                }
                else
                {
                    // The check is a case-insensitive substring match of the extension in the raw
                    // filter, e.g. "a.TXT" passes with "Text|*.txt". A file with no extension
                    // gives an empty string, which is always contained.
                    if (!string.IsNullOrEmpty(Filter) && !Filter.ToUpper().Contains(fileinfo.Extension.ToUpper()))
                    {
                        _Provider.SetError(this, Traduction.TradWord(TYPE_NOT_CORRECT));
                        e.Cancel = true;
                    }
                    else
                    {
                        _Provider.SetError(this, "");
                    }
                }
            }
            else
            {
                _Provider.SetError(this, "");
            }
            base.OnValidating(e);
        }


        /// <summary>
        /// Intercépter la touche F3 pour ouvrir une boite de dialoque.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyData == Keys.F3)
            {
                DoFileDialog();
                // Keeps F3 from being processed as a key press in the text once the dialog has
                // been handled.
                e.SuppressKeyPress = true;
            }
            base.OnKeyDown(e);
        }

        #endregion
        #region Destructeur

        /// <summary>
        /// The owned components are released whatever the value of disposing, and the Tick handler
        /// is removed before the timer is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_Provider != null)
            {
                _Provider.Dispose();
                _Provider = null;
            }
            if (_SuperTooltip != null)
            {
                _SuperTooltip.Dispose();
                _SuperTooltip = null;
            }
            if (_tooltipTimer != null)
            {
                _tooltipTimer.Stop();
                _tooltipTimer.Tick -= _tooltipTimer_Tick;
                _tooltipTimer.Dispose();
                _tooltipTimer = null;
            }

            if (_OpenFileDialog != null)
            {
                _OpenFileDialog.Dispose();
                _OpenFileDialog = null;
            }

            base.Dispose(disposing);
        }

        #endregion
        #region Privées

        private void SetFillMode(FileTextBoxFillMode fillmode)
        {
            // OnlyByDialog makes the text read-only; OnlyByTextBox hides the button; Both keeps
            // text entry and the button.
            this.ReadOnly = fillmode == FileTextBoxFillMode.OnlyByDialog;

            base.ButtonCustom.Visible = !(fillmode == FileTextBoxFillMode.OnlyByTextBox);

            this._FillMode = fillmode;
        }

        private void DoFileDialog()
        {
            // Seeds the dialog from the current text: an existing file becomes the preselected
            // name, otherwise an existing folder becomes the starting folder. Exceptions from
            // invalid paths are ignored so the dialog still opens.
            if (!string.IsNullOrEmpty(Text))
            {
                try
                {
                    if (new FileInfo(Text).Exists)
                        _OpenFileDialog.FileName = Text;
                    else if (new DirectoryInfo(Text).Exists)
                    {
                        _OpenFileDialog.InitialDirectory = Text;
                    }
                }
                catch
                {
                }
            }
            if (_OpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                Text = _OpenFileDialog.FileName;
                // Runs container validation so the selected file is checked right away instead of
                // only when focus leaves.
                this.Validate();
            }
            // Clears any selection and puts the caret after the text, whether or not a file was
            // chosen.
            SelectionLength = 0;
            if (Text.Length > 0)
                SelectionStart = Text.Length + 1;
        }

        #endregion

        #region Méthodes Protégées
        #endregion
        #region Méthodes Publiques

        #endregion

        #region Propriétés

        public string DirectoryErrorString
        {
            set { _DirectoryErrorString = value; }
            get { return _DirectoryErrorString; }
        }

        public bool ValidateOnValidPath
        {
            set { _ValidateOnValidPath = value; }
            get { return _ValidateOnValidPath; }
        }

        public FileTextBoxFillMode FillMode
        {
            get { return _FillMode; }
            set
            {
                if (_FillMode != value)
                    SetFillMode(value);
            }
        }

        /// <summary>
        /// Kept only in the dialog, so setting it changes both the file types shown and the
        /// extension check in OnValidating.
        /// </summary>
        public string Filter
        {
            get { return _OpenFileDialog.Filter; }
            set { _OpenFileDialog.Filter = value; }
        }

        public string InitialDirectory
        {
            get { return _OpenFileDialog.InitialDirectory; }
            set { _OpenFileDialog.InitialDirectory = value; }
        }


        /// <summary>
        /// Hidden from the designer and its serialization; outside callers get null, while this
        /// class reaches the real button through base.ButtonCustom.
        /// </summary>
        [System.ComponentModel.Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public DevComponents.Editors.InputButtonSettings ButtonCustom
        {
            get
            {
                return null;
            }
        }
        
        #endregion

        void _tooltipTimer_Tick(object sender, EventArgs e)
        {
            // Stopped first so the tooltip is shown once per hover and not again every second.
            _tooltipTimer.Stop();
            _Tooltip.Show();
        }
    }
}
