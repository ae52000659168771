namespace ValvoNia.Base.Enums;

public enum BarWeight
{
    Stock,
    Parts
}
