namespace ValvoNia.Cad.Cam.VMacroC
{
    /// <summary>
    /// Sub-types of the multi-tube inner macro (CMacro.DrawGroup1SubType183, DrawGroup1SubType183: "UPVC et BOIS-UPVC
    /// Inversé"), passed as its int type. Named only by CMacro.DrawGroup1SubType183, a piece of another version; nothing in
    /// this version calls that routine. Value chosen: UPVC is the first sub-type, type 0, as in the other
    /// DrawGroup1SubTypeN(CCam, int type) routines, where type 0 is the first layout.
    /// </summary>
    internal enum WingZoneType
    {
        UPVC = 0 // chosen
    }
}
