/*
 * Declares a handler that receives a length, a width and a list of thickness values.
 */
using System;

namespace NormeLin.Base.PlateBizLen
{
    public delegate void BizLenThicknessesEventHandler(object sender, Double length, Double width, System.Collections.Generic.List<Double> thicknesses);
}
