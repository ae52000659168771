namespace Jalvavel.Interfaces.Cymerel.ElleTraData
{
    /// <summary>
    /// The interface the record classes of the ElleTra files (ClRecCLI, ClRecFIL, ClRecFOR) implement; it did not come
    /// with the commit. Nothing calls a record through it (LoadBaseDataInDatabase finds LoadData by reflection), so it
    /// holds no member.
    /// </summary>
    internal interface IBaseCodeData
    {
    }
}
