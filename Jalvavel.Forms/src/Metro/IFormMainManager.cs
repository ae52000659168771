using DevComponents.DotNetBar.Controls;

namespace Jalvavel.Forms.Metro
{
	// Token: 0x02000018 RID: 24
	public interface IFormMainManager
	{
		// Token: 0x17000038 RID: 56
		// (get) Token: 0x0600005F RID: 95
		FormMetroAppBase Form { get; }

        // Token: 0x06000060 RID: 96
        void ShowPanel(IMetroUserControlManager control, eSlideSide? slideSide = null);

		// Token: 0x06000061 RID: 97
		void ClosePanel(IMetroUserControlManager control, eSlideSide? slideSide = null);
	}
}
