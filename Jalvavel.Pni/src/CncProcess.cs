/*
 * An XML-serializable list of CncTooling entries that adds nothing to List.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.Pni
{
	[Serializable]
	public class CncProcess : List<CncTooling>
	{
		public CncProcess() {}
	}
}
