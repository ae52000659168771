/*
 * Describes a bench attached to a workstation, with its length, width and minimum X position. The
 * roll positions are kept as a single string, and Code and Type are plain integers.
 */
namespace Jalvavel.Logic.Objects.Workstation
{
    public interface IBench : ILogicObject
    {
        int Id { get; set; }
        string Name { get;set; }
        int WorkstationId { get; set; }
        int Code { get; set; }
        int Type { get; set; }
        int WorkstationIdOut { get; set; }
        
        
        double Length { get; set; }
        double Width { get; set; }
        
        string RollsPositions { get; set; }
        
        double MinimumPositionX { get; set; }

    }
}
