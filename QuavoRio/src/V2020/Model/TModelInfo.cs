/*
 * Wraps a native Tekla ModelInfo and passes ModelName, ModelPath and NorthDirection through to it.
 * With no native object the strings read as string.Empty, NorthDirection reads as 0.0, and writes
 * are ignored. It has only the constructor that takes an existing object, such as the one
 * TModel.GetInfo passes in.
 */
using System;
using Tekla.Structures;

namespace QuavoRio.V2020.Model
{
	[Serializable]
	public class TModelInfo : QuavoRio.Api.Model.TModelInfo
	{
		// API methods
		public override string ModelName
		{
			get
			{
				if(obj == null)return string.Empty;
				return ((global::Tekla.Structures.Model.ModelInfo)obj).ModelName;
			}
			set
			{
				if(obj != null)((global::Tekla.Structures.Model.ModelInfo)obj).ModelName = value;
			}	 
		}
		public override string ModelPath
		{
			get
			{
				if(obj == null)return string.Empty;
				return ((global::Tekla.Structures.Model.ModelInfo)obj).ModelPath;
			}
			set
			{
				if(obj != null)((global::Tekla.Structures.Model.ModelInfo)obj).ModelPath = value;
			}	 
		}
		public override double NorthDirection
		{
			get
			{
				if(obj == null)return 0.0;
				return ((global::Tekla.Structures.Model.ModelInfo)obj).NorthDirection;
			}
			set
			{
				if(obj != null)((global::Tekla.Structures.Model.ModelInfo)obj).NorthDirection = value;
			}	 
		}

		public TModelInfo( object obj ) : base(obj)
		{
		}
	}
}
