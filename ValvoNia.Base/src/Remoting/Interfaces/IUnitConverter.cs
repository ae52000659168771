using ValvoNia.Base.Enums;

namespace ValvoNia.Base.Remoting.Interfaces
{
    /// <summary>
    /// Converts between stored metric values and the text shown in the user's unit.
    /// </summary>
    public interface IUnitConverter
    {
        int SP_Nb_Decimale { get; set; }

        DecimalSeparator SP_separation_decimale { get; set; }

        Unite SP_Unite { get; set; }

        MeasurementType SP_Type { get; set; }

        double GetVal(string text);

        string SetVal(double value);

        double SetValDouble(double value);

        string sLibUnit();

        string GetUnitTitle();
    }
}
