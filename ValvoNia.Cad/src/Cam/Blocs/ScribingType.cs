/*
 * Scribing kinds. Undefined to PartEdge take implicit values 0 to 10, and the rest carry explicit
 * values 11 to 30 that continue the sequence. Some names differ only in case, such as Manual at 1
 * and MANUAL at 20, and they remain distinct values.
 */
namespace ValvoNia.Cad.Cam.Blocs {

    public enum ScribingType {
        Undefined,
        Manual,
        Assembly,
        Cut,
        Marking,
        Welding,
        Bending,
        Drilling,
        Chamfer,
        ErectionMark,
        PartEdge,
        // Other-version names that NormeLin.Plm (030: Part_Row.DeleteScribings.cs, Part_Row.myTyped.cs) reads; no part gives their values: chosen.
        ARROW = 11,
        All = 12,
        AssyName = 13,
        BYPASS = 14,
        CageNumber = 15,
        DRAWINGARROW = 16,
        Drawer = 17,
        IdMark = 18,
        IndexMark = 19,
        MANUAL = 20,
        MARK = 21,
        NEST = 22,
        Nothing = 23,
        OrderMark = 24,
        PART = 25,
        PLASMA = 26,
        PROGRAM = 27,
        QuantityMark = 28,
        StandardMark = 29,
        USER = 30
    }
}
