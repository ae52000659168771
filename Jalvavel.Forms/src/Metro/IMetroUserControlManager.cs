using System;
using System.Windows.Forms;
using ValvoNia.Single;
using ValvoNia.UI;
using DevComponents.DotNetBar.Controls;

namespace Jalvavel.Forms.Metro
{
	// Token: 0x02000020 RID: 32
	public interface IMetroUserControlManager : IObjectManager, IDisposable
	{
		// Token: 0x14000001 RID: 1
		// (add) Token: 0x06000087 RID: 135
		// (remove) Token: 0x06000088 RID: 136
		event ClosedEventHandler Closed;

        // Token: 0x14000002 RID: 2
		// (add) Token: 0x06000089 RID: 137
		// (remove) Token: 0x0600008A RID: 138
		event ClosingEventHandler Closing;

        // Token: 0x14000003 RID: 3
		// (add) Token: 0x0600008D RID: 141
		// (remove) Token: 0x0600008E RID: 142
		event EventHandler MessageClickedEvent;

        // Token: 0x17000043 RID: 67
		// (get) Token: 0x0600008F RID: 143
		MetroUserControl Form { get; }

        // Token: 0x17000042 RID: 66
		// (get) Token: 0x06000090 RID: 144
		bool IsShowned { get; }

        // Token: 0x17000041 RID: 65
		// (get) Token: 0x06000091 RID: 145
		IFormContext Context { get; }

        // Token: 0x06000092 RID: 146
		void Close(DialogResult result, eSlideSide? slideSide = null);

        // Token: 0x06000093 RID: 147
		void ManageKeyDown(Keys keyCode);

        // Token: 0x06000094 RID: 148
		void Show(eSlideSide? slideSide = null);

        // Token: 0x06000095 RID: 149
		DialogResult ShowModal(eSlideSide? slideSide = null);

        // Token: 0x06000096 RID: 150
		bool ProcessBarCode(string barCode);

        // Token: 0x06000097 RID: 151
		void BtnMessageClick(object sender, EventArgs e);
	}

    }
