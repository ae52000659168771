// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
namespace devDept.Geometry
{
    public enum linearUnitsType
    {
        Unitless,
        Millimeters,
        Centimeters,
        Meters,
        Kilometers,
        Inches,
        Feet,
        Yards,
        Miles,
        // The name another version of the library gives to Unitless.
        NoUnits = Unitless,
    }
}
