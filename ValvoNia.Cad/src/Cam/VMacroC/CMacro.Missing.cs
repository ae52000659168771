using System;

namespace ValvoNia.Cad.Cam.VMacroC
{
    /// <summary>
    /// Routines that GenereContour (CMacro.GenereContour) and GeneratePlateContour (CMacro.GeneratePlateContour) call and whose bodies
    /// did not come with the commit: no piece of CMacro, and no other class, holds them or a twin of
    /// them (the uncalled DrawGroup1SubTypeN(CCam, int) pieces are the end-cut routines that GenereContour
    /// leaves to another function, not these). Their geometry is not in the commit, so each one refuses.
    /// </summary>
    internal partial class CMacro
    {
        private void DrawFenlavanMacros(CCam Cam) => throw new NotSupportedException("CMacro.DrawFenlavanMacros: its body did not come with the commit");
        private void DrawGroup1SubType0(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup1SubType0: its body did not come with the commit");
        private void DrawGroup1SubType12(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup1SubType12: its body did not come with the commit");
        private void DrawGroup1SubType14(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup1SubType14: its body did not come with the commit");
        private void DrawGroup1SubType17(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup1SubType17: its body did not come with the commit");
        private void DrawGroup1SubType150(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup1SubType150: its body did not come with the commit");
        private void DrawGroup1SubType153(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup1SubType153: its body did not come with the commit");
        private void DrawGroup1SubType157(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup1SubType157: its body did not come with the commit");
        private void DrawGroup1SubType162(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup1SubType162: its body did not come with the commit");
        private void DrawGroup1SubType163(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup1SubType163: its body did not come with the commit");
        private void DrawGroup1SubType164(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup1SubType164: its body did not come with the commit");
        private void DrawGroup1SubType167(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup1SubType167: its body did not come with the commit");
        private void DrawGroup1SubType169(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup1SubType169: its body did not come with the commit");
        private void DrawGroup1SubType187(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup1SubType187: its body did not come with the commit");
        private void DrawGroup1SubType188(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup1SubType188: its body did not come with the commit");
        private void DrawGroup1SubType189(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup1SubType189: its body did not come with the commit");
        private void DrawGroup1SubType190(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup1SubType190: its body did not come with the commit");
        private void DrawGroup1SubType503(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup1SubType503: its body did not come with the commit");
        private void DrawGroup1SubType506(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup1SubType506: its body did not come with the commit");
        private void DrawGroup1SubType511(CCam Cam, Niveau niveau) => throw new NotSupportedException("CMacro.DrawGroup1SubType511: its body did not come with the commit");
        private void DrawGroup1SubType512(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup1SubType512: its body did not come with the commit");
        private void DrawGroup1SubType513(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup1SubType513: its body did not come with the commit");
        private void DrawGroup1SubType514(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup1SubType514: its body did not come with the commit");
        private void DrawGroup1SubType515(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup1SubType515: its body did not come with the commit");
        private void DrawGroup2FlangeSubType84_U(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup2FlangeSubType84_U: its body did not come with the commit");
        private void DrawGroup2FlangeSubType85_U(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup2FlangeSubType85_U: its body did not come with the commit");
        private void DrawGroup2FlangeSubType86(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup2FlangeSubType86: its body did not come with the commit");
        private void DrawGroup2WebSubType8(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup2WebSubType8: its body did not come with the commit");
        private void DrawGroup2WebSubType9(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup2WebSubType9: its body did not come with the commit");
        private void DrawGroup2WebSubType10(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup2WebSubType10: its body did not come with the commit");
        private void DrawGroup2WebSubType11(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup2WebSubType11: its body did not come with the commit");
        private void DrawGroup2WebSubType27(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup2WebSubType27: its body did not come with the commit");
        private void DrawGroup2WebSubType28(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup2WebSubType28: its body did not come with the commit");
        private void DrawGroup2WebSubType29(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup2WebSubType29: its body did not come with the commit");
        private void DrawGroup2WebSubType48(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup2WebSubType48: its body did not come with the commit");
        private void DrawGroup2WebSubType49(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup2WebSubType49: its body did not come with the commit");
        private void DrawGroup2WebSubType50(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup2WebSubType50: its body did not come with the commit");
        private void DrawGroup2WebSubType51(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup2WebSubType51: its body did not come with the commit");
        private void DrawGroup2WebSubType52(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup2WebSubType52: its body did not come with the commit");
        private void DrawGroup2WebSubType53(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup2WebSubType53: its body did not come with the commit");
        private void DrawGroup2WebSubType54(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup2WebSubType54: its body did not come with the commit");
        private void DrawGroup2WebSubType55(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup2WebSubType55: its body did not come with the commit");
        private void DrawGroup2WebSubType56(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup2WebSubType56: its body did not come with the commit");
        private void DrawGroup2WebSubType68(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup2WebSubType68: its body did not come with the commit");
        private void DrawGroup2WebSubType501(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup2WebSubType501: its body did not come with the commit");
        private void DrawGroup3SubType2_5_8_9(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup3SubType2_5_8_9: its body did not come with the commit");
        private void DrawGroup3SubType3_6(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup3SubType3_6: its body did not come with the commit");
        private void DrawGroup3SubType10_12(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup3SubType10_12: its body did not come with the commit");
        private void DrawGroup3SubType38(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup3SubType38: its body did not come with the commit");
        private void DrawGroup3SubType39(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup3SubType39: its body did not come with the commit");
        private void DrawGroup3SubType40(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup3SubType40: its body did not come with the commit");
        private void DrawGroup3SubType41(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup3SubType41: its body did not come with the commit");
        private void DrawGroup3SubType507(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup3SubType507: its body did not come with the commit");
        private void DrawGroup3SubType508(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup3SubType508: its body did not come with the commit");
        private void DrawGroup4SubType1_20(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup4SubType1_20: its body did not come with the commit");
        private void DrawGroup4SubType2_8(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup4SubType2_8: its body did not come with the commit");
        private void DrawGroup4SubType7(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup4SubType7: its body did not come with the commit");
        private void DrawGroup4SubType9(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup4SubType9: its body did not come with the commit");
        private void DrawGroup4SubType10(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup4SubType10: its body did not come with the commit");
        private void DrawGroup4SubType23(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup4SubType23: its body did not come with the commit");
        private void DrawGroup4SubType24(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup4SubType24: its body did not come with the commit");
        private void DrawGroup4SubType25(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup4SubType25: its body did not come with the commit");
        private void DrawGroup4SubType26(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup4SubType26: its body did not come with the commit");
        private void DrawGroup4SubType31(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup4SubType31: its body did not come with the commit");
        private void DrawGroup4SubType32(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup4SubType32: its body did not come with the commit");
        private void DrawGroup4SubType509(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup4SubType509: its body did not come with the commit");
        private void DrawGroup4SubType510(CCam Cam) => throw new NotSupportedException("CMacro.DrawGroup4SubType510: its body did not come with the commit");
        private void GenerateContour1(CCam pCam) => throw new NotSupportedException("CMacro.GenerateContour1: its body did not come with the commit");
        private void GenerateContour2(CCam pCam) => throw new NotSupportedException("CMacro.GenerateContour2: its body did not come with the commit");
        private void GenerateContour3(CCam pCam) => throw new NotSupportedException("CMacro.GenerateContour3: its body did not come with the commit");
        private void GenerateContour4(CCam pCam) => throw new NotSupportedException("CMacro.GenerateContour4: its body did not come with the commit");
        private void GenerateContour5(CCam pCam) => throw new NotSupportedException("CMacro.GenerateContour5: its body did not come with the commit");
        private void GenerateContour6(CCam pCam) => throw new NotSupportedException("CMacro.GenerateContour6: its body did not come with the commit");
        private void GenerateContour7(CCam pCam) => throw new NotSupportedException("CMacro.GenerateContour7: its body did not come with the commit");
        private void GenerateContour8(CCam pCam) => throw new NotSupportedException("CMacro.GenerateContour8: its body did not come with the commit");
        private void GenerateContour9(CCam pCam) => throw new NotSupportedException("CMacro.GenerateContour9: its body did not come with the commit");
        private void GenerateContour10(CCam pCam) => throw new NotSupportedException("CMacro.GenerateContour10: its body did not come with the commit");
        private void GenerateContour11(CCam pCam) => throw new NotSupportedException("CMacro.GenerateContour11: its body did not come with the commit");
        private void GenerateContour12(CCam pCam) => throw new NotSupportedException("CMacro.GenerateContour12: its body did not come with the commit");
        private void GenerateContour13(CCam pCam) => throw new NotSupportedException("CMacro.GenerateContour13: its body did not come with the commit");
        private void GenerateContour14(CCam pCam) => throw new NotSupportedException("CMacro.GenerateContour14: its body did not come with the commit");
        private void GenerateContour15(CCam pCam) => throw new NotSupportedException("CMacro.GenerateContour15: its body did not come with the commit");
        private void GenerateContour16(CCam pCam) => throw new NotSupportedException("CMacro.GenerateContour16: its body did not come with the commit");
        private void GenerateContour24(CCam pCam) => throw new NotSupportedException("CMacro.GenerateContour24: its body did not come with the commit");
        private void GenerateContour25(CCam pCam) => throw new NotSupportedException("CMacro.GenerateContour25: its body did not come with the commit");
        private void GenerateContour26(CCam pCam) => throw new NotSupportedException("CMacro.GenerateContour26: its body did not come with the commit");
        private void GenerateContour27(CCam pCam) => throw new NotSupportedException("CMacro.GenerateContour27: its body did not come with the commit");
        private void GenerateContour28(CCam pCam) => throw new NotSupportedException("CMacro.GenerateContour28: its body did not come with the commit");
        private void GenerateContour29(CCam pCam) => throw new NotSupportedException("CMacro.GenerateContour29: its body did not come with the commit");
        private void GenerateContour30(CCam pCam) => throw new NotSupportedException("CMacro.GenerateContour30: its body did not come with the commit");
        private void GenerateContour31(CCam pCam) => throw new NotSupportedException("CMacro.GenerateContour31: its body did not come with the commit");
    }
}
