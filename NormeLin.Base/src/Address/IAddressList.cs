namespace NormeLin.Base.Address
{
    /// <summary>
    /// The address list that a used-address list stands on (Address_Table). Callers reach it only as a whole.
    /// </summary>
    public interface IAddressList
    {
    }
}
