using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;

namespace Jalvavel.Forms.Metro;
/// <summary>
/// Represente le manager d'un user control metro.
/// </summary>
public class MetroUserControlManager<T> : MetroUserControlManager<T, IFormContext>
    where T : MetroUserControl
{
    /// <summary>
    /// Binds the manager to the general IFormContext so controls need no context type of their own.
    /// </summary>
    public MetroUserControlManager(IFormContext context) : base(context)
    {
    }
}
