/*
 * Contract for a typed input block, read from a string and written back by ref.
 */
namespace ValvoNia.Cad.Cam.Blocs {
    public interface ICamInputProperties {
        CamInputType Type { get; }
        void Scanf(string buffer);
        void Printf(ref string buffer);
    }
}
