/*
 * Holds two integer fields, Gripping and Id, grouped as a value type.
 */
namespace Jalvavel.Cad.Cam3D;

internal struct CncCollet
{
    public int Gripping;
    public int Id;
}
