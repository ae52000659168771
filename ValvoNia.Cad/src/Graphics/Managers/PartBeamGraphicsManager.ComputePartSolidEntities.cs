/*
 * Builds a beam part's solid, contour, macro and half-plane representations by reading properties
 * and discarding their values, so only the work done in each getter matters. The update mode and,
 * in ByLevel mode, the representation level decide which properties are read. ByLevel reads one
 * solid property, while Preview3D and Full read all eight. Contours and half-plane cuts are read
 * only in Full mode. Macro solid brep is also read in Preview3D mode, and in ByLevel mode when
 * IsSolidLevel returns true.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Graphics.Entities;
namespace ValvoNia.Cad.Graphics.Managers
{
    public sealed partial class PartBeamGraphicsManager : PartGraphicsManager
	{
		protected override void ComputePartSolidEntities()
		{
			// ByLevel returns after its switch, so it never falls through to the
			// all-representations branch below.
			if (updateMode == UpdateMode.ByLevel)
			{
				// A level with no case here reads nothing.
				switch (level)
				{
				case RepresentationLevel.Wire:
				{
					// The discard reads the property only to run its getter.
					_ = PartSolidProfileExtrusionCurves;
					break;
				}
				case RepresentationLevel.RawLow:
				{
					_ = PartSolidProfileMesh;
					break;
				}
				case RepresentationLevel.RawHigh:
				{
					_ = PartSolidProfileBrep;
					break;
				}
				case RepresentationLevel.VeryLow:
				{
					_ = PartSolidProfileWithCutsMesh;
					break;
				}
				case RepresentationLevel.Low:
				{
					_ = PartSolidProfileWithCutsBrep;
					break;
				}
				case RepresentationLevel.Medium:
				{
					_ = PartSolidProfileWithCutsAndHolesBrep;
					break;
				}
				case RepresentationLevel.High:
				{
					_ = PartSolidRealProfileWithCutsAndHolesBrep;
					break;
				}
				case RepresentationLevel.VeryHigh:
				{
					_ = PartSolidRealProfileWithAllToolingsBrep;
					break;
				}
				}
				return;
			}
			// Any update mode other than ByLevel, Preview3D or Full reads nothing in this method.
			if (updateMode == UpdateMode.Preview3D || updateMode == UpdateMode.Full)
			{
				// These are the same eight properties the level cases use, read in the same order.
				_ = PartSolidProfileExtrusionCurves;
				_ = PartSolidProfileMesh;
				_ = PartSolidProfileBrep;
				_ = PartSolidProfileWithCutsMesh;
				_ = PartSolidProfileWithCutsBrep;
				_ = PartSolidProfileWithCutsAndHolesBrep;
				_ = PartSolidRealProfileWithCutsAndHolesBrep;
				_ = PartSolidRealProfileWithAllToolingsBrep;
			}
		}

		private void PartContoursBuild()
		{
			// Each contour property is guarded by its own check of the same condition, so all four
			// are read only in Full mode.
			if (updateMode == UpdateMode.Full)
			{
				_ = PartContoursGeometryCurves;
			}
			if (updateMode == UpdateMode.Full)
			{
				_ = PartContoursSolidExtruded;
			}
			if (updateMode == UpdateMode.Full)
			{
				_ = PartContoursSolidBrep;
			}
			if (updateMode == UpdateMode.Full)
			{
				_ = PartContoursSolidMesh;
			}
		}

		private void PartMacrosBuild()
		{
			if (updateMode == UpdateMode.Full)
			{
				_ = PartMacrosGeometryCurves;
			}
			if (updateMode == UpdateMode.Full)
			{
				_ = PartMacrosSolidExtruded;
			}
			// Macro solid brep is the only macro property read outside Full mode.
			if (updateMode == UpdateMode.Preview3D || (updateMode == UpdateMode.ByLevel && IsSolidLevel()) || updateMode == UpdateMode.Full)
			{
				_ = PartMacrosSolidBrep;
			}
			if (updateMode == UpdateMode.Full)
			{
				_ = PartMacrosSolidMesh;
			}
		}

		private void PartCutsHalfPlaneBuild()
		{
			if (updateMode == UpdateMode.Full)
			{
				_ = PartCutsHalfPlane;
			}
		}
	}
}
