/*
 * Contract for a disposable Solrozo application that checks configuration, custom fields and INI
 * configuration values, with an option to fix errors, and lists databases and users by id.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.Solrozo.Base.Interfaces
{

    public interface IDatabaseManagerApplication : IActcutBaseApplication, IDisposable
    {
        bool CheckConfiguration(bool fixError);
        Dictionary<int, string> GetDatabaseList(string cnxConfig);
        Dictionary<int, string> GetUserList(string cnxConfig, string database);
        bool CheckWpmIniConfiguration(bool fixError, bool isSpEnv, Dictionary<string, string> configValues);
        bool CheckCustomFields(bool fixError);
    }
}
