/*
 * Generic handler whose type argument must be an enum type.
 */
using System;

namespace Jalvavel.Processes.Plm.RotationAnalyse
{
    public delegate void RotateToolingFacesEventHandler<T>(object sender, RotateToolingFacesEventArgs<T> e) where T : Enum;
}
