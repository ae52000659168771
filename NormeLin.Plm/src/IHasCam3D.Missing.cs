namespace NormeLin.Plm
{
    /// <summary>
    /// A row manager that holds a Cam3D (another version's interface; 116's NordaVan export reads a part row manager's Cam3D
    /// through it). Cam3DRowManager, the base of every row manager here, holds one and implements it.
    /// </summary>
    public interface IHasCam3D
    {
        ValvoNia.Cad.Cam3D.Cam3D Cam3D { get; }
    }
}
