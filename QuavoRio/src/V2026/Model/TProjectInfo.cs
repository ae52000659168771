/*
 * Exposes a library ProjectInfo through the Api.Model.TProjectInfo type. Its string properties
 * pass straight through to the wrapped object, reading an empty string and dropping writes when
 * none is wrapped, while the two model-sharing paths read null and ignore assignments. User
 * properties are read and written by name through the wrapped object, and Modify is forwarded the
 * same way. Only the wrapping constructor is declared, so an instance can only wrap an object
 * handed in, which may be null.
 */
using System;
using System.Collections;
using System.IO;

namespace QuavoRio.V2026.Model
{
	[Serializable]
	public class TProjectInfo : Api.Model.TProjectInfo
	{
		public override string Address
		{
			get
			{
				if (obj == null)
				{
					// An empty string from a wrapped object and the empty default when nothing is
					// wrapped look the same to callers.
					return String.Empty;
				}
				else
				{
					return ((global::Tekla.Structures.Model.ProjectInfo)obj).Address;
				}
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.ProjectInfo)obj).Address = value;
				}
			}
		}
		public override string Builder
		{
			get
			{
				if (obj == null)
				{
					return String.Empty;
				}
				else
				{
					return ((global::Tekla.Structures.Model.ProjectInfo)obj).Builder;
				}
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.ProjectInfo)obj).Builder = value;
				}
			}
		}
		public override string Description
		{
			get
			{
				if (obj == null)
				{
					return String.Empty;
				}
				else
				{
					return ((global::Tekla.Structures.Model.ProjectInfo)obj).Description;
				}
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.ProjectInfo)obj).Description = value;
				}
			}
		}
		public override string Designer
		{
			get
			{
				if (obj == null)
				{
					return String.Empty;
				}
				else
				{
					return ((global::Tekla.Structures.Model.ProjectInfo)obj).Designer;
				}
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.ProjectInfo)obj).Designer = value;
				}
			}
		}
		public override string EndDate
		{
			get
			{
				if (obj == null)
				{
					return String.Empty;
				}
				else
				{
					// Dates travel as plain strings, with no parsing or format check in either
					// direction.
					return ((global::Tekla.Structures.Model.ProjectInfo)obj).EndDate;
				}
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.ProjectInfo)obj).EndDate = value;
				}
			}
		}
		public override string Info1
		{
			get
			{
				if (obj == null)
				{
					return String.Empty;
				}
				else
				{
					return ((global::Tekla.Structures.Model.ProjectInfo)obj).Info1;
				}
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.ProjectInfo)obj).Info1 = value;
				}
			}
		}
		public override string Info2
		{
			get
			{
				if (obj == null)
				{
					return String.Empty;
				}
				else
				{
					return ((global::Tekla.Structures.Model.ProjectInfo)obj).Info2;
				}
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.ProjectInfo)obj).Info2 = value;
				}
			}
		}
		public override DirectoryInfo ModelSharingLocalPath
		{
			get
			{
				// Always null, whether or not an object is wrapped, and the setter discards its
				// value, so an assigned path never reads back.
				return null;
			}
			set
			{
			}
		}
		public override Uri ModelSharingServerPath
		{
			get
			{
				// Same as the local path: always null, and assignments are lost.
				return null;
			}
			set
			{
			}
		}
		public override string Name
		{
			get
			{
				if (obj == null)
				{
					return String.Empty;
				}
				else
				{
					return ((global::Tekla.Structures.Model.ProjectInfo)obj).Name;
				}
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.ProjectInfo)obj).Name = value;
				}
			}
		}
		public override string Object
		{
			get
			{
				if (obj == null)
				{
					return String.Empty;
				}
				else
				{
					return ((global::Tekla.Structures.Model.ProjectInfo)obj).Object;
				}
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.ProjectInfo)obj).Object = value;
				}
			}
		}
		public override string ProjectNumber
		{
			get
			{
				if (obj == null)
				{
					return String.Empty;
				}
				else
				{
					return ((global::Tekla.Structures.Model.ProjectInfo)obj).ProjectNumber;
				}
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.ProjectInfo)obj).ProjectNumber = value;
				}
			}
		}
		public override string StartDate
		{
			get
			{
				if (obj == null)
				{
					return String.Empty;
				}
				else
				{
					return ((global::Tekla.Structures.Model.ProjectInfo)obj).StartDate;
				}
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.ProjectInfo)obj).StartDate = value;
				}
			}
		}

		/// <summary>
		/// The object is passed to the base unchanged; a null here leaves every property on its
		/// defaults but makes the methods below throw.
		/// </summary>
		public TProjectInfo(object obj)
		: base(obj)
		{
		}

		public override bool GetDoubleUserProperties(ref Hashtable Values)
		{
			// Unlike the properties, these methods have no null check on obj, so they throw when
			// nothing is wrapped. The Hashtable is passed by ref, so the wrapped call may fill it
			// or replace the caller's reference.
			return ((global::Tekla.Structures.Model.ProjectInfo)obj).GetDoubleUserProperties(ref Values);
		}
		public override bool GetIntegerUserProperties(ref Hashtable Values)
		{
			return ((global::Tekla.Structures.Model.ProjectInfo)obj).GetIntegerUserProperties(ref Values);
		}
		public override bool GetStringUserProperties(ref Hashtable Values)
		{
			return ((global::Tekla.Structures.Model.ProjectInfo)obj).GetStringUserProperties(ref Values);
		}
		public override bool GetUserProperty(string Name, ref double Value)
		{
			// The type of the ref argument picks the overload; the bool result reports success,
			// and Value holds whatever the wrapped call leaves in it.
			return ((global::Tekla.Structures.Model.ProjectInfo)obj).GetUserProperty(Name, ref Value);
		}
		public override bool GetUserProperty(string Name, ref int Value)
		{
			return ((global::Tekla.Structures.Model.ProjectInfo)obj).GetUserProperty(Name, ref Value);
		}
		public override bool GetUserProperty(string Name, ref string Value)
		{
			return ((global::Tekla.Structures.Model.ProjectInfo)obj).GetUserProperty(Name, ref Value);
		}
		public override bool Modify()
		{
			// Property setters only change the wrapped object; this forwards to that object's
			// Modify and returns its result.
			return ((global::Tekla.Structures.Model.ProjectInfo)obj).Modify();
		}
		public override bool SetUserProperty(string Name, double Value)
		{
			// Writes are forwarded by name, and the value's own type chooses the overload: passing
			// 3 calls the int version and 3.0 the double one.
			return ((global::Tekla.Structures.Model.ProjectInfo)obj).SetUserProperty(Name, Value);
		}
		public override bool SetUserProperty(string Name, int Value)
		{
			return ((global::Tekla.Structures.Model.ProjectInfo)obj).SetUserProperty(Name, Value);
		}
		public override bool SetUserProperty(string Name, string Value)
		{
			return ((global::Tekla.Structures.Model.ProjectInfo)obj).SetUserProperty(Name, Value);
		}
	}
}
