/*
 * Holds a string of accepted characters together with a staticChar flag; every constructor sets
 * the flag to false unless the caller passes a value for it.
 */
using System.Security.Principal;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;


namespace Jalvavel.WorkshopAssistant
{
	internal class MaskedTextBoxChar
	{
		public string valids;
		public bool staticChar;

		/// <summary>
		/// Leaves valids null.
		/// </summary>
		public MaskedTextBoxChar()
		{
			staticChar = false;
		}
		public MaskedTextBoxChar(string strChars)
		{
			valids = strChars;
			staticChar = false;
		}
		public MaskedTextBoxChar(string strChars, bool bStaticChar)
		{
			valids = strChars;
			staticChar = bStaticChar;
		}
	}


}
