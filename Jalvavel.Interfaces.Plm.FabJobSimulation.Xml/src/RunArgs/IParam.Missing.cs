namespace Jalvavel.Interfaces.Plm.FabJobSimulation.Xml.RunArgs
{
    /// <summary>
    /// A solver run option as RunArgsFile writes it: left out when optional and still at its default; its text is its ToString.
    /// </summary>
    internal interface IParam
    {
        bool Optional { get; }

        bool IsDefault();
    }
}
