using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.UI;

namespace Jalvavel.Forms.Metro;
/// <summary>
/// Représente un control utilisateur
/// </summary>
public class MetroUserControl : UserControl, IConfigSavingContainer
{
    protected virtual string FormConfigName => this.Name;
    /// <summary>
    /// Indique que le formulaire doit je dimensionné sur le parent.
    /// </summary>
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue(false)]
    [Description("Permet de détreminer si le formulaire doit remplir le conteneur.")]
    [Category("SelbeRel")]
    public bool Fill
    {
        // Fill reports true only for DockStyle.Fill; any other dock style reads as false.
        get => this.Dock == DockStyle.Fill;
        set
        {
            // Writes go through base.Dock because the Dock setter below ignores every value.
            if(value)
                base.Dock = DockStyle.Fill;
            else
                base.Dock = DockStyle.None;
        }
    }
    /// <summary>
    /// Le mode de l'ancrage n'est pas utilisable.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override DockStyle Dock
    {
        // Dock can be read but setting it has no effect, so docking is changed only through Fill.
        get => base.Dock;
        set
        {
        }
    }
    /// <summary>
    /// Formulaire metro principale
    /// </summary>
    public MetroUserControl()
    {
        // DesignMode is still false in a constructor, so the license check is what detects the
        // designer.
        if(LicenseManager.UsageMode == LicenseUsageMode.Designtime || this.DesignMode)
            Variables.InitStyle();
        this.BackColor = Color.White;
        // Starts undocked; set through Fill because assigning Dock would be ignored.
        this.Fill = false;
    }
    /// <summary>
    /// Settings are saved under FormConfigName, which defaults to the control name and can be
    /// overridden.
    /// </summary>
    string IConfigSavingContainer.Name => this.FormConfigName;
}
