/*
 * Contract for items exposing a settable Id and Parent, plus read-only Metadata and Cam3D.
 */
using Jalvavel.Cad.Lib.Metadata;

namespace Jalvavel.Cad.Cam3D;

public interface ICam3DItem
{
    public int Id { get; set; }

    public Metadata Metadata { get; }

    public ICam3DItem? Parent { get; set; }

    public Cam3D Cam3D { get; }
}
