/*
 * Numbers the kinds of graphics data, from meshes and solids to files, legends and plain values.
 */
using System;

namespace Jalvavel.Graphics
{
    public enum GraphicsDataType
    {
        /// <summary>
        /// Unknown is 0, so an unset field of this type reads as Unknown.
        /// </summary>
        Unknown = 0,
        Mesh = 1,
        Extrusion = 2,
        Faces = 3,
        Solid = 4,
        SolidCollection = 5,
        Cam = 6,
        Image = 7,
        File = 8,
        Legend = 9,
        LegendCollection = 10,
        Error = 11,
        Point = 12,
        Boolean = 13,
        Double = 14,
        CadFile = 15,
        Cam3D = 16,
        Brep = 17,
        MeshCollection = 18
    }
}
