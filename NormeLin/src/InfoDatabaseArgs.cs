/*
 * Event data carrying one text message, set at construction and replaceable afterwards through
 * Message.
 */
using System;

namespace NormeLin
{
	public class InfoDatabaseArgs : EventArgs 
	{
		private string _message;

		public string Message
		{
			get { return _message; }
			set { _message = value; }
		}

		public InfoDatabaseArgs(string message)
		{
			_message = message;
		}
	}
}
