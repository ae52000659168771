using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Ribbon;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using ElnoRa.Extensions;
using ElnoRa.Properties;
using ValvoNia.Cad.Graphics;
using ValvoNia.CadLibrary.SearchLibrary;
using ValvoNia.Cad.Trimetric;
using ElnoRa.Validation;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System.Drawing;
using ValvoNia.Declarations;
using System.Windows.Forms;
using ValvoNia.Declarations.Enums;
using ElnoRa.Graphics.Core;

namespace ElnoRa.Graphics.Drafter
{
    /// <summary>
    /// Records what caused a page selection change, so handlers can tell a weld, a user selection,
    /// a command or an outside control apart.
    /// </summary>
    public enum PageSelectChanged {
        ByWeld,
        BySelection,
        ByCommand,
        OutterControl
    }

    /// <summary>
    /// Shared base for drafter managers; subclasses supply the viewports, default tabs and viewport
    /// selection.
    /// </summary>
    public abstract class DrafterManager : GraphicManager
    {
        #region Constructors

        public DrafterManager(GraphicControl control) : base(control)
        {
        }

        #endregion Constructors
    }
}
