/*
 * Event data carrying one message string, forwarded to the application as progress or error text.
 */
using System;
using System.Runtime.CompilerServices;

namespace QuavoRio.ExportXML;

internal class StringSendingEventArgs : EventArgs
{
	private string message;

	internal string Message
	{
		get
		{
			return message;
		}
		set
		{
			message = value;
		}
	}

	internal StringSendingEventArgs(string message)
	{
		this.message = message;
	}
}
