/*
 * Input codes with explicit, gapped values. Unknow is -1, so a zeroed field reads IN_CUT, and
 * IN_PER10 is 4, not 10.
 */
namespace ValvoNia.Cad.Cam.Blocs {

    public enum CamInputType {
        Unknow = -1,
        IN_CUT = 0,
        IN_PER1 = 1,
        IN_PER2 = 2,
        IN_PER3 = 3,
        IN_PER10 = 4,
        IN_MARK = 10,
        IN_ORG = 50,
        IN_TRAIT = 60,
        IN_AXE = 61,
        IN_ARC = 62,
        IN_LINE = 63,
        IN_OLDAXE = 65,
        IN_PLI = 70,
        IN_PRS = 90,
        IN_SOUDURE = 91,
        IN_BACKWEB = 92
    }
}
