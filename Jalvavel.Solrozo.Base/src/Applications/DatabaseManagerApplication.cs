/*
 * Abstract database-manager application in which every member is an empty virtual default: checks
 * return false, list queries return null and Dispose does nothing. A derived class overrides only
 * what it supports, and false or null then means the member was not overridden.
 */
using Jalvavel.Solrozo.Base.Interfaces;
using System.Collections.Generic;

namespace Jalvavel.Solrozo.Base.Applications
{
  internal abstract class DatabaseManagerApplication : ActcutBaseApplication, IDatabaseManagerApplication, IActcutBaseApplication
  {
    public virtual void Dispose()
    {
    }

    public virtual bool CheckConfiguration(bool fixError)
    {
      return false;
    }

    public virtual Dictionary<int, string> GetDatabaseList(string cnxConfig)
    {
      return (Dictionary<int, string>) null;
    }

    public virtual Dictionary<int, string> GetUserList(string cnxConfig, string database)
    {
      return (Dictionary<int, string>) null;
    }

    /// <summary>
    /// This default does not read configValues or the environment flag.
    /// </summary>
    public virtual bool CheckWpmIniConfiguration(
      bool fixError,
      bool isSpEnv,
      Dictionary<string, string> configValues)
    {
      return false;
    }

    public virtual bool CheckCustomFields(bool fixError)
    {
      return false;
    }
  }
}
