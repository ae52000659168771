/*
 * Declares a handler that receives source and target lengths and widths plus a list of
 * thicknesses.
 */
using System;

namespace NormeLin.Base.PlateBizLen
{
    public delegate void BizLenCopyEventHandler(object sender, Double sourceLength, Double sourceWidth,
                                                Double targetLength, Double targetWidth, System.Collections.Generic.List<Double> thicknesses);
}
