/*
 * Keeps two counters, Actif and Inactif, which Inc moves up or down by one according to whether
 * its argument converts to 1; the constructor and Init zero both, and Set overwrites both.
 */
using System;

namespace Jalvavel.Forms.Base
{
  internal partial class ModuleState
  {
    #region Fields

    private int actif;
    private int inactif;

    #endregion

    #region Properties

    public int Actif
    {
      set { actif = value; }
      get { return actif; }
    }

    public int Inactif
    {
      get { return inactif; }
      set { inactif = value; }
    }

    #endregion

    #region Members

    public ModuleState()
    {
      Actif   = 0;
      Inactif = 0;
    }

    public void Init()
    {
      Actif   = 0;
      Inactif = 0;
    }

    /// <summary>
    /// Any value other than 1, such as 0 or 2, counts toward Inactif; null converts to 0.
    /// </summary>
    public void Inc(object obj, bool add)
    {
      var a  = Convert.ToInt32(obj);
      int d1 = 1;
      if (!add)
      {
        d1 = -1;
      }

      if (a == 1)
      {
        Actif += d1;
      }
      else
      {
        Inactif += d1;
      }
    }

    public void Set(int actif, int inactif)
    {
      this.actif   = actif;
      this.inactif = inactif;
    }

    #endregion
  }

}
