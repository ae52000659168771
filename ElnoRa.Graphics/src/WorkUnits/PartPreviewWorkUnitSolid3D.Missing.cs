using System;
using System.Collections.Generic;
using devDept.Eyeshot.Entities;

namespace ElnoRa.Graphics.WorkUnits
{
	// Steps that RunStartPartialModeling and RunEndPartialModeling (.CheckGraphicsData) call and whose bodies did not come with the commit;
	// no part holds another copy of them.
	public partial class PartPreviewWorkUnitSolid3D
	{
		// The layer names that the brep and capsule passes (.AddSolidCollectionData) add to; nothing shows their values, so each is
		// named after itself (chosen).
		private string WorkingLayer => "WorkingLayer"; // chosen
		private string LayerByVolume => "LayerByVolume"; // chosen
		private string InCapsuleOutlineLayer => "InCapsuleOutlineLayer"; // chosen
		private string InCapsuleLayer => "InCapsuleLayer"; // chosen
		private string CapsuleCutLayer => "CapsuleCutLayer"; // chosen

		// The tool-path entities that the tool-path passes (.AddScribings) collect on the UI thread; its declaration did not
		// come with the commit.
		private Dictionary<Entity, EyeshotToolPathEntityData> toolPathEntities = new Dictionary<Entity, EyeshotToolPathEntityData>();

		private void AddNestCutFoldPCDGraphicsDatas()
		{
			throw new NotSupportedException("PartPreviewWorkUnitSolid3D.AddNestCutFoldPCDGraphicsDatas: its body did not come with the commit");
		}

		private void AddNestCutHeadPCDGraphicsDatas()
		{
			throw new NotSupportedException("PartPreviewWorkUnitSolid3D.AddNestCutHeadPCDGraphicsDatas: its body did not come with the commit");
		}

		private void AddNestCutDowelBushingHolesSolids()
		{
			throw new NotSupportedException("PartPreviewWorkUnitSolid3D.AddNestCutDowelBushingHolesSolids: its body did not come with the commit");
		}

		private void AddNestCutTabBracketsSolids()
		{
			throw new NotSupportedException("PartPreviewWorkUnitSolid3D.AddNestCutTabBracketsSolids: its body did not come with the commit");
		}

		private void AddNestCutGraphicsDatas()
		{
			throw new NotSupportedException("PartPreviewWorkUnitSolid3D.AddNestCutGraphicsDatas: its body did not come with the commit");
		}

		private void AddSingleCutFoldPCDGraphicsDatas()
		{
			throw new NotSupportedException("PartPreviewWorkUnitSolid3D.AddSingleCutFoldPCDGraphicsDatas: its body did not come with the commit");
		}

		private void AddSingleCutHeadPCDGraphicsDatas()
		{
			throw new NotSupportedException("PartPreviewWorkUnitSolid3D.AddSingleCutHeadPCDGraphicsDatas: its body did not come with the commit");
		}

		private void CompleteModeling()
		{
			throw new NotSupportedException("PartPreviewWorkUnitSolid3D.CompleteModeling: its body did not come with the commit");
		}

		private void AddPart()
		{
			throw new NotSupportedException("PartPreviewWorkUnitSolid3D.AddPart: its body did not come with the commit");
		}

		private void AddMeasureScribingSolids()
		{
			throw new NotSupportedException("PartPreviewWorkUnitSolid3D.AddMeasureScribingSolids: its body did not come with the commit");
		}

		private void AddLabel()
		{
			throw new NotSupportedException("PartPreviewWorkUnitSolid3D.AddLabel: its body did not come with the commit");
		}

		private void AddGeneralLegend()
		{
			throw new NotSupportedException("PartPreviewWorkUnitSolid3D.AddGeneralLegend: its body did not come with the commit");
		}

		private void AddGeneralEntityMark()
		{
			throw new NotSupportedException("PartPreviewWorkUnitSolid3D.AddGeneralEntityMark: its body did not come with the commit");
		}

		private void AddFillSolids()
		{
			throw new NotSupportedException("PartPreviewWorkUnitSolid3D.AddFillSolids: its body did not come with the commit");
		}

		private void AddPocketScribings()
		{
			throw new NotSupportedException("PartPreviewWorkUnitSolid3D.AddPocketScribings: its body did not come with the commit");
		}
	}
}
