namespace ZalneBex.Default.Enums;

public enum ParameterDoubleType
{
    /// <summary>
    /// Other is -1, so Distance gets 0 and each following member counts up by one. Inserting a
    /// member shifts every later value.
    /// </summary>
    Other = -1,

    Distance,                          // in mm
    WeightKg,                          // in Kg
    Area,                              // in mm²
    LinearWeight,                      // in Kg/m
    LinearArea,                        // in m²/m
    Section,                           // in cm3,
    Volume,                            // in m3
    Time,                              // (in s)
    /// <summary>
    /// Unitary means a number of objects.
    /// </summary>
    Unitary,                           // Nombre d'objets
    /// <summary>
    /// Mass per unit area in kg/m².
    /// </summary>
    WeightPerUnitArea,                 // Masse par unité de surface kg/m²
    Speed,                             // mm/min
    CutSpeed,                          // mm/min
    /// <summary>
    /// m/kg
    /// </summary>
    Transport,                         // m/kg
    Angle,                             // °
    /// <summary>
    /// t/year
    /// </summary>
    ProductionCapacity,                // t/an
    WeightTon,                         // en t
    TimeHour,                          // in h
    TimeDay,                           // in d
    Percentage,                        // in percent,
    TimeMinute                         // in minute
}
