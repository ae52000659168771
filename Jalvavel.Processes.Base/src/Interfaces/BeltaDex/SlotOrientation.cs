/*
 * Enumerates two slot orientations: Horizontal is zero and Vertical is one.
 */
namespace Jalvavel.Processes.Base.Interfaces.BeltaDex;

public enum SlotOrientation
{
    Horizontal,
    Vertical
}
