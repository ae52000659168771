/*
 * Carries the id and name of the chosen link to RunLink handlers; both are set only by the
 * constructor.
 */
using System;

namespace ElnoRa.Data
{
	public class RunLinkEventArgs : EventArgs
	{
		private int linkId = -1;

		private string linkName = string.Empty;
		public int LinkId
		{
			get
			{
				return this.linkId;
			}
		}

		public string LinkName
		{
			get
			{
				return this.linkName;
			}
		}

		public RunLinkEventArgs(int linkId, string linkName)
		{
			this.linkId = linkId;
			this.linkName = linkName;
		}
	}
}
