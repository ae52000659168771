using GarteVia.Core;
using ObvaTec.Enums;
using GarteVia.Core.Enums;
using ObvaTec.Service;
using Jalvavel.Reporting.Application.Report;

namespace GarteVia.Reporting.API
{
    /// <summary>
    /// Holds only an empty constructor; no startup logic lives in this class.
    /// </summary>
    public class Program
    {
        public Program()
        {
        }

    }

}
