/*
 * FNC file contract that adds setters for an integer unit and an X origin.
 */
namespace ValvoNia.Cad {
    public interface IFncFile : ICadFile {
        void SetUnit(int unit);
        void SetOriginX(double x);
    }
}
