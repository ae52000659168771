/*
 * Pairs one tooling identifier with one painting identifier as a savable link.
 */
namespace Jalvavel.Logic.Objects.Base
{
    public interface IPaintingToolingSave : ILogicObject
    {
        int ToolingId { get; set; }
        int PaintingId { get; set; }
    }
}
