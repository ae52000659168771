/*
 * Adds connection settings as virtual get/set properties over private fields, with no checks: auto
 * direction, class number, code, position type and up vector.
 */
using System;
using Tekla.Structures;
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.Api.Model {
	public partial class TConnection: TBaseComponent,IConnection {
		public virtual AutoDirectionTypeEnum AutoDirectionType {
			get {
				return auto_direction_type;
			}
			set {
				auto_direction_type=value;
			}
		}

		public virtual int Class {
			get{
				return cls;
			}
			set {
				cls=value;
			}
		}

		public virtual string Code {
			get{
				return code;
			}
			set {
				code=value;
			}
		}

		public virtual PositionTypeEnum PositionType {
			get {
				return position_type;
			}
			set {
				position_type=value;
			}
		}

		public virtual IVector UpVector {
			get {
				return up_vector;
			}
			set {
				up_vector=value;
			}
		}


		private AutoDirectionTypeEnum auto_direction_type;
		/// <summary>
		/// Named cls because class is a reserved word in C#; it starts at 0.
		/// </summary>
		private int cls;
		private string code;
		private PositionTypeEnum position_type;
		/// <summary>
		/// Null until UpVector is set.
		/// </summary>
		private IVector up_vector;
	}
}
