/*
 * Form for editing a message type: the constructor builds a panel whose title, duration, priority,
 * type and colour fields are bound through bsMessageType to a MessageType_Row, and this class adds
 * no logic of its own.
 */
using System;
using System.ComponentModel;

using System.Windows.Forms;
using Jalvavel.Processes;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin;
using ElnoRa.Data;
using Jalvavel.Forms.Data;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using NormeLin.Base;
using NormeLin.Base.Enums;
using NormeLin.Base.Messagerie;
using ComboBox = System.Windows.Forms.ComboBox;

namespace Jalvavel.Forms.Plm.RabbitMQ
{
	/// <summary>
	///  Type de message
	/// </summary>
	[System.ComponentModel.DesignTimeVisible(false)]
	public partial class FormTypeMessage : FormStandard
	{
		#region /// Constructors ///

		/// <summary>
		/// HMI du type de Message
		/// </summary>
		public FormTypeMessage()
		{
			// Must run first here, since it creates every field control and its binding; any use
			// of those controls before this call would find them null.
			InitializeComponent();
		}

		#endregion /// Constructors ///

		#region /// Private ///
		
		#endregion /// Private ///
	}
}
