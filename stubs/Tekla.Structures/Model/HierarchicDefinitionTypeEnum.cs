// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    public enum HierarchicDefinitionTypeEnum { DOT_HIERARCHIC_CUSTOM_TYPE = 0, DOT_HIERARCHIC_LOGICAL_BUILDING_AREA = 1, DOT_HIERARCHIC_OBJECT_TYPE = 2, DOT_HIERARCHIC_TASK_WORK_TYPE = 3, DOT_HIERARCHIC_TASK_SCENARIO = 4 }
}
