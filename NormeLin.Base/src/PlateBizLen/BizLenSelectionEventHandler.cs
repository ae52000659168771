/*
 * Declares a handler that receives a length and a width as Doubles.
 */
using System;

namespace NormeLin.Base.PlateBizLen
{
    public delegate void BizLenSelectionEventHandler(object sender, Double length, Double width);
}
