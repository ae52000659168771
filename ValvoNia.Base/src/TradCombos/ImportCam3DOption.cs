namespace ValvoNia.Base.TradCombos
{
    /// <summary>
    /// Option d'import de CAM 3D
    /// </summary>
    public class ImportCam3DOption : TradComboListItem
    {
    }
}
