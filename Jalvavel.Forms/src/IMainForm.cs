/*
 * Declares the main form contract: read-only log targets, log file path, module, display and
 * package names, plus a parameterless Show.
 */
using System;
using ValvoNia.Base.Enums;
using ValvoNia.Single;

namespace Jalvavel.Forms
{
	// Token: 0x02000009 RID: 9
	public interface IMainForm : IObjectManager, IDisposable
	{
		LogTarget LogTargets { get; }
		string LogFilePath { get; }
		string ModuleName { get; }
		string DisplayModuleName { get; }
		string PackageName { get;  }

        // Token: 0x06000016 RID: 22
        void Show();
	}
}
