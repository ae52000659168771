/*
 * Event data holding a settable contract element definition and an optional integer identifier.
 */
using System;

using ValvoNia.Base;

namespace ElnoRa.Data.Alridex
{
	public class PopupLoadingEventArgs:EventArgs
	{
		ContractElementDef m_Element;
		
		int? m_MefId;
		
		public ContractElementDef Element {
			get { return m_Element; }
			set { m_Element = value; }
		}
		
		public int? MefId {
			get { return m_MefId; }
			set { m_MefId = value; }
		}
		
		/// <summary>
		/// Element starts as a new ContractElementDef here, while MefId stays null in both
		/// constructors.
		/// </summary>
		public PopupLoadingEventArgs()
		{
			m_Element = new ContractElementDef();
		}
		
		public PopupLoadingEventArgs(ContractElementDef Element)
		{
			m_Element=Element;
		}
	}
}
