/*
 * Reports which engine and which display type an implementation uses.
 */
using ValvoNia.Cad.Graphics;

namespace ValvoNia.UI.Cad.Engines
{
    public interface IGraphicEngine
    {
        EngineType EngineType { get; }

        DisplayType DisplayType { get; }
    }
}
