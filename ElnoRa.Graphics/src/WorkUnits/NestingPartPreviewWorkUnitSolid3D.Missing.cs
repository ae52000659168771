using System;
using devDept.Eyeshot.Entities;
using Jalvavel.Graphics.Solids;

namespace ElnoRa.Graphics.WorkUnits
{
    // Steps that RunStartPartialModeling, RunEndPartialModeling and the marking pass (_Solid3D.method, .GetEntitiesLeadCuts) call and whose
    // bodies did not come with the commit; no part holds another copy of them.
    public sealed partial class NestingPartPreviewWorkUnitSolid3D
    {
        private void CreateContour()
        {
            throw new NotSupportedException("NestingPartPreviewWorkUnitSolid3D.CreateContour: its body did not come with the commit");
        }

        private void CreateContourSolid()
        {
            throw new NotSupportedException("NestingPartPreviewWorkUnitSolid3D.CreateContourSolid: its body did not come with the commit");
        }

        private void CreateHoles()
        {
            throw new NotSupportedException("NestingPartPreviewWorkUnitSolid3D.CreateHoles: its body did not come with the commit");
        }

        private void CreateScribings()
        {
            throw new NotSupportedException("NestingPartPreviewWorkUnitSolid3D.CreateScribings: its body did not come with the commit");
        }

        private void CreateCornerHoles()
        {
            throw new NotSupportedException("NestingPartPreviewWorkUnitSolid3D.CreateCornerHoles: its body did not come with the commit");
        }

        private void CreateDecorationsExterior()
        {
            throw new NotSupportedException("NestingPartPreviewWorkUnitSolid3D.CreateDecorationsExterior: its body did not come with the commit");
        }

        private void CreateDecorationsInterior()
        {
            throw new NotSupportedException("NestingPartPreviewWorkUnitSolid3D.CreateDecorationsInterior: its body did not come with the commit");
        }

        private void GenerateSolids()
        {
            throw new NotSupportedException("NestingPartPreviewWorkUnitSolid3D.GenerateSolids: its body did not come with the commit");
        }

        private void EndPartialModelingMainStep()
        {
            throw new NotSupportedException("NestingPartPreviewWorkUnitSolid3D.EndPartialModelingMainStep: its body did not come with the commit");
        }

        private void GenerateHoles()
        {
            throw new NotSupportedException("NestingPartPreviewWorkUnitSolid3D.GenerateHoles: its body did not come with the commit");
        }

        private void GenerateScribings()
        {
            throw new NotSupportedException("NestingPartPreviewWorkUnitSolid3D.GenerateScribings: its body did not come with the commit");
        }

        private void GenerateCornerHoles()
        {
            throw new NotSupportedException("NestingPartPreviewWorkUnitSolid3D.GenerateCornerHoles: its body did not come with the commit");
        }

        private void GenerateDecorationsExterior()
        {
            throw new NotSupportedException("NestingPartPreviewWorkUnitSolid3D.GenerateDecorationsExterior: its body did not come with the commit");
        }

        private void GenerateDecorationsInterior()
        {
            throw new NotSupportedException("NestingPartPreviewWorkUnitSolid3D.GenerateDecorationsInterior: its body did not come with the commit");
        }

        private void GenerateTextsExterior()
        {
            throw new NotSupportedException("NestingPartPreviewWorkUnitSolid3D.GenerateTextsExterior: its body did not come with the commit");
        }

        private void GenerateTextsInterior()
        {
            throw new NotSupportedException("NestingPartPreviewWorkUnitSolid3D.GenerateTextsInterior: its body did not come with the commit");
        }

        private void GenerateLegendsExterior()
        {
            throw new NotSupportedException("NestingPartPreviewWorkUnitSolid3D.GenerateLegendsExterior: its body did not come with the commit");
        }

        private void GetSolidByRemove(Entity entity, bool keepColors)
        {
            throw new NotSupportedException("NestingPartPreviewWorkUnitSolid3D.GetSolidByRemove: its body did not come with the commit");
        }

        private void GetSolidByRemove(Entity entity, TextSolid textSolid, bool keepColors)
        {
            throw new NotSupportedException("NestingPartPreviewWorkUnitSolid3D.GetSolidByRemove: its body did not come with the commit");
        }
    }
}
