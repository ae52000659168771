/*
 * Identifies a profile by matching its H, B and A dimensions against a static table shared by all
 * instances. ParseName takes the first row whose three dimensions each lie within 0.25 of the
 * given ones and copies that row's name, category and dimensions. IsValid holds once both name and
 * category are set.
 */
using System;
using Jalvavel.Forms.Data;
using static System.Math;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Profile;

namespace Jalvavel.Interfaces.Telreno.FileXLS
{
  internal class Profile
  {
    private string name;
    private double lenH;
    private double lenB;
    private double lenA;
    private string camCat = null;

    /// <summary>
    /// Must be filled before ParseName is called; while it is null every lookup returns false.
    /// </summary>
    public static Profile_Row[] profileRows;

    #region public Members

    public string Name
    {
      get { return name; }
      set { name= value; }
    }

    public string CamCat
    {
      get { return camCat; }
      set { camCat = value; }
    }

    public double LenH
    {
      get { return lenH; }
      set { lenH= value; }
    }

    public double LenB
    {
      get { return lenB; }
      set { lenB= value; }
    }

    public double LenA
    {
      get { return lenA; }
      set { lenA= value; }
    }
    #endregion

    #region constructor

    public Profile()
    {
    }

    #endregion

    #region public Methodes

    public bool IsValid()
    {
      return (name != null && camCat != null);
    }

    public bool ParseName(double lenH, double lenB, double lenA)
    {
      double d1;
      double d2;

      // Zero is accepted for A and B, but H must be positive.
      if (lenA < 0 || lenH <= 0 || lenB < 0)
        return false;

      if (profileRows == null)
        return false;

      foreach (Profile_Row element in profileRows)
      {
        var h = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(element.PRF_H, 0);
        d1 = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(element.PRF_B, 0);
        d2 = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(element.PRF_A, 0);

        // For example a given H of 203.0 matches a row H of 203.2, since the difference 0.2 is
        // below 0.25.
        if (Abs(h - lenH) < 0.25)
        {
          if (Abs(d2 - lenA) < 0.25)
          {
            if (Abs(d1 - lenB) < 0.25)
            {
              // The stored dimensions are the table's values, not the given ones.
              name = element.PRF_NAM.ToTrim();
              this.lenB = element.PRF_B.ToDouble(0);
              this.lenA = element.PRF_A.ToDouble(0);
              camCat = element.PRF_CAT.ToTrim();
              this.lenH = element.PRF_H.ToDouble(0);
              return true;
            }
          }
        }
      }
      // Without a match the instance keeps its earlier values.
      return false;
    }
    #endregion
  }
}
