/*
 * Base class for preview managers; its constructor marks each manager as belonging to the preview
 * control type.
 */
using System.Drawing;
using System.Windows.Forms;

using devDept.Eyeshot;

namespace ElnoRa.Graphics.Preview
{
  public abstract class PreviewManager : GraphicManager
  {
    public PreviewManager(GraphicControl control)
      : base(control)
    {
      controlType = ControlType.Preview;
    }
  }
}
