/*
 * Describes one feedback type by a name and an order, and turns it into a text script file named
 * "WEEK " plus the name plus ".obj". Install writes the script built by GetPObjGrpFile into a
 * given folder, while Update only fills a missing file by copying the same-named file from
 * Variables.ExecutableFolder. GetStartParam and GetEndParam derive the attribute names that
 * GetUdaItem passes on with the order, and the two static lists supply fixed sets of types.
 */
using Jalvavel.Forms;
using System.Collections.Generic;
using System.IO;

namespace QuavoRio.Import4D
{
	public class FeedbackTypeDef
	{
		private string name;
		private int order;

		public string Name
		{
			get
			{
				return name;
			}
		}

		public int Order
		{
			get
			{
				return order;
			}
		}

		public FeedbackTypeDef(string name, int order)
		{
			this.name = name;
			this.order = order;
		}

		/// <summary>
		/// Overwrites any existing file, since the writer is opened with append set to false; for
		/// the name "WEEK_0" the file is "WEEK WEEK_0.obj" in the given folder.
		/// </summary>
		public void Install(string path)
		{
			string pObjGrpName = string.Format("WEEK {0}.obj", name);
			string pObjGrpPath = Path.Combine(path, pObjGrpName);

			string fileContent = GetPObjGrpFile();

			using (StreamWriter sw = new StreamWriter(pObjGrpPath, false))
			{
				sw.Write(fileContent);
				sw.Close();
			}
		}

		/// <summary>
		/// The script is built line by line with Environment.NewLine, so line endings follow the
		/// running platform, and its only variable part is the end attribute name from GetEndParam.
		/// </summary>
		public string GetPObjGrpFile()
		{
			string pObjGrpFile = string.Empty;

			pObjGrpFile += @"	DEFINE" + System.Environment.NewLine;
			pObjGrpFile += @"	ACTIVE	INTEGER	NOT_CARE" + System.Environment.NewLine;
			pObjGrpFile += @"	END" + System.Environment.NewLine;

			pObjGrpFile += @"	BEGIN" + System.Environment.NewLine;

			// ACTIVE starts at NOT_CARE and is set by the chain of IF blocks below; each later
			// block keeps it once set and otherwise clears it, so any block that sets it decides the colour.
			pObjGrpFile += @"	IF	ACTIVE || %UDA:STRING:PROGRESSION% == ""SHOP""" + System.Environment.NewLine;
			pObjGrpFile += @"	ACTIVE          = 1" + System.Environment.NewLine;
			// Clears the end attribute of this type to 0.0 whenever the condition of the block
			// holds.
			pObjGrpFile += @"	%UDA:REAL:" + GetEndParam() + @"	= 0.0" + System.Environment.NewLine;
			pObjGrpFile += @"	ELSE" + System.Environment.NewLine;
			pObjGrpFile += @"	ACTIVE          = 0" + System.Environment.NewLine;
			
			pObjGrpFile += @"	ENDIF" + System.Environment.NewLine;


			pObjGrpFile += @"	IF	ACTIVE || %UDA:STRING:PROGRESSION% == ""SHIP""" + System.Environment.NewLine;
			pObjGrpFile += @"	%UDA:REAL:" + GetEndParam() + @"	= 0.0" + System.Environment.NewLine;
			pObjGrpFile += @"	ELSE" + System.Environment.NewLine;
			pObjGrpFile += @"	ACTIVE          = 0" + System.Environment.NewLine;
			pObjGrpFile += @"	ENDIF" + System.Environment.NewLine;

			pObjGrpFile += @"	IF	ACTIVE || %UDA:STRING:PROGRESSION% == ""ERECT""" + System.Environment.NewLine;
			pObjGrpFile += @"	%UDA:REAL:" + GetEndParam() + @"	= 0.0" + System.Environment.NewLine;
			pObjGrpFile += @"	ELSE" + System.Environment.NewLine;
			pObjGrpFile += @"	ACTIVE          = 0" + System.Environment.NewLine;
			pObjGrpFile += @"	ENDIF" + System.Environment.NewLine;

			pObjGrpFile += @"	IF	ACTIVE || %UDA:STRING:PROGRESSION% == ""INSTALL""" + System.Environment.NewLine;
			pObjGrpFile += @"	ACTIVE          = 1" + System.Environment.NewLine;
			pObjGrpFile += @"	%UDA:REAL:" + GetEndParam() + @"	= 0.0" + System.Environment.NewLine;
			pObjGrpFile += @"	ELSE" + System.Environment.NewLine;
			pObjGrpFile += @"	ACTIVE          = 0" + System.Environment.NewLine;
			pObjGrpFile += @"	ENDIF" + System.Environment.NewLine;

			// The last block picks the colours: when ACTIVE is set, the active and inactive
			// colours keep their roles with no switch; otherwise the two are swapped and the
			// switch colour is used.
			pObjGrpFile += @"	IF	ACTIVE" + System.Environment.NewLine;
			pObjGrpFile += @"	active_color    = color_for_status_active" + System.Environment.NewLine;
			pObjGrpFile += @"	inactive_color  = color_for_status_inactive" + System.Environment.NewLine;
			pObjGrpFile += @"	color_switch    = color_for_status_noswitch" + System.Environment.NewLine;
			pObjGrpFile += @"	ELSE" + System.Environment.NewLine;
			pObjGrpFile += @"	active_color    = color_for_status_inactive" + System.Environment.NewLine;
			pObjGrpFile += @"	inactive_color  = color_for_status_active" + System.Environment.NewLine;
			pObjGrpFile += @"	color_switch    = color_for_status_switch" + System.Environment.NewLine;
			pObjGrpFile += @"	ENDIF" + System.Environment.NewLine;

			return pObjGrpFile;
		}

		/// <summary>
		/// Reports progress and logs the file name first, then copies only when the target is
		/// absent, so an existing file in attributesPath is never replaced; if the source file is
		/// absent too, nothing is written and no error is raised.
		/// </summary>
		public void Update(BackGroundWorkerForm bgwForm, string attributesPath, string executableFolder)
		{
			string pObjGrpName = string.Format("WEEK {0}.obj", name);

			bgwForm.ReportProgress(-1, ValvoNia.Base.Traduction.TradWord("upd_file") + " (" + pObjGrpName);
			bgwForm.AddLogMessage("\t" + ValvoNia.Base.Traduction.TradWord("upd_file") + " (" + pObjGrpName + ") ");

			string pObjGrpPath = Path.Combine(attributesPath, pObjGrpName);

			bool exists = File.Exists(pObjGrpPath);
			if (!exists)
			{
				string srcPath = Path.Combine(ValvoNia.Base.Variables.ExecutableFolder, pObjGrpName);
				if (File.Exists(srcPath))
				{
					File.Copy(srcPath, pObjGrpPath, true);
				}
			}
		}

		public UdaItem GetUdaItem()
		{
			return new UdaItem(name, GetStartParam(), GetEndParam(), order);
		}

		/// <summary>
		/// The name is upper-cased inside the brackets, so "week_1" gives
		/// "TS_PR_USER_DEFINED_ATTRIBUTE[WEEK_1_START]"; GetEndParam builds the same form ending in
		/// "_END".
		/// </summary>
		public string GetStartParam()
		{
			return string.Format("TS_PR_USER_DEFINED_ATTRIBUTE[{0}_START]", name.ToUpper());
		}

		public string GetEndParam()
		{
			return string.Format("TS_PR_USER_DEFINED_ATTRIBUTE[{0}_END]", name.ToUpper());
		}

		/// <summary>
		/// Each call builds new instances; "ANY" comes first with the lowest order, and the week
		/// types follow in steps of 1000.
		/// </summary>
		public static FeedbackTypeDef[] GetList()
		{
			List<FeedbackTypeDef> list = new List<FeedbackTypeDef>();
			list.Add(new FeedbackTypeDef("ANY", 1));
			list.Add(new FeedbackTypeDef("WEEK_0", 1000));
			list.Add(new FeedbackTypeDef("WEEK_1", 2000));
			list.Add(new FeedbackTypeDef("WEEK_2", 3000));
			list.Add(new FeedbackTypeDef("WEEK_3", 4000));
			list.Add(new FeedbackTypeDef("WEEK_4", 5000));
			return list.ToArray();
		}

		/// <summary>
		/// Same layout as GetList, with "ANY" at order 0 and the other orders not evenly spaced.
		/// </summary>
		public static FeedbackTypeDef[] GetWinSerList()
		{
			List<FeedbackTypeDef> list = new List<FeedbackTypeDef>();
			list.Add(new FeedbackTypeDef("ANY", 0));
			list.Add(new FeedbackTypeDef("WINSER_44", 10));
			list.Add(new FeedbackTypeDef("WINSER_45", 30));
			list.Add(new FeedbackTypeDef("WINSER_46", 40));
			return list.ToArray();
		}
	}
}
