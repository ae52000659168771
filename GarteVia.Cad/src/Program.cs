/*
 * Wraps the command-line arguments in BackendRunArgs, builds the CAD backend with them, then runs
 * it.
 */
using GarteVia.Cad.API;
using GarteVia.Core;

namespace GarteVia.Cad;

public class Program
{
    private static void Main(
        string[]? args = default)

    {
        BackendRunArgs brArgs = new(args);
        var app = new BackendCad(brArgs);
        app.Run();
    }
}
