namespace Jalvavel.Interfaces.Garvevan.Sap
{
    /// <summary>
    /// The data type of an ERP characteristic (SpCharacteristic.Type): which of its StringValue or NumericValue holds the value.
    /// </summary>
    internal enum CharacteristicDataType
    {
        Alpha,
        Numeric
    }
}
