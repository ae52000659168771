/*
 * Describes a transformation step holding a symmetry choice, None by default. It has no
 * GetTransformation override, so the transformation it yields is the base identity; the symmetry
 * value is only stored and copied.
 */
using System;
using System.Diagnostics;

namespace ValvoNia.Cad.Cam3D.Cam3DItemData
{
	[DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Type={this.type}, Symmetry={this.symmetry}]")]
	public class Cam3DItemSymmetry : Cam3DItemTransformation
	{
		private SymmetryType symmetry;

		public SymmetryType Symmetry
		{
			get { return symmetry; }
			set { symmetry = value; }
		}

		public Cam3DItemSymmetry()
		{
			type = TransformationType.Symmetry;
			symmetry = SymmetryType.None;
		}

		public Cam3DItemSymmetry(SymmetryType symmetry)
			: this()
		{
			this.symmetry = symmetry;
		}

		public Cam3DItemSymmetry(Cam3DItemSymmetry clone)
			: base(clone)
		{
			symmetry = clone.Symmetry;
		}

		public override object Clone()
		{
			return new Cam3DItemSymmetry(this);
		}
	}
}
