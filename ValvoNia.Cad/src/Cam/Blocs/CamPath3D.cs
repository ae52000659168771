/*
 * Stores a record of twenty values (position, radius, group, compensation, process, dz, vx, vy,
 * vz, rx, rz, cut type, cut heel, cut point and radius, reversed point and radius) plus a level
 * and an end flag. Scanf fills the twenty values from a text line by position, and Printf formats
 * the same twenty in the same order, with ToString reusing Printf. The level and the End flag
 * never pass through the text form; they move only through the constructors, CopyFrom and Equals.
 * Equality is value-based, and the == and != operators route to Equals.
 */
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Macro;
using System;
using System.Diagnostics;

namespace ValvoNia.Cad.Cam.Blocs
{
	[DebuggerDisplay("niv={this.niv}, x={this.x}, y={this.y}, z={this.z}, Radius={this.radius}")]
	public class CamPath3D : CamBNiv
	{
		public double X
		{
			get
			{
				return this.x;
			}
			set
			{
				this.x = value;
			}
		}

		public double Y
		{
			get
			{
				return this.y;
			}
			set
			{
				this.y = value;
			}
		}

		public double Radius
		{
			get
			{
				return this.radius;
			}
			set
			{
				this.radius = value;
			}
		}

		public bool End
		{
			get
			{
				return this.end;
			}
			set
			{
				this.end = value;
			}
		}

		public int Group
		{
			get
			{
				return this.group;
			}
			set
			{
				this.group = value;
			}
		}

		public KerfCompensation Compensation
		{
			get
			{
				return this.compensation;
			}
			set
			{
				this.compensation = value;
			}
		}

		public TorchProcess Process
		{
			get
			{
				return this.process;
			}
			set
			{
				this.process = value;
			}
		}

		public double Dz
		{
			get
			{
				return this.dz;
			}
			set
			{
				this.dz = value;
			}
		}

		public double Vx
		{
			get
			{
				return this.vx;
			}
			set
			{
				this.vx = value;
			}
		}

		public double Vy
		{
			get
			{
				return this.vy;
			}
			set
			{
				this.vy = value;
			}
		}

		public double Vz
		{
			get
			{
				return this.vz;
			}
			set
			{
				this.vz = value;
			}
		}

		public double Rx
		{
			get
			{
				return this.rx;
			}
			set
			{
				this.rx = value;
			}
		}

		public double Rz
		{
			get
			{
				return this.rz;
			}
			set
			{
				this.rz = value;
			}
		}

		public TorchCut CutType
		{
			get
			{
				return this.cutType;
			}
			set
			{
				this.cutType = value;
			}
		}

		public double CutHeel
		{
			get
			{
				return this.cutHeel;
			}
			set
			{
				this.cutHeel = value;
			}
		}

		public double CutX
		{
			get
			{
				return this.cutX;
			}
			set
			{
				this.cutX = value;
			}
		}

		public double CutY
		{
			get
			{
				return this.cutY;
			}
			set
			{
				this.cutY = value;
			}
		}

		public double CutRadius
		{
			get
			{
				return this.cutRadius;
			}
			set
			{
				this.cutRadius = value;
			}
		}

		public double ReversedX
		{
			get
			{
				return this.reversedX;
			}
			set
			{
				this.reversedX = value;
			}
		}

		public double ReversedY
		{
			get
			{
				return this.reversedY;
			}
			set
			{
				this.reversedY = value;
			}
		}

		public double ReversedRadius
		{
			get
			{
				return this.reversedRadius;
			}
			set
			{
				this.reversedRadius = value;
			}
		}

		/// <summary>
		/// Leaves every field at its default of zero, false or the first enum value.
		/// </summary>
		public CamPath3D()
		{
		}

		/// <summary>
		/// Copies through CopyFrom, so Group stays zero in the new instance; a null argument throws
		/// NullReferenceException when its members are read.
		/// </summary>
		public CamPath3D(CamPath3D camPath3D)
		{
			this.CopyFrom(camPath3D);
		}

		/// <summary>
		/// The level is set here because Scanf never assigns it; End stays false.
		/// </summary>
		public CamPath3D(Niveau niv, string buffer)
		{
			this.niv = niv;
			this.Scanf(buffer);
		}

		/// <summary>
		/// Reads fields by position, so token order matters: X, Y, Radius, Group, Compensation,
		/// Process, Dz, Vx, Vy, Vz, Rx, Rz, CutType, CutHeel, CutX, CutY, CutRadius, ReversedX,
		/// ReversedY, ReversedRadius.
		/// </summary>
		public override void Scanf(string buffer)
		{
			// Twenty fields are requested, and indexes 0 to 19 are read below, so the returned
			// array must hold at least twenty entries.
			string[] array = CCam.space_separation(buffer, 20, true);
			// A null entry leaves that property at its current value, so a line with only "10 20
			// 5" filled in would set X, Y and Radius and keep the rest unchanged.
			if (null != array[0])
			{
				this.X = ConversionFunctions.StringToDouble(array[0]);
			}
			if (null != array[1])
			{
				this.Y = ConversionFunctions.StringToDouble(array[1]);
			}
			if (null != array[2])
			{
				this.Radius = ConversionFunctions.StringToDouble(array[2]);
			}
			if (null != array[3])
			{
				this.Group = ConversionFunctions.StringToInt(array[3]);
			}
			if (null != array[4])
			{
				// The enum casts accept any integer, including values with no named member.
				this.Compensation = (KerfCompensation)ConversionFunctions.StringToInt(array[4]);
			}
			if (null != array[5])
			{
				this.Process = (TorchProcess)ConversionFunctions.StringToInt(array[5]);
			}
			if (null != array[6])
			{
				this.Dz = ConversionFunctions.StringToDouble(array[6]);
			}
			if (null != array[7])
			{
				this.Vx = ConversionFunctions.StringToDouble(array[7]);
			}
			if (null != array[8])
			{
				this.Vy = ConversionFunctions.StringToDouble(array[8]);
			}
			if (null != array[9])
			{
				this.Vz = ConversionFunctions.StringToDouble(array[9]);
			}
			if (null != array[10])
			{
				this.Rx = ConversionFunctions.StringToDouble(array[10]);
			}
			if (null != array[11])
			{
				this.Rz = ConversionFunctions.StringToDouble(array[11]);
			}
			if (null != array[12])
			{
				this.CutType = (TorchCut)ConversionFunctions.StringToInt(array[12]);
			}
			if (null != array[13])
			{
				this.CutHeel = ConversionFunctions.StringToDouble(array[13]);
			}
			if (null != array[14])
			{
				this.CutX = ConversionFunctions.StringToDouble(array[14]);
			}
			if (null != array[15])
			{
				this.CutY = ConversionFunctions.StringToDouble(array[15]);
			}
			if (null != array[16])
			{
				this.CutRadius = ConversionFunctions.StringToDouble(array[16]);
			}
			if (null != array[17])
			{
				this.ReversedX = ConversionFunctions.StringToDouble(array[17]);
			}
			if (null != array[18])
			{
				this.ReversedY = ConversionFunctions.StringToDouble(array[18]);
			}
			if (null != array[19])
			{
				this.ReversedRadius = ConversionFunctions.StringToDouble(array[19]);
			}
		}

		/// <summary>
		/// The ref buffer is replaced, not appended to; doubles go through CCam.CamReel and enums
		/// are written as their integer values, matching the integer casts in Scanf.
		/// </summary>
		public override void Printf(ref string buffer)
		{
			buffer = string.Format(jm.fwd(60337), new object[]
			{
				CCam.CamReel(this.X),
				CCam.CamReel(this.Y),
				CCam.CamReel(this.Radius),
				this.Group,
				(int)this.Compensation,
				(int)this.Process,
				CCam.CamReel(this.Dz),
				CCam.CamReel(this.Vx),
				CCam.CamReel(this.Vy),
				CCam.CamReel(this.Vz),
				CCam.CamReel(this.Rx),
				CCam.CamReel(this.Rz),
				(int)this.CutType,
				CCam.CamReel(this.CutHeel),
				CCam.CamReel(this.CutX),
				CCam.CamReel(this.CutY),
				CCam.CamReel(this.CutRadius),
				CCam.CamReel(this.ReversedX),
				CCam.CamReel(this.ReversedY),
				CCam.CamReel(this.ReversedRadius)
			});
		}

		public override string ToString()
		{
			// Printf overwrites this starting value with the formatted line.
			string empty = string.Empty;
			this.Printf(ref empty);
			return empty;
		}

		/// <summary>
		/// Every instance returns the same hash, which stays consistent with Equals; hashed
		/// collections then fall back to Equals for every lookup.
		/// </summary>
		public override int GetHashCode()
		{
			return 1;
		}

		public override bool Equals(object obj)
		{
			if (null == obj)
			{
				return false;
			}
			CamPath3D camPath3D = obj as CamPath3D;
			// Doubles are compared exactly, and Group is not among the compared fields, so two
			// records differing only in group are equal; a derived instance passes the as cast and
			// is compared on these fields too.
			return (object)camPath3D != null && !(this.niv != camPath3D.niv) && !(this.End != camPath3D.End) && !(this.Radius != camPath3D.Radius) && !(this.X != camPath3D.X) && !(this.ReversedY != camPath3D.ReversedY) && !(this.Y != camPath3D.Y) && !(this.Compensation != camPath3D.Compensation) && !(this.Vy != camPath3D.Vy) && !(this.CutType != camPath3D.CutType) && !(this.CutRadius != camPath3D.CutRadius) && !(this.Rz != camPath3D.Rz) && !(this.CutY != camPath3D.CutY) && !(this.ReversedX != camPath3D.ReversedX) && !(this.Process != camPath3D.Process) && !(this.Vz != camPath3D.Vz) && !(this.Rx != camPath3D.Rx) && !(this.CutX != camPath3D.CutX) && !(this.Vx != camPath3D.Vx) && !(this.Dz != camPath3D.Dz) && !(this.CutHeel != camPath3D.CutHeel) && this.ReversedRadius == camPath3D.ReversedRadius;
		}

		public void SetEnd(bool value)
		{
			this.End = value;
		}

		public bool GetEnd()
		{
			return this.End;
		}

		/// <summary>
		/// Copies the level, End and every value except Group, which keeps the target's own value;
		/// some values are written to backing fields directly, which has the same effect because
		/// the setters only assign.
		/// </summary>
		public void CopyFrom(CamPath3D camPath3D)
		{
			this.niv = camPath3D.niv;
			this.CutY = camPath3D.CutY;
			this.Radius = camPath3D.Radius;
			this.ReversedY = camPath3D.ReversedY;
			this.dz = camPath3D.Dz;
			this.CutX = camPath3D.CutX;
			this.vz = camPath3D.Vz;
			this.Compensation = camPath3D.Compensation;
			this.End = camPath3D.End;
			this.Process = camPath3D.Process;
			this.X = camPath3D.X;
			this.ReversedX = camPath3D.ReversedX;
			this.vy = camPath3D.Vy;
			this.CutType = camPath3D.CutType;
			this.CutHeel = camPath3D.CutHeel;
			this.Rz = camPath3D.Rz;
			this.CutRadius = camPath3D.CutRadius;
			this.ReversedRadius = camPath3D.ReversedRadius;
			this.vx = camPath3D.Vx;
			this.Rx = camPath3D.Rx;
			this.Y = camPath3D.Y;
		}

		/// <summary>
		/// Casting to object keeps these null checks from calling this operator recursively.
		/// </summary>
		public static bool operator ==(CamPath3D cmp1, CamPath3D cmp2)
		{
			if ((object)cmp1 == null && (object)cmp2 == null)
			{
				return true;
			}
			if ((object)cmp1 == null && (object)cmp2 != null)
			{
				return false;
			}
			if ((object)cmp1 != null && (object)cmp2 == null)
			{
				return false;
			}
			return cmp1.Equals(cmp2);
		}

		/// <summary>
		/// Defined as the negation of ==, so the two operators cannot disagree.
		/// </summary>
		public static bool operator !=(CamPath3D cmp1, CamPath3D cmp2)
		{
			return !(cmp1 == cmp2);
		}

		private double x;

		private double y;

		private double radius;

		private bool end;

		private int group;

		private KerfCompensation compensation;

		private TorchProcess process;

		private double dz;

		private double vx;

		private double vy;

		private double vz;

		private double rx;

		private double rz;

		private TorchCut cutType;

		private double cutX;

		private double cutY;

		private double cutRadius;

		private double cutHeel;

		private double reversedX;

		private double reversedY;

		private double reversedRadius;
	}
}
