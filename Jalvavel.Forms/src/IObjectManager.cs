using System;
using ValvoNia.Single;
using ValvoNia.UI;

namespace Jalvavel.Forms
{
	// Token: 0x02000003 RID: 3
	public interface IObjectManager : IDisposable
	{

		// Token: 0x14000001 RID: 1
		// (add) Token: 0x06000001 RID: 1
		// (remove) Token: 0x06000002 RID: 2
		event EventHandler Disposed;

		// Token: 0x17000001 RID: 1
		bool IsLoad { get; }

        // Token: 0x06000004 RID: 4
        void Load();

		// Token: 0x06000005 RID: 5
		Type GetGenericType();
	}
}
