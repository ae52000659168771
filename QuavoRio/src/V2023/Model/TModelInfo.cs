/*
 * Wraps a Tekla ModelInfo passed in as an object, such as the one TModel.GetInfo returns, and maps
 * its name, path and north direction onto it.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Model;

namespace QuavoRio.V2023.Model
{
	[Serializable()]
	public class TModelInfo : QuavoRio.Api.Model.TModelInfo
	{
		public TModelInfo(object obj) : base(obj)
		{
		}
 
		#region ITModelInfo Members

		public override string ModelName
		{
			get { return obj == null ? string.Empty : ((global::Tekla.Structures.Model.ModelInfo)obj).ModelName; }
			set { if (obj != null) ((global::Tekla.Structures.Model.ModelInfo)obj).ModelName = value; }
		}
		public override string ModelPath
		{
			get { return obj == null ? string.Empty : ((global::Tekla.Structures.Model.ModelInfo)obj).ModelPath; }
			set { if (obj != null) ((global::Tekla.Structures.Model.ModelInfo)obj).ModelPath = value; }
		}
		public override double NorthDirection
		{
			// Reads 0 and ignores writes while obj is null, so a 0 here can mean either that there
			// is no info or that the north direction really is 0.
			get { return obj == null ? 0 : ((global::Tekla.Structures.Model.ModelInfo)obj).NorthDirection; }
			set { if (obj != null) ((global::Tekla.Structures.Model.ModelInfo)obj).NorthDirection = value; }
		}
		#endregion
	}
}
