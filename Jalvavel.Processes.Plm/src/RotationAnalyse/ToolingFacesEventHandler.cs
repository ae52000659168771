/*
 * Generic handler whose type argument must be an enum type.
 */
using System;

namespace Jalvavel.Processes.Plm.RotationAnalyse
{
    public delegate void ToolingFacesEventHandler<T>(object sender, ToolingFacesEventArgs<T> e) where T : Enum;
}
