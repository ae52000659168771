/*
 * Carries a contract element and its project element to event handlers, both fixed at
 * construction, plus a result table that starts null and that a handler may set so the raiser can
 * read it after the event.
 */
#region using

using System;
using ValvoNia;
using ValvoNia.Base;
using NormeLin.Base.Project;

#endregion using

namespace Jalvavel.Forms.Plm {

	#region ContractChangedEventArgs

	public class ContractChangedEventArgs : EventArgs {

		#region Private Fields

		private Element _contract;

		private Element _project;

		private Project_Table _returnTable;

		#endregion Private Fields

		#region Public Properties

		public Element Contract { get { return _contract; } }

		public Element Project { get { return _project; } }

		/// <summary>
		/// The only writable member; it stays null unless some handler assigns it.
		/// </summary>
		public Project_Table ResultTable { get { return _returnTable; } set { _returnTable = value; } }

		#endregion Public Properties

		#region Public Constructors

		public ContractChangedEventArgs(Element Contract, Element Project) {
			_contract = Contract;
			_project = Project;
			_returnTable = null;
		}

		#endregion Public Constructors
	}

	#endregion ContractChangedEventArgs
}
