/*
 * Holds the ProcessingTransform list PathTransform fills; the constructor starts it empty so
 * entries can be added without a null check.
 */
using System.Collections.Generic;

namespace Jalvavel.Interfaces.WA.Handling.Export
{
	internal class PathTransformResult
	{
		private List<ProcessingTransform> m_ProcessingTransforms;

		public List<ProcessingTransform> ProcessingTransforms
		{
			get => m_ProcessingTransforms;
			set => m_ProcessingTransforms = value;
		}

		public PathTransformResult()
		{
			ProcessingTransforms = new List<ProcessingTransform>();
		}
	}
}
