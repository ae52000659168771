/*
 * Event data for a click on a ventilation row, carrying three Element levels, a contract element
 * and a top-level value, all set only by the constructor and exposed through getter-only
 * properties.
 */
using System;

using ValvoNia.Base;

namespace ElnoRa.Data.Alridex
{
	public class VentilationRowClicEventArgs:EventArgs
	{
		VentilationRowClicTopLevel m_TopLevel;

		ContractElement m_ContractElement;
		Element m_Level1;

		Element m_Level2;

		Element m_Level3;

		public VentilationRowClicTopLevel TopLevel {
			get {
				return m_TopLevel;
			}
		}

		public ContractElement ContractElement {
			get {
				return m_ContractElement;
			}
		}
		public Element Level1 {
			get {
				return m_Level1;
			}
		}

		public Element Level2 {
			get {
				return m_Level2;
			}
		}

		public Element Level3 {
			get {
				return m_Level3;
			}
		}
		
		/// <summary>
		/// The parameter order differs from the field order: the three levels come first and
		/// TopLevel comes last.
		/// </summary>
		public VentilationRowClicEventArgs(Element Level1, Element Level2, Element Level3, ContractElement ContractElement,VentilationRowClicTopLevel TopLevel)
		{
			m_TopLevel = TopLevel;

			m_ContractElement = ContractElement;
			m_Level1 = Level1;
			m_Level2 = Level2;
			m_Level3 = Level3;
		}
	}
}
