/*
 * Bar variant of a nesting remain that adds a LinearPosition element, 0 by default, to the fields
 * inherited from _NestingRemain.
 */
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.Optimizing
{
	[Serializable]
	public class _BarNestingRemain : _NestingRemain
	{
		private double linearPosition;

		[XmlElement("LinearPosition")]
		public double LinearPosition
		{
			get
			{
				return linearPosition;
			}
			set
			{
				linearPosition = value;
			}
		}

		public _BarNestingRemain()
		{
			linearPosition = 0d;
		}
	}
}
