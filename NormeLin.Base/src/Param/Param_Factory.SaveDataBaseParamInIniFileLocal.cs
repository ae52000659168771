/*
 * Writes the current application settings out to two INI files and updates a counter through a
 * database command. SaveDataBaseParamInIniFileLocal opens the local INI file, sets every entry in
 * memory, then saves it once at the end. SaveDataBaseParamInIniFileBase writes each key straight
 * to the base INI file, one call per key, and does nothing if the base folder is missing.
 * SaveDataBaseParamInIniFile runs the local save and then the base save. Save hands a parameter
 * table to the main connection, and UpdateCompteurParam builds a command text and parses its
 * scalar result as an integer.
 */
using System;
using System.IO;
using ValvoNia.Base;
using ValvoNia.Base.Ini;

namespace NormeLin.Base.Param
{
public static partial class Param_Factory
	{
		/// <summary>
		/// Keys are grouped under two sections, and the first few common settings come before the
		/// long run of options. Many written values are not the raw settings but the result of
		/// combining a setting with the options it depends on.
		/// </summary>
		public static void SaveDataBaseParamInIniFileLocal()
		{
			IniFile iniFile = new IniFile();
			iniFile.Open(Variables.LocalIniFile, TrimValueStyle.Trim);
			int language = (int)Variables.Langue;
			// A language that is not enabled for the older format is replaced by 1, so the file
			// always receives a language value that passes this check.
			if (!ValvoNia.Base.TradCombos.LanguageCollection.EnableForOldVersion(Variables.Langue))
			{
				language = 1;
			}
			// The authorisation is read once here, and its value is written near the end of the
			// options section.
			bool allSectionNesting = VelviLor.Manager.HaveAutorisation(Features.AllSectionNesting);

			iniFile.SetString(ed.azm(193808), ed.azm(196233), language.ToString());
			iniFile.SetString(ed.azm(193808), ed.azm(193201), ValvoNia.Base.Param.sBaseFolder);
			iniFile.SetString(ed.azm(193808), ed.azm(196317), ValeurParam(ed.azm(196261), 0).ToString().Trim());
			// Booleans and enums go through Convert.ToInt32 before formatting, so a true flag is
			// written as 1 and a false one as 0.
			iniFile.SetString(ed.azm(193808), ed.azm(193270), string.Format(ed.azm(193272), Convert.ToInt32(ValvoNia.Base.Param.Unite)));
			iniFile.SetString(ed.azm(193808), ed.azm(196290), string.Format(ed.azm(193272), Convert.ToInt32(ValvoNia.Base.Param.UniteDefaut)));
			iniFile.SetString(ed.azm(193276), ed.azm(196302), string.Format(ed.azm(193272), Convert.ToInt32(ValvoNia.Base.Param.BackWeb)));
			iniFile.SetString(ed.azm(193276), ed.azm(196310), string.Format(ed.azm(193272), ValvoNia.Base.Param.GaugeLine));
			iniFile.SetString(ed.azm(193276), ed.azm(193217), string.Format(ed.azm(193272), ValvoNia.Base.Param.DefaultMarkingHeight));
			iniFile.SetString(ed.azm(193276), ed.azm(193441), string.Format(ed.azm(193272), Convert.ToInt32(ValvoNia.Base.Param.PreviewEyeshot2D)));
			iniFile.SetString(ed.azm(193276), ed.azm(196269), string.Format(ed.azm(193272), Convert.ToInt32(ValvoNia.Base.Param.MacroTelsazo)));

			// From here on, each macro flag is written as its own value ANDed with MacroTelsazo.
			// For example, with MacroTelsazo false and MacroFenlavan true, this key is written as
			// 0.
			iniFile.SetString(ed.azm(193276), ed.azm(196073), string.Format(ed.azm(193272), Convert.ToInt32(ValvoNia.Base.Param.MacroTelsazo && ValvoNia.Base.Param.MacroFenlavan)));
			iniFile.SetString(ed.azm(193276), ed.azm(195971), string.Format(ed.azm(193272), Convert.ToInt32(ValvoNia.Base.Param.MacroTelsazo && ValvoNia.Base.Param.MacroRobot)));
			// The oxy and plasma flags also require the Fenlavan option to be off, so with Fenlavan
			// on, both are written as 0.
			iniFile.SetString(ed.azm(193276), ed.azm(195917), string.Format(ed.azm(193272), Convert.ToInt32(ValvoNia.Base.Param.MacroTelsazo && ValvoNia.Base.Param.MacroRobot && !ValvoNia.Base.Param.MacroFenlavan && ValvoNia.Base.Param.MacroOxy)));
			iniFile.SetString(ed.azm(193276), ed.azm(195931), string.Format(ed.azm(193272), Convert.ToInt32(ValvoNia.Base.Param.MacroTelsazo && ValvoNia.Base.Param.MacroRobot && !ValvoNia.Base.Param.MacroFenlavan && ValvoNia.Base.Param.MacroPlasma)));
			iniFile.SetString(ed.azm(193276), ed.azm(195847), string.Format(ed.azm(193272), Convert.ToInt32(ValvoNia.Base.Param.MacroTelsazo && ValvoNia.Base.Param.MacroMilling)));
			// Both notch keys also need MacroNotch, so NotchAngle or NotchFlat alone writes 0.
			iniFile.SetString(ed.azm(193276), ed.azm(195319), string.Format(ed.azm(193272), Convert.ToInt32(ValvoNia.Base.Param.MacroTelsazo && ValvoNia.Base.Param.MacroNotch && ValvoNia.Base.Param.NotchAngle)));
			iniFile.SetString(ed.azm(193276), ed.azm(195233), string.Format(ed.azm(193272), Convert.ToInt32(ValvoNia.Base.Param.MacroTelsazo && ValvoNia.Base.Param.MacroNotch && ValvoNia.Base.Param.NotchFlat)));
			iniFile.SetString(ed.azm(193276), ed.azm(195228), string.Format(ed.azm(193272), Convert.ToInt32(ValvoNia.Base.Param.ContourAnalysis)));
			// The analysis-based flags below are gated on ContourAnalysis, and most also on
			// MacroAnalysis. Turning ContourAnalysis off writes 0 for all of them.
			iniFile.SetString(ed.azm(193276), ed.azm(195193), string.Format(ed.azm(193272), Convert.ToInt32(ValvoNia.Base.Param.ContourAnalysis && ValvoNia.Base.Param.MacroAnalysis)));

			iniFile.SetString(ed.azm(193276), ed.azm(195148), string.Format(ed.azm(193272), ValvoNia.Base.Param.MacroPrecision));
			iniFile.SetString(ed.azm(193276), ed.azm(194793), string.Format(ed.azm(193272), ValvoNia.Base.Param.MacroAngle));
			iniFile.SetString(ed.azm(193276), ed.azm(195432), string.Format(ed.azm(193272), Convert.ToInt32(ValvoNia.Base.Param.MacroCoping)));
			iniFile.SetString(ed.azm(193276), ed.azm(194777), string.Format(ed.azm(193272), Convert.ToInt32(ValvoNia.Base.Param.MacroCopingType)));
			iniFile.SetString(ed.azm(193276), ed.azm(194805), string.Format(ed.azm(193272), ValvoNia.Base.Param.MacroCopingRadius));
			iniFile.SetString(ed.azm(193276), ed.azm(195344), string.Format(ed.azm(193272), ValvoNia.Base.Param.MacroMillingMaxLength));
			iniFile.SetString(ed.azm(193276), ed.azm(195461), string.Format(ed.azm(193272), ValvoNia.Base.Param.MacroNotchAngleMax));

			// The saw flag needs three options set. Only the flag is gated; the saw angle and
			// one-cut values after it are written unchanged.
			iniFile.SetString(ed.azm(193276), ed.azm(194693), string.Format(ed.azm(193272), Convert.ToInt32(ValvoNia.Base.Param.ContourAnalysis && ValvoNia.Base.Param.MacroAnalysis && ValvoNia.Base.Param.MacroSawMachine)));
			iniFile.SetString(ed.azm(193276), ed.azm(194715), string.Format(ed.azm(193272), ValvoNia.Base.Param.MacroSawAngleMax));
			iniFile.SetString(ed.azm(193276), ed.azm(194628), string.Format(ed.azm(193272), Convert.ToInt32(ValvoNia.Base.Param.MacroSawOneCut)));
			iniFile.SetString(ed.azm(193276), ed.azm(194564), string.Format(ed.azm(193272), Convert.ToInt32(ValvoNia.Base.Param.ContourAnalysis && ValvoNia.Base.Param.MacroAnalysis && ValvoNia.Base.Param.MacroHaunch)));
			iniFile.SetString(ed.azm(193276), ed.azm(195048), string.Format(ed.azm(193272), Convert.ToInt32(ValvoNia.Base.Param.ContourAnalysis && ValvoNia.Base.Param.MacroAnalysis && ValvoNia.Base.Param.MacroMCut)));
			iniFile.SetString(ed.azm(193276), ed.azm(195016), string.Format(ed.azm(193272), Convert.ToInt32(ValvoNia.Base.Param.ContourAnalysis && ValvoNia.Base.Param.CutAnalysis)));
			iniFile.SetString(ed.azm(193276), ed.azm(194823), string.Format(ed.azm(193272), ValvoNia.Base.Param.CutAngleMin));
			iniFile.SetString(ed.azm(193276), ed.azm(132852), string.Format(ed.azm(193272), ValvoNia.Base.Param.CutAngleMax));
			// Substitution is written as 1 only when ContourAnalysis, CutAnalysis and
			// CutSubstitution are all true.
			iniFile.SetString(ed.azm(193276), ed.azm(132769), string.Format(ed.azm(193272), Convert.ToInt32(ValvoNia.Base.Param.ContourAnalysis && ValvoNia.Base.Param.CutAnalysis && ValvoNia.Base.Param.CutSubstitution)));
			iniFile.SetString(ed.azm(193276), ed.azm(132743), string.Format(ed.azm(193272), Convert.ToInt32(ValvoNia.Base.Param.CutPriority)));
			iniFile.SetString(ed.azm(193276), ed.azm(132690), string.Format(ed.azm(193272), ValvoNia.Base.Param.CutPriorityRatio));
			iniFile.SetString(ed.azm(193276), ed.azm(132641), string.Format(ed.azm(193272), Convert.ToInt32(ValvoNia.Base.Param.CutRound)));
			// Without contour analysis, the stored Leadcut is ignored and the integer value of
			// Leadcut.HighestLength is written instead. Enum.ToObject on that member returns the
			// same member, so the written number is its underlying value.
			iniFile.SetString(ed.azm(193276), ed.azm(132630), string.Format(ed.azm(193272), ValvoNia.Base.Param.ContourAnalysis ? Convert.ToInt32(ValvoNia.Base.Param.Leadcut) : Convert.ToInt32((ValvoNia.Base.Enums.Leadcut)Enum.ToObject(typeof(ValvoNia.Base.Enums.Leadcut), ValvoNia.Base.Enums.Leadcut.HighestLength))));

			iniFile.SetString(ed.azm(193276), ed.azm(134031), string.Format(ed.azm(193272), ValvoNia.Base.Param.LeadcutPrecision));
			iniFile.SetString(ed.azm(193276), ed.azm(134093), string.Format(ed.azm(193272), Convert.ToInt32(ValvoNia.Base.Param.ConvertHolesCutting)));
			iniFile.SetString(ed.azm(193276), ed.azm(133942), string.Format(ed.azm(193272), ValvoNia.Base.Param.CuttingMinDiameter));
			iniFile.SetString(ed.azm(193276), ed.azm(133923), string.Format(ed.azm(193272), ValvoNia.Base.Param.CuttingMinLength));
			iniFile.SetString(ed.azm(193276), ed.azm(134045), string.Format(ed.azm(193272), Convert.ToInt32(ValvoNia.Base.Param.Unpolygonize)));
			iniFile.SetString(ed.azm(193276), ed.azm(133899), string.Format(ed.azm(193272), ValvoNia.Base.Param.UnpolygonizeArcChordal));
			iniFile.SetString(ed.azm(193276), ed.azm(133998), string.Format(ed.azm(193272), ValvoNia.Base.Param.UnpolygonizeCurvePrecision));
			// This is one of only two values read back through ValeurParam; it passes 45 where the
			// earlier call passed 0.
			iniFile.SetString(ed.azm(193276), ed.azm(133056), ValeurParam(ed.azm(133084), 45).ToString().Trim());
			iniFile.SetString(ed.azm(193276), ed.azm(133963), string.Format(ed.azm(193272), Convert.ToInt32(allSectionNesting)));

			// Each prefix is written only when it is not null. A null prefix makes no SetString
			// call for its key.
			if (ValvoNia.Base.Param.GussetPrefixMetric != null)
			{
				iniFile.SetString(ed.azm(193276), ed.azm(133361), ValvoNia.Base.Param.GussetPrefixMetric.ToString());
			}
			if (ValvoNia.Base.Param.GussetPrefixImperial != null)
			{
				iniFile.SetString(ed.azm(193276), ed.azm(133291), ValvoNia.Base.Param.GussetPrefixImperial.ToString());
			}
			if (ValvoNia.Base.Param.RectangularTubesPrefix != null)
			{
				iniFile.SetString(ed.azm(193276), ed.azm(136755), ValvoNia.Base.Param.RectangularTubesPrefix.ToString());
			}
			if (ValvoNia.Base.Param.SquareTubesPrefix != null)
			{
				iniFile.SetString(ed.azm(193276), ed.azm(136712), ValvoNia.Base.Param.SquareTubesPrefix.ToString());
			}
			if (ValvoNia.Base.Param.RoundTubesPrefix != null)
			{
				iniFile.SetString(ed.azm(193276), ed.azm(136732), ValvoNia.Base.Param.RoundTubesPrefix.ToString());
			}
			if (ValvoNia.Base.Param.CheckerPlatePrefixMetric != null)
			{
				iniFile.SetString(ed.azm(193276), ed.azm(136013), ValvoNia.Base.Param.CheckerPlatePrefixMetric.ToString());
			}
			if (ValvoNia.Base.Param.CheckerPlatePrefixImperial != null)
			{
				iniFile.SetString(ed.azm(193276), ed.azm(135993), ValvoNia.Base.Param.CheckerPlatePrefixImperial.ToString());
			}
			if (ValvoNia.Base.Param.GratingPrefixMetric != null)
			{
				iniFile.SetString(ed.azm(193276), ed.azm(135965), ValvoNia.Base.Param.GratingPrefixMetric.ToString());
			}
			if (ValvoNia.Base.Param.GratingPrefixImperial != null)
			{
				iniFile.SetString(ed.azm(193276), ed.azm(135412), ValvoNia.Base.Param.GratingPrefixImperial.ToString());
			}
			iniFile.SetString(ed.azm(193276), ed.azm(135381), string.Format(ed.azm(193272), Convert.ToInt32(ValvoNia.Base.Param.CounterboreProcess)));

			// The four entries in this block are set only when the condition holds. Otherwise no
			// SetString call is made for them here.
			if (!iniFile.ContainSection(ed.azm(137788)) || iniFile.GetSection(ed.azm(137743))[ed.azm(141143)].ToString() == ed.azm(141091))
			{
				iniFile.SetString(ed.azm(137743), ed.azm(141143), ed.azm(141089));
				// Both paths are built under sBaseFolder with Path.Combine, so they follow the
				// base folder already written in the first section.
				iniFile.SetString(ed.azm(137743), ed.azm(141110), Path.Combine(ValvoNia.Base.Param.sBaseFolder, ed.azm(141057)));
				iniFile.SetString(ed.azm(137743), ed.azm(140534), Path.Combine(ValvoNia.Base.Param.sBaseFolder, ed.azm(140483)));
				iniFile.SetString(ed.azm(137743), ed.azm(140418), ed.azm(140421));
			}
			// This is the single Save call, made after every entry is set. An exception in any
			// earlier step leaves this method before Save runs.
			iniFile.Save();
		}

		/// <summary>
		/// Unlike the local save, this writes each key straight to Variables.BaseIniFile through
		/// WritePrivateProfileString, with no open or save step. The unit values repeat ones also
		/// written to the local file.
		/// </summary>
		public static void SaveDataBaseParamInIniFileBase()
		{
			string serverName = Variables.RootParameters.ServerName;
			string databaseName = Variables.RootParameters.DatabaseName;
			// If the base folder does not exist, the method returns before writing a single key.
			if (!System.IO.Directory.Exists(ValvoNia.Base.Param.sBaseFolder))
				return;
			// The first four keys share one section. The connection settings and company ID follow
			// in a second section.
			ValvoNia.Base.Ini.IniHelper.WritePrivateProfileString(ed.azm(144744), ed.azm(144714), Variables.ServerKey, Variables.BaseIniFile);
			ValvoNia.Base.Ini.IniHelper.WritePrivateProfileString(ed.azm(144744), ed.azm(143908), ValeurParam(ed.azm(143916), 0).ToString().Trim(), Variables.BaseIniFile);
			ValvoNia.Base.Ini.IniHelper.WritePrivateProfileString(ed.azm(144744), ed.azm(143993), string.Format(ed.azm(143989), Convert.ToInt32(ValvoNia.Base.Param.Unite)), Variables.BaseIniFile);
			ValvoNia.Base.Ini.IniHelper.WritePrivateProfileString(ed.azm(144744), ed.azm(143977), string.Format(ed.azm(143989), Convert.ToInt32(ValvoNia.Base.Param.UniteDefaut)), Variables.BaseIniFile);
			ValvoNia.Base.Ini.IniHelper.WritePrivateProfileString(ed.azm(144026), ed.azm(143965), serverName, Variables.BaseIniFile);
			ValvoNia.Base.Ini.IniHelper.WritePrivateProfileString(ed.azm(144026), ed.azm(143924), databaseName, Variables.BaseIniFile);
			ValvoNia.Base.Ini.IniHelper.WritePrivateProfileString(ed.azm(144026), ed.azm(144030), Variables.RootParameters.UserName, Variables.BaseIniFile);
			ValvoNia.Base.Ini.IniHelper.WritePrivateProfileString(ed.azm(144026), ed.azm(143968), Variables.RootParameters.UserPassword, Variables.BaseIniFile);
			// The current company ID is converted to text and trimmed before it is written.
			ValvoNia.Base.Ini.IniHelper.WritePrivateProfileString(ed.azm(144026), ed.azm(143929), ValvoNia.Base.CurrentCompany.ID.ToString().Trim(), Variables.BaseIniFile);
		}

		/// <summary>
		/// The local file is written before the base file. If the local save throws, the base save
		/// does not run.
		/// </summary>
		public static void SaveDataBaseParamInIniFile()
		{
			Param.Param_Factory.SaveDataBaseParamInIniFileLocal();
			Param.Param_Factory.SaveDataBaseParamInIniFileBase();
		}

		/// <summary>
		/// Saving goes through the main connection using the factory's shared _adapter and the
		/// given table.
		/// </summary>
		public static void Save(Param_Table tblParam)
		{
			ConnexionManager.PlmMain.SaveTable(Param.Param_Factory._adapter, tblParam);
		}

		/// <summary>
		/// The command text is three lines: a fixed first line, a middle line with the company
		/// number and quoted parameter name, and a fixed last line. The scalar result is converted
		/// to text and parsed, so a null result throws on ToString and a non-numeric result throws
		/// FormatException.
		/// </summary>
		public static int UpdateCompteurParam(int iCompany, string sParam)
		{
			string commandText = ed.azm(151742) + Environment.NewLine;
			// A null sParam is replaced by an empty string. Single quotes are doubled so the value
			// stays inside its quoted literal; for example, a'b becomes a''b.
			commandText = commandText + ed.azm(162691) + iCompany + ed.azm(162640) + (sParam ?? string.Empty).Replace("'", "''") + ed.azm(162600) + Environment.NewLine;
			commandText += ed.azm(151983);
			return int.Parse(ConnexionManager.PlmMain.GetCommand(commandText).ExecuteScalar().ToString());
		}

	}
}
