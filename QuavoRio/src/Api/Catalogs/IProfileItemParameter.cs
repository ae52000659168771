namespace QuavoRio.Api.Catalogs
{
    /// <summary>
    /// Contains information about a parameter in a profile.
    /// </summary>
    public interface IProfileItemParameter : ITekla
    {
        /// <summary>
        /// CrossSectionNumber tells which cross section of the profile the parameter belongs to.
        /// </summary>
        int CrossSectionNumber { get; }
        TProfileItemParameter.ParameterUnitTypeEnum ParameterUnitType { get; }
        string Property { get; }
        string Symbol { get; }
        /// <summary>
        /// Value is read-only; ParameterUnitType gives the unit the value is in.
        /// </summary>
        double Value { get; }
    }
}
