using Jalvavel.Analysis.Application;

namespace GarteVia.Analysis.API
{
    public class Program
    {
    }
}
