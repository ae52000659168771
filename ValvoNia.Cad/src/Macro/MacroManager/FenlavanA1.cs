/*
 * Draws the A1 macro as a closed outline on the front web and, unless the part is an L profile
 * with the macro at a bottom corner, one line on the top flange, collecting each MacroRegion in
 * regions.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Geometry.Modeling;
using ValvoNia.Cad.Macro.MacroManager;
# pragma warning disable
namespace ValvoNia.Cad.Macro.MacroManager
{
	#region Custom

	/// <summary>
	/// Registered only under the Fenlavan name A1, which is also the drawing name key for it.
	/// </summary>
	[MacroModeler( FenlavanName = "A1" )]
	internal sealed class FenlavanA1 : MacroManagerBase
	{
		protected override void Draw2D()
		{
			var mainRegion = new MacroRegion( PartPlane.FrontWeb, OriginType.TopLeft );

			#region Web

			// The five lines close on (0,0): with A=100, B=50, C=20 the path runs (0,0), (100,0),
			// (100,-50), (20,-50), (0,-70) and back.
			mainRegion.DrawLine( 0, 0, A, 0, 0, 0, 0, 0 );
			mainRegion.DrawLine( A, 0, A, -B, 0, 0, 0, 0 );
			mainRegion.DrawLine( A, -B, C, -B, 0, 0, 0, 0 );
			// This edge drops by C in both x and y, so it cuts at 45 degrees.
			mainRegion.DrawLine( C, -B, 0, -B - C, 0, 0, 0, 0 );
			mainRegion.DrawLine( 0, -B - C, 0, 0, 0, 0, 0, 0 );

			regions.Add( mainRegion );

			#endregion


			#region TopFlange

			// Returning here leaves only the web region, so L profiles with the macro at a bottom
			// corner get no top flange geometry.
			if ( macro.GetPart().GetProfile().Type == SectionType.L )
			{
				if ( macro.GetCornerPosition() == PartMacroCornerPosition.BottomLeft || macro.GetCornerPosition() == PartMacroCornerPosition.BottomRight )
					return;
			}

			var topFlangeRegion = new MacroRegion( PartPlane.TopFlange, OriginType.TopLeft, mainRegion );

			topFlangeRegion.DrawLine( A, 0, A, -TopFlangeWidth, 0, 0, 0, 0 );

			regions.Add( topFlangeRegion );

			#endregion
		}
	}

	#endregion
}
