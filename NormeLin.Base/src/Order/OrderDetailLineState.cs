namespace NormeLin.Base.Order
{
    /// <summary>
    /// States of an order line (ODT_LINE_STATE) Order_Factory names (another version; the enum came without it).
    /// Chosen values; Closed takes 3, the state the factory's open-order queries leave out (ODT_LINE_STATE != 3).
    /// </summary>
    public enum OrderDetailLineState
    {
        Modified = 1,
        Closed = 3
    }
}
