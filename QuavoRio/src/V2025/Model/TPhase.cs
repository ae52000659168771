/*
 * Wraps a native Phase, built by one of three constructors from a phase number and optional name,
 * comment and IsCurrentPhase value, or passed in. Getters read 0 or "" and setters do nothing
 * while obj is null. Insert and Delete skip that guard and return the native bool result.
 */
using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2025.Model
{
	[Serializable]
	public class TPhase : Api.Model.TPhase
	{
		public override int IsCurrentPhase
		{
			get
			{
				if (obj != null)
				{
					// IsCurrentPhase stays an int, passed through as the native property gives it,
					// not turned into a bool.
					return ((global::Tekla.Structures.Model.Phase)obj).IsCurrentPhase;
				}
				return 0;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Phase)obj).IsCurrentPhase = value;
				}
			}
		}

		public override string PhaseComment
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.Phase)obj).PhaseComment;
				}
				return string.Empty;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Phase)obj).PhaseComment = value;
				}
			}
		}

		public override string PhaseName
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.Phase)obj).PhaseName;
				}
				return string.Empty;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Phase)obj).PhaseName = value;
				}
			}
		}

		public override int PhaseNumber
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.Phase)obj).PhaseNumber;
				}
				return 0;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Phase)obj).PhaseNumber = value;
				}
			}
		}

		public TPhase()
		{
			obj = new global::Tekla.Structures.Model.Phase();
		}

		public TPhase(int PhaseNumber)
		{
			obj = new global::Tekla.Structures.Model.Phase(PhaseNumber);
		}

		public TPhase(int PhaseNumber, string PhaseName, string PhaseComment, int IsCurrentPhase)
		{
			obj = new global::Tekla.Structures.Model.Phase(PhaseNumber, PhaseName, PhaseComment, IsCurrentPhase);
		}

		public TPhase(object obj)
			: base(obj)
		{
		}

		/// <summary>
		/// Delete and Insert need obj set; a null obj throws NullReferenceException instead of
		/// returning false.
		/// </summary>
		public override bool Delete()
		{
			return ((global::Tekla.Structures.Model.Phase)obj).Delete();
		}

		public override bool Insert()
		{
			return ((global::Tekla.Structures.Model.Phase)obj).Insert();
		}
	}
}
