/*
 * Holds nine on/off flags for CAD macro options as a working copy of global Param values.
 * LoadFromParams copies them in from Param, callers then change the properties, and SaveIntoParams
 * copies them back, writes the parameter database to the ini file and pushes each value through
 * Param_Factory.UpdateParam under a decoded key. RobotEnabled and NotchEnabled are read-only views
 * that combine one flag with Telsazo. Nothing is loaded at construction, so every flag reads false
 * until LoadFromParams runs or a setter is called.
 */
using ValvoNia.Base;
using NormeLin.Base.Param;

namespace ElnoRa.Data.Cad
{
	public class MacroParamsOptions
	{
		private bool telsazo;

		private bool robot;

		private bool robotFenlavan;

		private bool robotOxycutting;

		private bool robotPlasma;

		private bool milling;

		private bool notch;

		private bool notchAngles;

		private bool notchFlats;

		public bool Telsazo
		{
			get
			{
				return telsazo;
			}
			set
			{
				telsazo = value;
			}
		}

		public bool Robot
		{
			get
			{
				return robot;
			}
			set
			{
				robot = value;
			}
		}

		public bool RobotEnabled
		{
			get
			{
				int state;
				if (Telsazo)
				{
					state = 0;
				}
				else
				{
					state = 1;
				}
				// True only when Telsazo is set and Robot is also set, so with Telsazo off this is
				// always false whatever Robot holds.
				return state == 0 && Robot;
			}
		}

		public bool RobotFenlavan
		{
			get
			{
				return robotFenlavan;
			}
			set
			{
				robotFenlavan = value;
			}
		}

		public bool RobotOxycutting
		{
			get
			{
				return robotOxycutting;
			}
			set
			{
				robotOxycutting = value;
			}
		}

		public bool RobotPlasma
		{
			get
			{
				return robotPlasma;
			}
			set
			{
				robotPlasma = value;
			}
		}

		public bool Milling
		{
			get
			{
				return milling;
			}
			set
			{
				milling = value;
			}
		}

		public bool Notch
		{
			get
			{
				return notch;
			}
			set
			{
				notch = value;
			}
		}

		public bool NotchEnabled
		{
			get
			{
				int state;
				if (Telsazo)
				{
					state = 0;
				}
				else
				{
					state = 1;
				}
				// Same gate as RobotEnabled: Notch counts only while Telsazo is set, so Telsazo false
				// with Notch true yields false.
				return state == 0 && Notch;
			}
		}

		public bool NotchAngles
		{
			get
			{
				return notchAngles;
			}
			set
			{
				notchAngles = value;
			}
		}

		public bool NotchFlats
		{
			get
			{
				return notchFlats;
			}
			set
			{
				notchFlats = value;
			}
		}

		/// <summary>
		/// Overwrites all nine properties with the current Param values, discarding anything set on
		/// this instance; the setters only assign, so the order of these lines does not matter.
		/// </summary>
		public void LoadFromParams()
		{
			Telsazo = Param.MacroTelsazo;
			Robot = Param.MacroRobot;
			RobotFenlavan = Param.MacroFenlavan;
			RobotOxycutting = Param.MacroOxy;
			RobotPlasma = Param.MacroPlasma;
			Milling = Param.MacroMilling;
			Notch = Param.MacroNotch;
			NotchAngles = Param.NotchAngle;
			NotchFlats = Param.NotchFlat;
		}

		/// <summary>
		/// The nine Param assignments come first because both the ini save and the UpdateParam
		/// calls below read from Param, so they carry the values held here.
		/// </summary>
		public void SaveIntoParams()
		{
			Param.MacroTelsazo = Telsazo;
			Param.MacroRobot = Robot;
			Param.MacroFenlavan = RobotFenlavan;
			Param.MacroOxy = RobotOxycutting;
			Param.MacroPlasma = RobotPlasma;
			Param.MacroMilling = Milling;
			Param.MacroNotch = Notch;
			Param.NotchAngle = NotchAngles;
			Param.NotchFlat = NotchFlats;
			// Runs once, after every Param field has been assigned, so the file gets the full set
			// rather than a partly updated one.
			Param_Factory.SaveDataBaseParamInIniFile();
			// Each call pairs a key from StringDecoder.Decode with the Param field just assigned,
			// in the same order as the assignments above.
			Param_Factory.UpdateParam(StringDecoder.Decode(23923), Param.MacroTelsazo);
			Param_Factory.UpdateParam(StringDecoder.Decode(24302), Param.MacroRobot);
			Param_Factory.UpdateParam(StringDecoder.Decode(23844), Param.MacroFenlavan);
			Param_Factory.UpdateParam(StringDecoder.Decode(17101), Param.MacroOxy);
			Param_Factory.UpdateParam(StringDecoder.Decode(17115), Param.MacroPlasma);
			Param_Factory.UpdateParam(StringDecoder.Decode(23810), Param.MacroMilling);
			Param_Factory.UpdateParam(StringDecoder.Decode(17095), Param.MacroNotch);
			Param_Factory.UpdateParam(StringDecoder.Decode(23824), Param.NotchAngle);
			Param_Factory.UpdateParam(StringDecoder.Decode(23866), Param.NotchFlat);
		}
	}
}
