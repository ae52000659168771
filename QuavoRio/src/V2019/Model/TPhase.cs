/*
 * Wraps a Tekla.Structures.Model.Phase and forwards its number, name, comment and current-phase
 * flag, as well as Insert and Delete. The first three constructors each create a new Phase from
 * their arguments, and the last wraps an existing object. Insert and Delete return the inner
 * Phase's result, and unlike the properties they do not check obj for null.
 */
using System;
using QuavoRio.Api.Model;
using ValvoNia.Base;

namespace QuavoRio.V2019.Model
{
	[ Serializable ]
	public class TPhase : QuavoRio.Api.Model.TPhase
	{
		public override System.Int32 IsCurrentPhase {
			get {
				if (((this.obj == null) ? 0 : 1) == 0)
				{
					// IsCurrentPhase is an Int32 here, not a bool. It reads 0 while obj is null,
					// as PhaseNumber does.
					return 0;
				}
				return ((global::Tekla.Structures.Model.Phase)this.obj).IsCurrentPhase;
			}
			set {
				int num;
				if (this.obj != null)
				{
					num = 0;
				}
				else
				{
					num = 1;
				}
				if (num == 0)
				{
					((global::Tekla.Structures.Model.Phase)this.obj).IsCurrentPhase = value;
				}
			}
		}

		public override System.String PhaseComment {
			get {
				if (((this.obj == null) ? 0 : 1) == 0)
				{
					// PhaseComment and PhaseName read as empty strings without a wrapped Phase,
					// and all four setters do nothing then.
					return System.String.Empty;
				}
				return ((global::Tekla.Structures.Model.Phase)this.obj).PhaseComment;
			}
			set {
				int num;
				if (this.obj != null)
				{
					num = 0;
				}
				else
				{
					num = 1;
				}
				if (num == 0)
				{
					((global::Tekla.Structures.Model.Phase)this.obj).PhaseComment = value;
				}
			}
		}

		public override System.String PhaseName {
			get {
				if (((this.obj == null) ? 0 : 1) == 0)
				{
					return System.String.Empty;
				}
				return ((global::Tekla.Structures.Model.Phase)this.obj).PhaseName;
			}
			set {
				int num;
				if (this.obj != null)
				{
					num = 0;
				}
				else
				{
					num = 1;
				}
				if (num == 0)
				{
					((global::Tekla.Structures.Model.Phase)this.obj).PhaseName = value;
				}
			}
		}

		public override System.Int32 PhaseNumber {
			get {
				if (((this.obj == null) ? 0 : 1) == 0)
				{
					return 0;
				}
				return ((global::Tekla.Structures.Model.Phase)this.obj).PhaseNumber;
			}
			set {
				int num;
				if (this.obj != null)
				{
					num = 0;
				}
				else
				{
					num = 1;
				}
				if (num == 0)
				{
					((global::Tekla.Structures.Model.Phase)this.obj).PhaseNumber = value;
				}
			}
		}

		public
		TPhase ()
		{
			this.obj = new global::Tekla.Structures.Model.Phase ();
		}

		public
		TPhase (System.Int32 PhaseNumber)
		{
			this.obj = new global::Tekla.Structures.Model.Phase (PhaseNumber);
		}

		public
		TPhase (System.Int32 PhaseNumber,System.String PhaseName,System.String PhaseComment,System.Int32 IsCurrentPhase)
		{
			// The arguments go to the Phase constructor in the same order: number, name, comment
			// and current-phase flag.
			this.obj = new global::Tekla.Structures.Model.Phase (PhaseNumber,PhaseName,PhaseComment,IsCurrentPhase);
		}

		public
		TPhase (System.Object obj)
		: base (obj)
		{
			return;
		}

		public
		override System.Boolean Delete ()
		{
			return ((global::Tekla.Structures.Model.Phase)this.obj).Delete ();
		}

		public
		override System.Boolean Insert ()
		{
			// Insert returns the inner Phase's Boolean result unchanged, and a null obj throws
			// here.
			return ((global::Tekla.Structures.Model.Phase)this.obj).Insert ();
		}
	}
}
