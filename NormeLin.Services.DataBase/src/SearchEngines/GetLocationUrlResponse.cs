/*
 * Holds one URL string in a response object, and its backing field starts empty, so an unset Url
 * reads as an empty string rather than null.
 */
using NormeLin.Services.DataBase.Locations;

namespace NormeLin.Services.DataBase.SearchEngines;

public class GetLocationUrlResponse
{
    #region Fields

    private string _url = string.Empty;

    #endregion

    #region Properties

    public string Url
    {
        get => _url;
        set => _url = value;
    }

    #endregion
}
