/*
 * Declares a handler that receives a length, a width and one thickness as Doubles.
 */
using System;

namespace NormeLin.Base.PlateBizLen
{
    public delegate void BizLenThicknessEventHandler(object sender, Double length, Double width, Double thickness);
}
