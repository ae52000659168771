/*
 * Five static methods each build a command text, bind integer or string parameters to it through
 * ConnexionManager.PlmMain, run it with GetSPTableEtDataAdapter and return the filled table. Every
 * method stores the adapter from that call in the class's shared static field dataAdapter, so the
 * field always holds the adapter from whichever method ran last. Four of the five methods catch
 * any exception and return null. GetForFabtrolApiExport has no catch, so its failures reach the
 * caller. GetForStandardFeedbackExport is the only method that shapes its text from its arguments;
 * the others append a fixed series of pieces, each followed by a newline.
 */
using ValvoNia.Base.Enums;
using NormeLin.Plm.OptimizeCuttingView;
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;

namespace NormeLin.Plm.Feedback.FeedbackFbkCsl
{
	public static partial class FeedbackFbkCsl_Factory
	{
		/// <summary>
		/// Returns the table for cpyId and lastId, or null if any step throws. Besides the two
		/// arguments it binds two fixed integers, so callers cannot vary those values.
		/// </summary>
		public static DataTable GetForFb2Export(int cpyId, int lastId)
		{
			DbCommand dbCommand = null;
			SP_DataTable dataTable = null;
			DataTable result;
			try
			{
				// The text is built by appending one piece after another, each followed by
				// Environment.NewLine, so the finished text ends with a newline. The pieces must
				// stay in this order because the command is run exactly as assembled.
				string text = "";
				text += global::lm.iwe(1871349);
				text += Environment.NewLine;
				text += global::lm.iwe(1871309);
				text += Environment.NewLine;
				text += global::lm.iwe(1871323);
				text += Environment.NewLine;
				text += global::lm.iwe(1871273);
				text += Environment.NewLine;
				text += global::lm.iwe(1878124);
				text += Environment.NewLine;
				text += global::lm.iwe(1878084);
				text += Environment.NewLine;
				text += global::lm.iwe(1878052);
				text += Environment.NewLine;
				text += global::lm.iwe(1878020);
				text += Environment.NewLine;
				text += global::lm.iwe(1903633);
				text += Environment.NewLine;
				text += global::lm.iwe(1904577);
				text += Environment.NewLine;
				text += global::lm.iwe(1904408);
				text += Environment.NewLine;
				text += global::lm.iwe(1905952);
				text += Environment.NewLine;
				text += global::lm.iwe(1871271);
				text += Environment.NewLine;
				text += global::lm.iwe(1871238);
				text += Environment.NewLine;
				text += global::lm.iwe(1871206);
				text += Environment.NewLine;
				text += global::lm.iwe(1871170);
				text += Environment.NewLine;
				text += global::lm.iwe(1871149);
				text += Environment.NewLine;
				text += global::lm.iwe(1871039);
				text += Environment.NewLine;
				text += global::lm.iwe(1870999);
				text += Environment.NewLine;
				text += global::lm.iwe(1870913);
				text += Environment.NewLine;
				text += global::lm.iwe(1933126);
				text += Environment.NewLine;
				text += global::lm.iwe(1933112);
				text += Environment.NewLine;
				text += global::lm.iwe(1902211);
				text += Environment.NewLine;
				text += global::lm.iwe(1902667);
				text += Environment.NewLine;
				text += global::lm.iwe(1902648);
				text += Environment.NewLine;
				text += global::lm.iwe(1902617);
				text += Environment.NewLine;
				text += global::lm.iwe(1903589);
				text += Environment.NewLine;
				text += global::lm.iwe(1903555);
				text += Environment.NewLine;
				text += global::lm.iwe(1899586);
				text += Environment.NewLine;
				text += global::lm.iwe(1868682);
				text += Environment.NewLine;
				text += global::lm.iwe(1868655);
				text += Environment.NewLine;
				text += global::lm.iwe(1868614);
				text += Environment.NewLine;
				text += global::lm.iwe(1925978);
				text += Environment.NewLine;
				text += global::lm.iwe(1925895);
				text += Environment.NewLine;
				text += global::lm.iwe(1925851);
				text += Environment.NewLine;
				text += global::lm.iwe(1933211);
				text += Environment.NewLine;
				text += global::lm.iwe(1868607);
				text += Environment.NewLine;
				text += global::lm.iwe(1868541);
				text += Environment.NewLine;
				text += global::lm.iwe(1869888);
				text += Environment.NewLine;
				text += global::lm.iwe(1869864);
				text += Environment.NewLine;
				text += global::lm.iwe(1870670);
				text += Environment.NewLine;
				text += global::lm.iwe(1870678);
				text += Environment.NewLine;
				text += global::lm.iwe(1870637);
				text += Environment.NewLine;
				text += global::lm.iwe(1870477);
				text += Environment.NewLine;
				text += global::lm.iwe(1903237);
				text += Environment.NewLine;
				// This piece was already appended twice above and appears again here. The repeats
				// belong to the text, so deduplicating these appends would change the command.
				text += global::lm.iwe(1870678);
				text += Environment.NewLine;
				text += global::lm.iwe(1903870);
				text += Environment.NewLine;
				text += global::lm.iwe(1903670);
				text += Environment.NewLine;
				text += global::lm.iwe(1883769);
				text += Environment.NewLine;
				text += global::lm.iwe(1870678);
				text += Environment.NewLine;
				text += global::lm.iwe(1926092);
				text += Environment.NewLine;
				text += global::lm.iwe(1926037);
				text += Environment.NewLine;
				text += global::lm.iwe(1879011);
				text += Environment.NewLine;
				text += global::lm.iwe(1878957);
				text += Environment.NewLine;
				text += global::lm.iwe(1881499);
				text += Environment.NewLine;
				text += global::lm.iwe(1883824);
				text += Environment.NewLine;
				text += global::lm.iwe(1877552);
				text += Environment.NewLine;
				text += global::lm.iwe(1877531);
				text += Environment.NewLine;
				text += global::lm.iwe(1878477);
				text += Environment.NewLine;
				text += global::lm.iwe(1878457);
				text += Environment.NewLine;
				text += global::lm.iwe(1903522);
				text += Environment.NewLine;
				text += global::lm.iwe(1903509);
				text += Environment.NewLine;
				text += global::lm.iwe(1903454);
				text += Environment.NewLine;
				text += global::lm.iwe(1903362);
				text += Environment.NewLine;
				text += global::lm.iwe(1870471);
				text += Environment.NewLine;
				text += global::lm.iwe(1870411);
				text += Environment.NewLine;
				text += global::lm.iwe(1870425);
				text += Environment.NewLine;
				text += global::lm.iwe(1870357);
				text += Environment.NewLine;
				text += global::lm.iwe(1878370);
				text += Environment.NewLine;
				text += global::lm.iwe(1878228);
				text += Environment.NewLine;
				text += global::lm.iwe(1878187);
				text += Environment.NewLine;
				text += global::lm.iwe(1878164);
				text += Environment.NewLine;
				text += global::lm.iwe(1869872);
				text += Environment.NewLine;
				text += global::lm.iwe(1870692);
				text += Environment.NewLine;
				text += global::lm.iwe(1870713);
				text += Environment.NewLine;
				// The command is created from the finished text first, because every AddParameter
				// call below needs it as its target.
				dbCommand = ConnexionManager.PlmMain.GetCommand(text);
				ConnexionManager.PlmMain.AddParameter(dbCommand, global::lm.iwe(1870910), DbType.Int32, cpyId);
				ConnexionManager.PlmMain.AddParameter(dbCommand, global::lm.iwe(1871841), DbType.Int32, lastId);
				// These two values are constants bound as Int32 on every call, whatever the inputs
				// are.
				ConnexionManager.PlmMain.AddParameter(dbCommand, global::lm.iwe(1870902), DbType.Int32, 7);
				ConnexionManager.PlmMain.AddParameter(dbCommand, global::lm.iwe(1870875), DbType.Int32, 600);
				// The call also assigns the shared static field dataAdapter. Concurrent calls to any
				// method in this class overwrite it, so its value reflects only the most recent
				// call.
				dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref dataTable);
				// dataTable starts as null and is passed by ref. If the call returns without
				// assigning it, this method returns null even though nothing threw.
				result = dataTable;
			}
			catch
			{
				// Any exception from creating the command, binding parameters or filling the table
				// ends up here. Callers therefore receive null without the exception and must
				// check for it.
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Builds the command text from a fragment that depends on exportBars and exportParts,
		/// binds four parameters, runs the command with a longer timeout and returns the table, or
		/// null on any exception.
		/// </summary>
		public static DataTable GetForStandardFeedbackExport(int cpyId, int lastId, bool exportBars, bool exportParts, string barKey, string partKey)
		{
			string cmdText;
			string text;
			DbCommand dbCommand;
			SP_DataTable dataTable = null;
			DataTable result;
			try
			{
				// text is a reusable fragment. Once finished, it is inserted five times into
				// cmdText, so a change here changes every one of those places.
				text = global::lm.iwe(1905766);
				// num is 0 when exportBars is true and 1 when it is false. flag tests num == 0, so
				// the bars piece is appended only when exportBars is true.
				int num;
				if (exportBars)
				{
					num = 0;
				}
				else
				{
					num = 1;
				}
				bool flag = num == 0;
				if (flag)
				{
					text += global::lm.iwe(1906646);
				}
				bool flag2;
				// flag2, and flag3 after it, simply copy exportParts, so the parts piece is
				// appended only when exportParts is true.
				if (exportParts)
				{
					flag2 = true;
				}
				else
				{
					flag2 = false;
				}
				bool flag3 = flag2;
				if (flag3)
				{
					text += global::lm.iwe(1906621);
				}
				// The closing piece is always appended. With exportBars true and exportParts
				// false, text is the base piece plus the bars piece plus this piece. With both
				// false, it is the base piece plus this piece.
				text += global::lm.iwe(1906564);
				cmdText = global::lm.iwe(1906508);
				// The fragment follows the opening piece here and follows two more pieces in the
				// next statement, which places it three times.
				cmdText = string.Concat(cmdText, text, global::lm.iwe(1908764));
				cmdText = string.Concat(new string[]
				{
					cmdText,
					text,
					global::lm.iwe(1913039),
					text,
					global::lm.iwe(1915094)
				});
				// text2 is a template used twice. Each time the same search piece is replaced by a
				// different value and the fragment is appended, which brings the fragment's total
				// count to five.
				string text2 = global::lm.iwe(1909323);
				cmdText = string.Concat(cmdText, text2.Replace(global::lm.iwe(1906566), global::lm.iwe(1915546)), text);
				cmdText += global::lm.iwe(1913070);
				cmdText = cmdText + text2.Replace(global::lm.iwe(1906566), global::lm.iwe(1906537)) + text;
				cmdText += global::lm.iwe(1908829);
				dbCommand = ConnexionManager.PlmMain.GetCommand(cmdText);
				ConnexionManager.PlmMain.AddParameter(dbCommand, global::lm.iwe(1908805), DbType.Int32, cpyId);
				ConnexionManager.PlmMain.AddParameter(dbCommand, global::lm.iwe(1913062), DbType.Int32, lastId);
				// barKey and partKey are bound whether or not the bars or parts pieces were added
				// to the text.
				ConnexionManager.PlmMain.AddParameter(dbCommand, global::lm.iwe(1906547), DbType.String, barKey);
				ConnexionManager.PlmMain.AddParameter(dbCommand, global::lm.iwe(1913108), DbType.String, partKey);
				// CommandTimeout is in seconds, so this allows 300 seconds, or five minutes. It
				// must be set before the command runs on the next line to take effect.
				dbCommand.CommandTimeout = 300;
				// Unlike the other methods, this one calls the overload that takes two extra
				// arguments and passes false for both.
				dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref dataTable, false, false);
				result = dataTable;
			}
			catch
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Returns the table for lastId, cpyId and origin, or null if any step throws.
		/// </summary>
		public static DataTable GetComIds(int lastId, int cpyId, ValvoNia.Base.Enums.ProjectOrigin origin)
		{
			DbCommand dbCommand = null;
			SP_DataTable dataTable = null;
			DataTable result;
			try
			{
				string text = string.Empty;
				text += global::lm.iwe(1916149);
				text += Environment.NewLine;
				text += global::lm.iwe(1916345);
				text += Environment.NewLine;
				text += global::lm.iwe(1916109);
				text += Environment.NewLine;
				text += global::lm.iwe(1916125);
				text += Environment.NewLine;
				text += global::lm.iwe(1916290);
				text += Environment.NewLine;
				text += global::lm.iwe(1916287);
				text += Environment.NewLine;
				text += global::lm.iwe(1916129);
				text += Environment.NewLine;
				dbCommand = ConnexionManager.PlmMain.GetCommand(text);
				// Parameters are added in the order lastId, cpyId, origin. This order differs from
				// the order in GetForFb2Export.
				ConnexionManager.PlmMain.AddParameter(dbCommand, global::lm.iwe(1916088), DbType.Int32, lastId);
				ConnexionManager.PlmMain.AddParameter(dbCommand, global::lm.iwe(1915458), DbType.Int32, cpyId);
				// The enum is bound as its underlying int value, so renumbering ProjectOrigin
				// members changes the value the command receives.
				ConnexionManager.PlmMain.AddParameter(dbCommand, global::lm.iwe(1916297), DbType.Int32, (int)origin);
				dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref dataTable);
				result = dataTable;
			}
			catch
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Binds only lastId, with no cpyId, and returns the table, or null if any step throws.
		/// </summary>
		public static DataTable GetForFabtrolExport(int lastId)
		{
			DbCommand dbCommand = null;
			SP_DataTable dataTable = null;
			DataTable result;
			try
			{
				string text = "";
				text += global::lm.iwe(1951016);
				text += Environment.NewLine;
				text += global::lm.iwe(1952322);
				text += Environment.NewLine;
				text += global::lm.iwe(1952871);
				text += Environment.NewLine;
				text += global::lm.iwe(1952887);
				text += Environment.NewLine;
				text += global::lm.iwe(1959699);
				text += Environment.NewLine;
				text += global::lm.iwe(1959672);
				text += Environment.NewLine;
				text += global::lm.iwe(1953195);
				text += Environment.NewLine;
				text += global::lm.iwe(1953213);
				text += Environment.NewLine;
				text += global::lm.iwe(1916081);
				text += Environment.NewLine;
				text += global::lm.iwe(1915974);
				text += Environment.NewLine;
				text += global::lm.iwe(1916917);
				text += Environment.NewLine;
				text += global::lm.iwe(1951054);
				text += Environment.NewLine;
				text += global::lm.iwe(1953167);
				text += Environment.NewLine;
				text += global::lm.iwe(1953168);
				text += Environment.NewLine;
				text += global::lm.iwe(1959817);
				text += Environment.NewLine;
				text += global::lm.iwe(1959787);
				text += Environment.NewLine;
				text += global::lm.iwe(1959629);
				text += Environment.NewLine;
				text += global::lm.iwe(1959645);
				text += Environment.NewLine;
				text += global::lm.iwe(1956482);
				text += Environment.NewLine;
				text += global::lm.iwe(1958306);
				text += Environment.NewLine;
				// The two pieces appended here were also appended earlier in this sequence. Both
				// occurrences are part of the text.
				text += global::lm.iwe(1916081);
				text += Environment.NewLine;
				text += global::lm.iwe(1915974);
				text += Environment.NewLine;
				text += global::lm.iwe(1952302);
				text += Environment.NewLine;
				text += global::lm.iwe(1953242);
				text += Environment.NewLine;
				text += global::lm.iwe(1955252);
				text += Environment.NewLine;
				text += global::lm.iwe(1955219);
				text += Environment.NewLine;
				text += global::lm.iwe(1959803);
				text += Environment.NewLine;
				text += global::lm.iwe(1959725);
				text += Environment.NewLine;
				text += global::lm.iwe(1915991);
				text += Environment.NewLine;
				text += global::lm.iwe(1916896);
				text += Environment.NewLine;
				dbCommand = ConnexionManager.PlmMain.GetCommand(text);
				ConnexionManager.PlmMain.AddParameter(dbCommand, global::lm.iwe(1951071), DbType.Int32, lastId);
				dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref dataTable);
				result = dataTable;
			}
			catch
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// This method has no try/catch. An exception from building the command, binding parameters
		/// or filling the table propagates to the caller instead of producing null as the sibling
		/// methods do.
		/// </summary>
		public static DataTable GetForFabtrolApiExport(int cpyId, int lastId)
		{
			SP_DataTable dataTable = null;
			string text = "";
			text += global::lm.iwe(1963059);
			text += Environment.NewLine;
			text += global::lm.iwe(1960212);
			text += Environment.NewLine;
			text += global::lm.iwe(1960178);
			text += Environment.NewLine;
			text += global::lm.iwe(1960225);
			text += Environment.NewLine;
			text += global::lm.iwe(1960206);
			text += Environment.NewLine;
			text += global::lm.iwe(1962675);
			text += Environment.NewLine;
			text += global::lm.iwe(1963190);
			text += Environment.NewLine;
			text += global::lm.iwe(1962698);
			text += Environment.NewLine;
			text += global::lm.iwe(1962657);
			text += Environment.NewLine;
			text += global::lm.iwe(1962841);
			text += Environment.NewLine;
			text += global::lm.iwe(1962799);
			text += Environment.NewLine;
			text += global::lm.iwe(1959527);
			text += Environment.NewLine;
			text += global::lm.iwe(1960291);
			text += Environment.NewLine;
			text += global::lm.iwe(1962015);
			text += Environment.NewLine;
			text += global::lm.iwe(1962962);
			text += Environment.NewLine;
			text += global::lm.iwe(1963085);
			text += Environment.NewLine;
			text += global::lm.iwe(1963077);
			text += Environment.NewLine;
			text += global::lm.iwe(1960158);
			text += Environment.NewLine;
			text += global::lm.iwe(1962769);
			text += Environment.NewLine;
			// This piece was already appended a few lines above. The repetition is part of the
			// command text.
			text += global::lm.iwe(1960158);
			text += Environment.NewLine;
			text += global::lm.iwe(1962106);
			text += Environment.NewLine;
			text += global::lm.iwe(1962903);
			text += Environment.NewLine;
			text += global::lm.iwe(1962850);
			text += Environment.NewLine;
			DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(text);
			ConnexionManager.PlmMain.AddParameter(dbCommand, global::lm.iwe(1962816), DbType.Int32, lastId);
			// lastId is bound before cpyId here, although the method takes cpyId first.
			ConnexionManager.PlmMain.AddParameter(dbCommand, global::lm.iwe(1961991), DbType.Int32, cpyId);
			dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref dataTable);
			// Returns the filled table directly. It is null only if GetSPTableEtDataAdapter leaves
			// the ref argument unassigned.
			return dataTable;
		}
	}
}
