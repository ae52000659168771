/*
 * Value struct of a SectionType, a profile name and sizes; default equality compares every field.
 */
using ValvoNia.Cad.Cam3D;

public struct PartGroupKey {
    public SectionType ProfileType;
    public string ProfileName;
    public double ProfileHeight;
    public double ProfileWidth;
    public double ProfileItemLength;
    public double ProfileItemWidth;
}
