// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    [Serializable]
    public class ModelInfo
    {
        public string ModelName { get; set; }
        public string ModelPath { get; set; }
        public double NorthDirection { get; set; }
    }
}
