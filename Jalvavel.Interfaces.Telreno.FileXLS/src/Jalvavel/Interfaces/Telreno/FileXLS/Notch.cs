/*
 * Holds four notch dimensions, named A to D, as doubles that start at zero; Part fills them from
 * converted spreadsheet cells and returns IsValid as the result of its notch read.
 */
using System.Diagnostics.CodeAnalysis;

namespace Jalvavel.Interfaces.Telreno.FileXLS
{
  internal class Notch
  {
    private double dimA = 0.0;
    private double dimB = 0.0;
    private double dimC = 0.0;
    private double dimD = 0.0;

    #region public Members

    public double DimA
    {
      get { return dimA; }
      set { dimA= value; }
    }

    public double DimB
    {
      get { return dimB; }
      set { dimB= value; }
    }

    public double DimC
    {
      get { return dimC; }
      set { dimC= value; }
    }

    public double DimD
    {
      get { return dimD; }
      set { dimD= value; }
    }

    public bool IsValid
    {
      get
      {
        return true;
      }
    }

    #endregion

    #region constructor

    public Notch()
    {

    }

    /// <summary>
    /// Sets all four dimensions at once, taken in the parameter order A, B, C, D.
    /// </summary>
    public Notch(double a, double b, double c,double d)
    {
      this.dimA= a;
      this.dimB= b;
      this.dimC = c;
      this.dimD = d;
    }

    #endregion

  }
}
