using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro;
using ElnoRa;
using ValvoNia.UI;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Forms.Metro;
/// <summary>
/// Form metro d'entête  user control
/// </summary>
public class FormMetroAppBase : MetroAppForm
{
    private HelpFileManager _helpManager;

    /// <summary>
    /// Id du fichier de l'aide
    /// </summary>
    [Category("SelbeRel")]
    [Browsable(true)]
    [DefaultValue(false)]
    [Description("Id du fichier CHM lié à ce formulaire.")]
    public int HelpId
    {
        get => _helpManager.HelpId;
        set
        {
            // Skips the repaint when the id is unchanged.
            if (_helpManager.HelpId != value)
            {
                _helpManager.HelpId = value;
                // The help button is shown only for a positive id, so zero or a negative id hides
                // it.
                HelpButton = _helpManager.HelpId > 0;
                Invalidate();
            }
        }
    }
    private Control _mainPanel;
    /// <summary>
    /// Panel principal du formulaire.
    /// </summary>
    [Category("SelbeRel")]
    [Browsable(true)]
    [DefaultValue(false)]
    [Description("Panel principal dans le formulaire.")]
    public Control MainPanel
    {
        get => _mainPanel;
        set => _mainPanel = value;
    }
    /// <summary>
    /// The form's metro shell (its title bar and tabs): the first MetroShell among its controls, or null.
    /// </summary>
    [Browsable(false)]
    public MetroShell MetroShell
    {
        get
        {
            foreach (Control control in Controls)
                if (control is MetroShell shell)
                    return shell;
            return null;
        }
    }
    /// <summary>
    /// Formulaire de base.
    /// </summary>
    public FormMetroAppBase()
    {
        // DesignMode is still false inside a constructor, so the license check is what detects the
        // designer; styles are initialised there so the form renders at design time.
        if (LicenseManager.UsageMode == LicenseUsageMode.Designtime || DesignMode)
            Variables.InitStyle();
        // Created after style setup; HelpId and OpenHelpFile read it, so it must exist before any
        // property is set.
        _helpManager = new HelpFileManager(this);
    }
    /// <summary>
    /// Ouvre le fichier CHM lié à ce formulaire.
    /// </summary>
    public void OpenHelpFile()
    {
        // Without a help id nothing opens and no error is shown.
        if (_helpManager.HasHelpId)
        {
            try
            {
                _helpManager.OpenHelpFile();
            }
            catch(Exception exc)
            {
                // Failures while opening the help file are reported to the user instead of
                // escaping to the caller.
                MessageBox.Show(exc);
            }
        }
    }
    #region Base
    /// <summary>
    /// <para>This method will close the control that is more on top of the form.</para>
    /// </summary>
    /// <param name="panel"></param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public new void CloseModalPanel(Control panel) => base.CloseModalPanel(panel);
    /// <summary>
    /// <para>This method will close the control that is more on top of the form.</para>
    /// </summary>
    /// <param name="panel"></param>
    /// <param name="slideOutToSide"></param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public new void CloseModalPanel(Control panel, DevComponents.DotNetBar.Controls.eSlideSide slideOutToSide) => base.CloseModalPanel( panel,  slideOutToSide);
    /// <summary>
    /// <para>Adds a controls to the form and positions it so that it appears to slide into the form view without any animation.</para>
    /// </summary>
    /// <param name="panel"></param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public new void ShowModalPanel(Control panel) => base.ShowModalPanel(panel);
    /// <summary>
    /// <para>Slides a control into the form</para>
    /// </summary>
    /// <param name="panel"></param>
    /// <param name="slideFromSide">Side to slide the panel inside.</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public new void ShowModalPanel(Control panel, DevComponents.DotNetBar.Controls.eSlideSide slideFromSide) => base.ShowModalPanel(panel, slideFromSide);
    /// <summary>
    /// <para>Slides a control into the form</para>
    /// </summary>
    /// <param name="panel"></param>
    /// <param name="slideFromSide">Side to slide the panel inside.</param>
    /// <param name="animationTimeMilliseconds">Indicates time in milliseconds for animation</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public new void ShowModalPanel(Control panel, DevComponents.DotNetBar.Controls.eSlideSide slideFromSide, int animationTimeMilliseconds) => base.ShowModalPanel(panel, slideFromSide, animationTimeMilliseconds);
    #endregion
}
