namespace NormeLin.Services.DataBase.Storages;

public partial class StorageLink
{
    /// <summary>
    /// Written here: a storage carries no additional properties; DomainLink asks for the enum all the same.
    /// </summary>
    [Flags]
    public enum AdditionalProperties
    {
        None = 0
    }
}
