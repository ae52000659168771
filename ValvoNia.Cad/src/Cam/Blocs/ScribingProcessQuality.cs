/*
 * Scribing quality levels: Default is zero, then Low and High.
 */
namespace ValvoNia.Cad.Cam.Blocs {

    public enum ScribingProcessQuality {
        Default,

        Low,

        High,
    }
}
