/*
 * Declares a handler that receives a single BizLen value as a Double.
 */
using System;

namespace NormeLin.Base.PlateBizLen
{
    public delegate void BizLenEventHandler(object sender, Double bizLen);
}
