/*
 * Declares the PageSelectChanged enum with four values, next to an empty partial declaration of
 * the abstract DrafterManager that adds no members here.
 */
using DevComponents.DotNetBar;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using ElnoRa.Properties;
using ValvoNia.Cad.Graphics;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System.Drawing;
using System.Windows.Forms;

namespace ElnoRa.Graphics.Drafter
{
    public enum PageSelectChanged {
        ByWeld,
        BySelection,
        ByCommand,
        OutterControl
    }

    public abstract partial class DrafterManager : GraphicManager
    {
    }
}
