/*
 * Resolves a key path by passing the description text of an enum key to a COM object and returning
 * the path it gives back. It returns null when the file at GetFullPath is absent, the description
 * is empty, the COM call fails or the result is empty.
 */
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System;
using System.IO;
using System.Runtime.InteropServices;
using ActCut;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.V36
{
    class Actcut : Jalvavel.Solrozo.Base.Applications.ActcutApplication
    {
        public override string ExeName => "ActCut V36.09 64bit (Dongle).exe";
        public override ActcutVersion Version => ActcutVersion.Actcut36;
        public override string GetKeyPath(SolrozoConstants.SolrozoKeyPathName key)
        {
            if (File.Exists(GetFullPath()))
            {
                var _k = key.GetDescription();
                if (!string.IsNullOrEmpty(_k))
                {
                    // A new COM instance is created on each call, and this line sits outside the
                    // try, so errors raised while creating it reach the caller.
                    _Application _app = (_Application)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("20F5DABB-5488-40DE-A5A3-3285775E0E66")));
                    if (_app != null)
                    {
                        try
                        {
                            string name = _app.GetKeyPath(_k);
                            if (!string.IsNullOrEmpty(name))
                            {
                                return name;
                            }
                        }
                        catch (Exception e)
                        {
                            // Errors from the COM call are logged and swallowed, so the method
                            // then returns null.
                            Log.WriteLog(e, "", "", false);
                        }
                        finally
                        {
                            // Runs on every exit from the try, including the early return.
                            Marshal.ReleaseComObject(_app);
                        }
                    }
                }
            }
            return null;
        }
    }
}
