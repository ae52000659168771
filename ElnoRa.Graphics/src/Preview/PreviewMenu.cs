/*
 * Menu for the preview control; Build adds nothing beyond the base GraphicMenu build.
 */
using System.Drawing;

using DevComponents.DotNetBar;

using Jalvavel.Fnc;
using Jalvavel.Graphics;

namespace ElnoRa.Graphics.Preview
{
	public class PreviewMenu : GraphicMenu
	{
		internal PreviewMenu(GraphicControl control) : base(control)
		{
		}

		public override void Build()
		{
			base.Build();
		}
	}
}
