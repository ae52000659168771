/*
 * Two EventArgs payloads expose only public fields and no methods, so raisers and handlers
 * exchange data by setting and reading them directly.
 */
using System;

namespace ElnoRa.Data
{
   public class GetNewRangeEvent : EventArgs
    {
       public bool Dispo;
       public double H1;
       public double H2;
       public double B1;
       public double B2;
       public double A1;
       public double A2;
       public double E1;
       public double E2;
       /// <summary>
       /// Defaults to -1 until assigned; the strings below start empty, not null.
       /// </summary>
       public double BizLen = -1;
       public string PrfCat = "";
       public string PrfPrefix = "";
    }

   public class DelRangeEvent : EventArgs
   {
       public int PblId;
       public double BizLen = -1;
       public string PrfCat = "";
       public string PrfPrefix = "";
   }
}
