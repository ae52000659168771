/*
 * A graphic control of preview type that attaches a PreviewMenu when its menu loads. AddManager
 * accepts only the preview manager kinds listed in its switch.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

using Jalvavel.Graphics;
using ElnoRa.Graphics.Drafter;

namespace ElnoRa.Graphics.Preview
{
  public class PreviewControl : GraphicControl
  {
    public PreviewControl()
      : base()
    {
      type = ControlType.Preview;
    }

    protected override void LoadMenu()
    {
      menu = new PreviewMenu(this);
      base.LoadMenu();
    }

    public override void AddManager(ManagerType type)
    {
      switch (type)
      {
        case ManagerType.PartPreview:
        case ManagerType.ProfilePreview:
        case ManagerType.NestingPartPreview:
        case ManagerType.NestingStockPreview:
        case ManagerType.NestingRemain:
        case ManagerType.StepPreview:
        case ManagerType.PartDimensioning:
        case ManagerType.ProjectPreview:
        case ManagerType.BarNestingPreview:
        case ManagerType.PlateNestingPreview:
        case ManagerType.SupervisorPreview:
          // Each listed type falls through to the base registration unchanged.
          base.AddManager(type);
          break;
        default:
          // Any other manager type is rejected with an InvalidOperationException and is not added.
          throw new InvalidOperationException(global::eu.bst(31758));
      }
    }
  }
}
