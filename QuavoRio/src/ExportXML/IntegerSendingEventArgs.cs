/*
 * Event data carrying one integer, used here for progress bar initialization and step values.
 */
using System;
using System.Runtime.CompilerServices;

namespace QuavoRio.ExportXML;

internal class IntegerSendingEventArgs : EventArgs
{
	private int value;

	internal int Value
	{
		get
		{
			return value;
		}
		set
		{
			this.value = value;
		}
	}

	internal IntegerSendingEventArgs(int value)
	{
		this.value = value;
	}
}
