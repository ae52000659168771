// DocumentListControl's members that no piece declares, written from their callers (pieces .2-.InitializeComponent of several builds).
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.UI;

namespace ElnoRa.Data.Documents
{
	public partial class DocumentListControl
	{
		// The designer's (.InitializeComponent) controls that its build's field declarations held.
		private DevComponents.DotNetBar.ElementStyle elementStyle;
		private SPTextBox tbDocLabel;
		private ButtonX btnFileInfo;
		private SPTextBox tbFilePath;
		private ButtonX btnFileAction;
		private SPTextBox tbFileName;
		private ButtonX btnOpen;
		private ButtonItem btnOpenWith;
		private ButtonX btnExport;
		private LabelX lblDocInfo;
		private GroupPanel gpFileDetails;
		private PictureBox pbFileIcon;
		private Panel pnlSpacerTop;
		private GroupPanel gpDocument;
		private ButtonX btnDocReplace;
		private ButtonX btnDocApply;
		private ButtonX btnDocAdd;
		private Panel pnlSpacerMiddle;
		private LabelX lblStatusCount;
		private LabelX lblStatus;

		// The state that pieces .2-.btnAdd_Click keep: the group style (.InitializeTreeView), simple mode (SimpleMode),
		// view-only (ViewOnly), the load/save/download/download-to-save flags (StartLoad/StartSave/StartDownloadDocument,
		// DisplayDocument) and the origin keys 2-5 (DocumentOriginKey2..5).
		private ElementStyle groupNodeStyle;
		private bool simpleMode;
		private bool viewOnly;
		private bool loadRequested;
		private bool saveRequested;
		private bool downloadRequested;
		private bool downloadToFile;
		private int? documentOriginKey2;
		private string documentOriginKey3;
		private string documentOriginKey4;
		private string documentOriginKey5;

		// Controls that pieces .2-.btnAdd_Click name by hidden names and that the designer (.InitializeComponent, of another build) does not create: which of
		// its controls each is, nothing shows. They hold their values and are not placed on the control (the constructor hides
		// bkg, bkj, bkm, bku, bkv in any case).
		private readonly ButtonX bkg = new ButtonX();
		private readonly ButtonX bkj = new ButtonX();
		private readonly ButtonX bkm = new ButtonX();
		private readonly ButtonX bkr = new ButtonX();
		private readonly ButtonX bku = new ButtonX();
		private readonly ButtonX bkv = new ButtonX();
		private readonly LabelX bkh = new LabelX();
		private readonly LabelX bkk = new LabelX();
		private readonly LabelX bkn = new LabelX();
		private readonly LabelX bkp = new LabelX();

		/// <summary>
		/// The hidden-text table the designer (.InitializeComponent) reads its 85 texts through: this assembly's own StringTable, which did not
		/// come (the copies in other parts are other assemblies' tables). Declared here, nested, since Jalvavel.Forms.Plm sees
		/// this assembly's internals and also 156's StringTable; each read throws.
		/// </summary>
		private static class StringTable
		{
			public static string Get(int id)
			{
				throw new NotImplementedException("ElnoRa.Data's StringTable (text " + id + "): its table did not come with the commit");
			}
		}

		/// <summary>
		/// ReportProgress: "a bar that is not of the Standard type is switched through SetStandardProgressType before the values are set".
		/// </summary>
		private void SetStandardProgressType()
		{
			progressLoading.ProgressType = eProgressItemType.Standard;
		}

		private void bmg()
		{
			throw new NotImplementedException("DocumentListControl.bmg (after an empty load): no piece shows what it does");
		}

		private void bmz()
		{
			throw new NotImplementedException("DocumentListControl.bmz (after the save handler answers): no piece shows what it does");
		}

		private void tbDocLabel_Validated(object sender, EventArgs e)
		{
			throw new NotImplementedException("DocumentListControl.tbDocLabel_Validated: no piece shows its body");
		}

		private void btnFileInfo_Click(object sender, EventArgs e)
		{
			throw new NotImplementedException("DocumentListControl.btnFileInfo_Click: no piece shows its body");
		}

		private void btnFileAction_Click(object sender, EventArgs e)
		{
			throw new NotImplementedException("DocumentListControl.btnFileAction_Click: no piece shows its body");
		}

		private void btnOpenWith_Click(object sender, EventArgs e)
		{
			throw new NotImplementedException("DocumentListControl.btnOpenWith_Click: no piece shows its body");
		}

		private void btnDocReplace_Click(object sender, EventArgs e)
		{
			throw new NotImplementedException("DocumentListControl.btnDocReplace_Click: no piece shows its body");
		}
	}
}
