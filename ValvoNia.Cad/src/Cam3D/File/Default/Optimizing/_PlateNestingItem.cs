/*
 * Concrete plate item that adds nothing to _NestingItem and serializes only the inherited members.
 */
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.Optimizing
{
    [Serializable]
    public class _PlateNestingItem
        : _NestingItem
    {
    }
}
