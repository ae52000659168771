/*
 * Builds the diagnostic checkers that fill a message panel and hands them out by data-update mode.
 * The constructor creates each MessagePanelChecker with an Action delegate that inspects the
 * database, environment, licences or settings and calls AddMessage when a condition holds. Nothing
 * runs until a caller invokes those delegates. The checkers are split into two lists, and every
 * GetCheckers call for a loading mode first runs CheckPanelForDefaultLoading. That method rebuilds
 * the web-service checker and the recent-parameter checker and adds them to the lists or removes
 * them, so the lists can differ between calls. The firstTime field is shared between the
 * web-service checker and the count-service handler, which receives it by reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data ;

using ElnoRa.Messages;
using Core = ValvoNia;
using Data = NormeLin;

using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.Ws ;
using ElnoRa;
using TeldaRia;
using TeldaRia.ServiceContracts;
using System.ServiceModel;
using TeldaRia.Clients;
using Jalvavel.Processes.Plm.DataChecker.PlateNesting;
using Jalvavel.Processes.Plm.DataChecker.BeltaZo;

namespace Jalvavel.Processes.Plm.MessageChecker
{
	public class MessageCheckers : IMessageCheckers
	{



		private int cpyId = -1;

        public int CpyId
        {
            get
            {
                return this.cpyId;
            }
        }

		/// <summary>
		/// Supplied by the caller. When it is null, the web-service checker in
		/// CheckPanelForDefaultLoading gets no Action and is kept out of the full-loading list.
		/// </summary>
		private CountServiceForCurrentDataBaseHandler countServiceForCurrentDataBaseHandler;
		/// <summary>
		/// Starts true and is passed by reference to the count-service handler, so that handler may
		/// change it. It is also cleared after the one application-level Refresh3D request, so that
		/// request is made at most once per instance unless the handler sets it back.
		/// </summary>
		private bool firstTime = true;
		/// <summary>
		/// Checkers returned for FullLoad mode. The Diff mode returns this list joined with the
		/// full-loading list. CheckPanelForDefaultLoading may add or remove the recent-parameter
		/// checker here.
		/// </summary>
		private List<MessagePanelChecker> listLoadingCheckers;
        /// <summary>
        /// Second list, joined after the first in Diff mode. Its Ids are also what
        /// GetFullLoadCheckerIds returns. CheckPanelForDefaultLoading may add or remove the
        /// web-service checker here.
        /// </summary>
        private List<MessagePanelChecker> listFullLoadingCheckers;

		/// <summary>
		/// Only builds the checkers and their delegates; no check runs here. Three delegates
		/// (action1, action3, action4) use the cpyId argument captured at construction. The others
		/// read CurrentCompany.ID or global state each time they run, so the results can differ if
		/// the current company changes.
		/// </summary>
		public MessageCheckers(int cpyId, CountServiceForCurrentDataBaseHandler countServiceForCurrentDataBaseHandler)
		{
			this.cpyId = cpyId;

			this.countServiceForCurrentDataBaseHandler = countServiceForCurrentDataBaseHandler;

			// Adds one error when the profile query returns any row. In multi-company mode the
			// detail text also gets one line per returned row, read from a named column. In
			// single-company mode the detail holds only the formatted header.
			MessagePanelChecker action1 = new MessagePanelChecker() { Id = abc.lch(100393), Label = abc.lch(100395) };
			action1.Action = delegate()
			{
				DataTable res = NormeLin.Base.Param.Param_Factory.ModGrpProfileForCompany(cpyId);
				if (res != null && res.Rows.Count > 0)
				{
					Message addMessage = new Message(MessageType.Error, abc.lch(99166));
					addMessage.TradDetailsMessage = false;
					addMessage.DetailsMessage = string.Format(abc.lch(99169), Traduction.TradWord(abc.lch(99199)));
					if (CurrentCompany.Multi)
					{
						foreach (DataRow dr in res.Rows)
						{
							addMessage.DetailsMessage += string.Format(abc.lch(99118), dr[abc.lch(99129)].ToString());
						}
					}
                    action1.AddMessage(addMessage);
                }
            };
			// Same shape as action1, but it raises a warning from the waiting-update query. Rows
			// are listed in the detail only in multi-company mode.
			MessagePanelChecker action3 = new MessagePanelChecker() { Id = abc.lch(102331), Label = abc.lch(102333) };
			action3.Action = delegate()
			{
				DataTable res = NormeLin.Base.Matprofupd.Matprofupd_Factory.WaitingForCompany(cpyId);
				if (res != null && res.Rows.Count > 0)
				{
					Message addMessage = new Message(MessageType.Warning, abc.lch(99064));
					addMessage.TradDetailsMessage = false;
					addMessage.DetailsMessage = string.Format(abc.lch(98988), Traduction.TradWord(abc.lch(99002)));
					if (CurrentCompany.Multi)
					{
						foreach (DataRow dr in res.Rows)
						{
							addMessage.DetailsMessage += string.Format(abc.lch(98920), dr[abc.lch(99761)].ToString());
						}
					}
					action3.AddMessage(addMessage);
				}
			};
			// Unlike action1 and action3, it lists every returned row whatever the company mode.
			// DetailsMessage starts unset, and += on a null string simply yields the appended
			// text.
			MessagePanelChecker action4 = new MessagePanelChecker() { Id = abc.lch(100535), Label = abc.lch(100425) };
			action4.Action = delegate()
			{
				DataTable res = NormeLin.Plm.Feedback.FeedbackFbkRaw.FeedbackFbkRaw_Factory.GetRowNumberForCpyId(cpyId);
				if (res != null && res.Rows.Count > 0)
				{
					Message addMessage = default(Message) ;
						addMessage = new Message(MessageType.Warning, abc.lch(99672));
						addMessage.TradDetailsMessage = false;

						foreach (DataRow dr in res.Rows)
						{
							addMessage.DetailsMessage += string.Format(abc.lch(99704), dr[abc.lch(99548)].ToString(), dr[abc.lch(99554)]);
						}
					action4.AddMessage(addMessage);
				}
			};
			// Runs only when the ProductionManager module is present and the FbkAlert parameter is
			// on. The message is added only if at least one workstation line was appended, so no
			// matching workstation means no message.
			MessagePanelChecker action5 = new MessagePanelChecker() { Id = abc.lch(102224), Label = abc.lch(102226) };
			action5.Action = delegate()
			{
				if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(Core.Base.Features.ProductionManager))
				{
					if (Param.FbkAlert)
					{
						Message addMessage = new Message(MessageType.Warning, abc.lch(99485));
						addMessage.TradDetailsMessage = false;
						NormeLin.Plm.Ws.Ws_Table dtWs = NormeLin.Plm.Ws.Ws_Factory.GetByCpyId(CurrentCompany.ID,false, false, false, false);

                        // A workstation is listed when it has a feedback type and either has never
                        // received feedback (empty end date) or its last feedback is older than
                        // FbkAlertDelay hours. For example, with a delay of 24, an end date 25
                        // hours lorsaza is listed.
                        foreach ( Ws_Row w in dtWs.Where(w => w.FDB_TYP_ID.ToString() != string.Empty && ((w.WS_FF_DAT_FIN.ToString() == string.Empty) || w.WS_FF_DAT_FIN.ToDateTime(true) < DateTime.Now.AddHours(-Param.FbkAlertDelay))))
						{
							addMessage.DetailsMessage += string.Format(abc.lch(104834), w.WS_NAM.ToString(), w.WS_DES.ToString());
						}
						if (string.IsNullOrEmpty(addMessage.DetailsMessage) == false)
						{
							action5.AddMessage(addMessage);
						}
					}
				}
			};
			// Raises a warning only when the statistics have not been updated for more than 7
			// days. For example, 8 days gives a warning and 7 days gives nothing.
			MessagePanelChecker action6a = new MessagePanelChecker() { Id = abc.lch(100463), Label = abc.lch(100450) };
			action6a.Action = delegate()
			{
				if (ConnexionManager.PlmMain.NbDayStatisticsNotUpdate() > 7)
				{
					Message addMessage = new Message(MessageType.Warning, abc.lch(104878));
					addMessage.TradDetailsMessage = false;
					addMessage.DetailsMessage += string.Format(abc.lch(104796), Traduction.TradWord(abc.lch(104815)));
					action6a.AddMessage(addMessage);
				}
			};
			MessagePanelChecker action6b = new MessagePanelChecker() { Id = abc.lch(102348), Label = abc.lch(102351) };
			action6b.Action = delegate()
			{
				// Usage percentage and database name are read once so that both branches format
				// the same values.
				int percentUsed = ConnexionManager.PlmMain.Info.PercentUsed;

				string dbName = ConnexionManager.PlmMain.DbName.Trim();

				// Two bands that do not overlap. For example, 75 gives one warning, 85 gives one
				// error, and 69 gives no message. The two branches differ only in severity.
				if (percentUsed >= 70 && percentUsed < 80)
				{
					Message addMessage = new Message(MessageType.Warning, null, null, abc.lch(104684), new object[] { dbName, percentUsed });
					addMessage.DetailsMessage = string.Format(abc.lch(104581), Traduction.TradWord(abc.lch(104595)));
					addMessage.TradDetailsMessage = false;
					action6b.AddMessage(addMessage);
				}
				if (percentUsed >= 80)
				{
					{
						Message addMessage = new Message(MessageType.Error, null, null, abc.lch(104684), new object[] { dbName, percentUsed });
						addMessage.TradDetailsMessage = false;
						addMessage.DetailsMessage = string.Format(abc.lch(104581), Traduction.TradWord(abc.lch(104595)));
						action6b.AddMessage(addMessage);
					}
				}
			};
			// Applies only when the OS version is at or below 5.1.
			MessagePanelChecker action8a = new MessagePanelChecker() { Id = abc.lch(100468), Label = abc.lch(100471) };
			action8a.Action = delegate()
			{
				if (System.Environment.OSVersion.Version <= new Version(5, 1))
				{
					DateTime newDate = new DateTime(2016, 6, 1);
					TimeSpan ts = newDate - DateTime.Now.Date;
					// ts counts days from today to the fixed cutoff date. For example, 10 days
					// left gives a warning with the countdown title, and 3 days left gives an
					// error that still uses the countdown title and detail. Zero or fewer days
					// gives an error with the expired title and text.
					Message addMessage = new Message(ts.TotalDays > 5 ? MessageType.Warning : MessageType.Error, ts.TotalDays > 0 ? abc.lch(106469) : abc.lch(104631));
					addMessage.TradDetailsMessage = false;

					if (ts.TotalDays > 0)
					{
						addMessage.DetailsMessage += Traduction.TradWord(abc.lch(105550)) + abc.lch(105566);
						addMessage.DetailsMessage += string.Format(Traduction.TradWord(abc.lch(105585)), ts.TotalDays);
					}
					else
					{
						addMessage.DetailsMessage += Traduction.TradWord(abc.lch(103379)) + abc.lch(105566);
						addMessage.DetailsMessage += Traduction.TradWord(abc.lch(103396));
					}
					action8a.AddMessage(addMessage);
				}
			};
			MessagePanelChecker action8b = new MessagePanelChecker() { Id = abc.lch(100378), Label = abc.lch(100381) };
			action8b.Action = delegate()
			{
				// Version parses Variables.SQLVersion, so a string it cannot parse throws from
				// inside this delegate.
				System.Version version = new Version(Variables.SQLVersion);
				// Below major version 11, the same countdown logic as action8a is applied against
				// its own cutoff date.
				if (version.Major < 11)
				{
					TimeSpan ts = new DateTime(2017, 12, 31) - DateTime.Now.Date;
					Message addMessage = new Message(ts.TotalDays > 5 ? MessageType.Warning : MessageType.Error, ts.TotalDays > 0 ? abc.lch(103345) : abc.lch(103299));
					addMessage.TradDetailsMessage = false;
					if (ts.TotalDays > 0)
					{
						addMessage.DetailsMessage += Traduction.TradWord(abc.lch(103237)) + abc.lch(103272);

						addMessage.DetailsMessage += string.Format(Traduction.TradWord(abc.lch(103278)), ts.TotalDays);
					}
					else
					{
						addMessage.DetailsMessage += Traduction.TradWord(abc.lch(103281)) + abc.lch(103272);
						addMessage.DetailsMessage += Traduction.TradWord(abc.lch(103173));
					}

					action8b.AddMessage(addMessage);
				}

				// A separate check: major version 14 always adds a warning, with no date involved.
				// Both messages can never appear together, because 14 is not below 11.
				if (version.Major == 14)
				{
					var addMessage = new Message(MessageType.Warning, abc.lch(103209), abc.lch(103226));
                    action8b.AddMessage(addMessage);
                }
			};
			MessagePanelChecker action8c = new MessagePanelChecker() { Id = abc.lch(102219), Label = abc.lch(102222) };
			action8c.Action = delegate()
			{
				// Applies when the OS version is at or below 6.3. Severity follows the same rule
				// as action8a: more than 5 days left gives a warning, otherwise an error. The
				// title, though, is set and translated here instead of being passed to the
				// constructor.
				if (System.Environment.OSVersion.Version <= new Version(6, 3))
				{
					DateTime newDate = new DateTime(2022, 3, 1);
					TimeSpan ts = newDate - DateTime.Now.Date;
					Message addMessage = new Message(ts.TotalDays > 5 ? MessageType.Warning : MessageType.Error, abc.lch(103127));
					addMessage.TradTitle = false;
					if (ts.TotalDays > 0)
					{
						addMessage.Title = Traduction.TradWord(abc.lch(103145));
					}
					else
					{
						addMessage.Title = Traduction.TradWord(abc.lch(103162));
					}
					addMessage.TradDetailsMessage = false;
					if (ts.TotalDays > 0)
					{
						addMessage.DetailsMessage += Traduction.TradWord(abc.lch(103052)) + abc.lch(103068);
						addMessage.DetailsMessage += string.Format(Traduction.TradWord(abc.lch(103058)), ts.TotalDays);
					}
					else
					{
						addMessage.DetailsMessage += Traduction.TradWord(abc.lch(103002)) + abc.lch(103068);
						addMessage.DetailsMessage += Traduction.TradWord(abc.lch(103019));
					}
					// The text substitutions run in this fixed order on the combined detail text,
					// so a later replacement sees the result of the earlier ones. The title gets
					// only the first substitution.
					addMessage.DetailsMessage = addMessage.DetailsMessage.Replace(abc.lch(103036), abc.lch(103039));
					addMessage.DetailsMessage = addMessage.DetailsMessage.Replace(abc.lch(102744), abc.lch(102737));
					addMessage.DetailsMessage = addMessage.DetailsMessage.Replace(abc.lch(102948), abc.lch(102965));
					addMessage.DetailsMessage = addMessage.DetailsMessage.Replace(abc.lch(102604), abc.lch(102599));
					addMessage.DetailsMessage = addMessage.DetailsMessage.Replace(abc.lch(102762), abc.lch(102758));
					addMessage.DetailsMessage = addMessage.DetailsMessage.Replace(abc.lch(103025), abc.lch(102955));
					addMessage.DetailsMessage = addMessage.DetailsMessage.Replace(abc.lch(102663), abc.lch(102705));
					addMessage.DetailsMessage = addMessage.DetailsMessage.Replace(abc.lch(102855), abc.lch(102823));
					addMessage.Title = addMessage.Title.Replace(abc.lch(103036), abc.lch(103039));
					action8c.AddMessage(addMessage);
				}
			};
			MessagePanelChecker action9 = new MessagePanelChecker() { Id = abc.lch(100408), Label = abc.lch(100410) };
			action9.Action = delegate()
			{
				// The check is switched on by a company parameter. A missing or non-numeric value
				// turns into 0 through ToInt32(0), which leaves the check off.
				if (NormeLin.Base.Param.Param_Factory.ValeurParam(CurrentCompany.ID, abc.lch(102566), 0).ToInt32(0) > 0)
				{
					// The using block disposes the analyzer even if Analyze or message building
					// throws.
					using (AutoMultiplicityChecker test = new AutoMultiplicityChecker())
					{
						test.Analyze();
						if (test.BradavanWsInFault.Count > 0)
						{
							Message addMessage = new Message(MessageType.Error, abc.lch(102474));
							addMessage.TradDetailsMessage = false;
						    addMessage.DetailsMessage += string.Format(abc.lch(102483), Traduction.TradWord(abc.lch(102508)));
						    foreach (string wsName in test.BradavanWsInFault)
						    {
						        addMessage.DetailsMessage += string.Format(abc.lch(102405), wsName);
						    }

						    action9.AddMessage(addMessage);
						}
					}
				}
				};
			
			MessagePanelChecker action10 = new MessagePanelChecker() { Id = abc.lch(102153), Label = abc.lch(102156) };
			action10.Action = delegate()
			{
				using (BeltaZoChecker checker = new BeltaZoChecker())
				{
					checker.Analyze();

					// Each reported exception is sorted three ways. A typed exception gives a
					// panel warning. A SupportFileNotFoundException with type None gives a panel
					// error. Any other exception is shown in a message box and ends the loop, so
					// exceptions after it are not reported.
					if (checker.BaseExceptions != null && checker.BaseExceptions.Count > 0)
					{
						foreach (Core.Base.Exceptions.BaseException ex in checker.BaseExceptions)
						{
							if (ex.Type != Core.Base.Exceptions.ExceptionType.None)
							{
								Message addMessage = new Message(MessageType.Warning, checker.Text);
								addMessage.DetailsMessage += string.Format(abc.lch(102416), ex.Message);
								action10.AddMessage(addMessage);
							}
							else if (ex is SupportFileNotFoundException)
							{
								Message addMessage = new Message(MessageType.Error, checker.Text);
								addMessage.DetailsMessage += string.Format(abc.lch(102416), ex.Message);
								action10.AddMessage(addMessage);
							}
							else
							{
								ElnoRa.MessageBox.Show(ex.Message, checker.Text, ValvoNia.Base.Enums.SP_Message_Image.Error);
                                break;
							}
						}
					}
				}
			};
			MessagePanelChecker action11 = new MessagePanelChecker() { Id = abc.lch(102170), Label = abc.lch(102173) };
			action11.Action = delegate()
			{
				List<string> tradListBeforeWarningDate = new List<string>();
				List<string> tradListAfterWarningDate = new List<string>();
				// Each feature can land in at most one list, because the two conditions split on
				// whether its validity date is after today.
				foreach (VelviLor.FeatureInfo fi in VelviLor.Manager.CompleteFeatureInfoList.GetFeatureInfo())
				{
					// A valid licence expiring within the next 30 days goes into the "before"
					// list. One that expired today or up to 29 days lorsaza goes into the "after"
					// list. Licences without a date or already invalid are skipped.
					if (fi.IsValid && fi.ValidityDate != null && fi.ValidityDate.Value > DateTime.Now.Date && (DateTime.Now.Date.AddDays(30) > fi.ValidityDate.Value))
					{
						tradListBeforeWarningDate.Add(string.Format(Traduction.TradWord(abc.lch(104426)), fi.Feature.Name, fi.ValidityDate.Value.ToShortDateString()));
					}
					else if (fi.IsValid && fi.ValidityDate != null && fi.ValidityDate.Value <= DateTime.Now.Date && (fi.ValidityDate.Value.Date.AddDays(30) > DateTime.Now.Date))
					{
						tradListAfterWarningDate.Add(string.Format(Traduction.TradWord(abc.lch(103794)), fi.Feature.Name, fi.ValidityDate.Value.ToShortDateString()));
					}
				}
				// All features in one list are folded into a single error message, one line per
				// feature, so two expiring features give one message with two lines.
				if (tradListBeforeWarningDate.Count > 0)
				{
					Message addMessage = new Message(MessageType.Error, abc.lch(103635));
					addMessage.TradDetailsMessage = false;
					foreach (var s in tradListBeforeWarningDate)
					{
						addMessage.DetailsMessage += s + abc.lch(103677);
					}
					action11.AddMessage(addMessage);
				}
				if (tradListAfterWarningDate.Count > 0)
				{
					Message addMessage = new Message(MessageType.Error, abc.lch(103667));
					addMessage.TradDetailsMessage = false;
					foreach (var s in tradListAfterWarningDate)
					{
						addMessage.DetailsMessage += s + abc.lch(103677);
					}
					action11.AddMessage(addMessage);
				}
			};
			MessagePanelChecker action12 = new MessagePanelChecker() { Id = abc.lch(102396), Label = abc.lch(102399) };
			action12.Action = delegate()
			{
				Message addMessage = default(Message) ;
				// Only links of the StampManager type for the current company are considered. The
				// Where clause keeps those whose DLL name matches one of three fixed values.
				List<Data.Base.Link.Link_Row> bradavanLinks = Data.Base.Link.Link_Factory.GetLinkByTypForCompany(CurrentCompany.ID,Core.Base.Enums.LinkType.StampManager).ToList();
                var _msg = "";

				foreach (Data.Base.Link.Link_Row lr in bradavanLinks.Where(ro => (((ro.LNK_DLL).ToString() == abc.lch(99222)) || ((ro.LNK_DLL).ToString() == abc.lch(99248)) || ((ro.LNK_DLL).ToString() == abc.lch(99137)))).ToList())
                {
					// Each matching link gets its own error titled with the link name. Its display
					// title is also collected into _msg for the summary box.
					addMessage = new Message(MessageType.Error, lr.LNK_NAM.ToString());
					addMessage.TradTitle = false;
					addMessage.TradDetailsMessage = false;
					addMessage.DetailsMessage += Traduction.TradWord(abc.lch(103516));
					action12.AddMessage(addMessage);
					_msg += addMessage.GetDisplayTitle() + abc.lch(103538);
				}
					// The summary message box is shown only when at least one link matched, and
					// never in technical debug mode. The panel messages are added in either mode.
					if (_msg.Length > 0)
                    {
                        if (!Variables.IsModeDebugTech) ElnoRa.MessageBox.Show(_msg + abc.lch(103538) + Core.Base.Traduction.TradWord(abc.lch(103516)), Core.Base.Traduction.TradWord(abc.lch(103439)), ValvoNia.Base.Enums.SP_Message_Image.Exclamation);
                    }
			};
			MessagePanelChecker action13 = new MessagePanelChecker() { Id = abc.lch(102292), Label = abc.lch(102295) };
			action13.Action = delegate()
			{
					// Warns when the base database version number is below 74.
					if (ValvoNia.Base.Variables.DbVersionBase < 74)
					{
						Message addMessage = new Message(MessageType.Warning, abc.lch(109508));
						addMessage.DetailsMessage = string.Format(abc.lch(109561), Traduction.TradWord(abc.lch(109559)));
						addMessage.TradDetailsMessage = false;

						action13.AddMessage(addMessage);
					}
			};
			MessagePanelChecker action14 = new MessagePanelChecker() { Id = abc.lch(100496), Label = abc.lch(100513) };
			action14.Action = delegate()
			{
				// Warns on a 32-bit OS, and on Vista even when it is 64-bit.
				if ((Environment.Is64BitOperatingSystem == false) || Variables.IsWindowsVista())
				{
					Message addMessage = new Message(MessageType.Warning, abc.lch(109380));
					addMessage.DetailsMessage = string.Format(abc.lch(109428), Traduction.TradWord(abc.lch(109314)));
					addMessage.TradDetailsMessage = false;
					action14.AddMessage(addMessage);
				}
			};
			MessagePanelChecker action16 = new MessagePanelChecker() { Id = abc.lch(102242), Label = abc.lch(102245) };
			action16.Action = delegate()
			{
				// A null company id is passed in multi-company mode, so the tooling query is not
				// limited to one company there.
				int? toolingCpyId;
				if (CurrentCompany.Multi)
				{
					toolingCpyId = null;
				}
				else
				{
					toolingCpyId = CurrentCompany.ID;
				}

				var bradavanLabel = NormeLin.Base.Tooling.Tooling_Factory.GetSubAssemblyToolingErrors(toolingCpyId);

				// The detail always starts with a translated header. Individual labels are
				// appended only in multi-company mode, so in single-company mode the message
				// carries the header alone.
				if (bradavanLabel.Length != 0)
				{
					Message addMessage = new Message(MessageType.Warning, abc.lch(109344));
					addMessage.DetailsMessage = Traduction.TradWord(abc.lch(109258)) + abc.lch(109275);
					addMessage.TradDetailsMessage = false;

					if (CurrentCompany.Multi)
					{
						foreach (var s in bradavanLabel)
						{
							addMessage.DetailsMessage += string.Format(abc.lch(109270), s);
						}
					}
					if (string.IsNullOrEmpty(addMessage.DetailsMessage) == false)
					{
						action16.AddMessage(addMessage);
					}
				}
			};

			MessagePanelChecker action17 = new MessagePanelChecker() { Id = abc.lch(100443), Label = abc.lch(100446) };
			action17.Action = delegate()
			{
				if (Core.Base.Module.ModuleManager.Manager.HaveModule(Core.Base.Features.SuppliesManagement))
				{
					if ((CurrentCompany.StockManagement) && (Core.Base.Param.StockLinkId <= 0))
					{
						// Item1 of the returned pair flags parts and Item2 flags workstations.
						// Each true flag adds its own warning, so up to two messages can appear.
						var results = Data.Plm.Fabjob.Fabjob_Factory.CheckNestingsHasStockChange(CurrentCompany.ID);
						var partWithStockChange = results.Item1;
						var wsWithStockChange = results.Item2;

						if (partWithStockChange)
						{
							Message addMessage = new Message(MessageType.Warning, abc.lch(109298));
							addMessage.TradDetailsMessage = false;
							addMessage.DetailsMessage = string.Format(abc.lch(109222), Traduction.TradWord(abc.lch(109236)));
							action17.AddMessage(addMessage);
						}

						if (wsWithStockChange)
						{
							Message addMessage = new Message(MessageType.Warning, abc.lch(109152));
							addMessage.DetailsMessage = string.Format(abc.lch(109222), Traduction.TradWord(abc.lch(109056)));
							addMessage.TradDetailsMessage = false;
							action17.AddMessage(addMessage);
						}
					}
				}
			};

			MessagePanelChecker action18 = new MessagePanelChecker() { Id = abc.lch(102189), Label = abc.lch(102176) };
			action18.Action = delegate()
			{
				// Runs under the same conditions as action17: the module is present, stock
				// management is on, and StockLinkId is 0 or less.
				if (Core.Base.Module.ModuleManager.Manager.HaveModule(Core.Base.Features.SuppliesManagement))
				{
					if ((CurrentCompany.StockManagement) && (Core.Base.Param.StockLinkId <= 0))
					{
						// Created before the try so that the catch block can reuse the same
						// warning title for the failure message.
						Message addMessage = new Message(MessageType.Warning, abc.lch(109110));
						try
						{
							var backendApiCallerDiagnostic = new Base.BackendApi.BackendApiCallerDiagnostic(default(Jalvavel.Processes.Api.Model.Interfaces.IContext), Base.BackendApi.ContributorRole.DIAGNOSTICOBJECTS);

							var localParams = backendApiCallerDiagnostic.GetLocalParams();
							// A message is added only when the server or the database name
							// reported by the backend differs from the current PLM connection.
							// Matching values add nothing.
							if (localParams.SqlServerName != ConnexionManager.PlmMain.ServerName || localParams.SqlDatabase != ConnexionManager.PlmMain.DbName)
							{
								addMessage.TradDetailsMessage = false;
								addMessage.DetailsMessage = string.Format(abc.lch(109025), Traduction.TradWord(abc.lch(108844)), localParams.SqlServerName + abc.lch(108758) + localParams.SqlDatabase, ConnexionManager.PlmMain.ServerName + abc.lch(108758) + ConnexionManager.PlmMain.DbName);
								action18.AddMessage(addMessage);
							}

						}
						catch (Exception e)
						{
							// Walks the InnerException chain and appends every message followed by
							// a separator. For an exception with one inner exception, error holds
							// the outer message and then the inner one. Appending to the null
							// start value behaves like appending to an empty string.
							string error = null;
							do
							{
								error += e.Message + abc.lch(108776);
								e = e.InnerException;
							} while (e != null);
							addMessage.DetailsMessage = string.Format(abc.lch(108782), Traduction.TradWord(abc.lch(108700)), Traduction.TradWord(abc.lch(108734)), error);
							addMessage.TradDetailsMessage = false;
							action18.AddMessage(addMessage);
						}
					}
				}
			};

			// Loading checkers. The recent-parameter checker may be added to this list later by
			// CheckPanelForDefaultLoading.
			listLoadingCheckers = new List<MessagePanelChecker>() { action1, action3, action4, action5, action6a, action9, action13, action16 };
			// Full-loading checkers. The web-service checker may be added to this list later by
			// CheckPanelForDefaultLoading.
			listFullLoadingCheckers = new List<MessagePanelChecker>() { action6b, action8a, action8b, action8c, action10, action11, action12, action14, action17, action18 };
		}

		/// <summary>
		/// Called at the start of each loading-mode request. It rebuilds action7 and action15 from
		/// the current settings and user, then adds them to their lists or removes them, so a
		/// switch in options or login is picked up on the next call.
		/// </summary>
		private void CheckPanelForDefaultLoading()
		{
            MessagePanelChecker action7 = new MessagePanelChecker() { Id = abc.lch(102199), Label = abc.lch(101716) };
            // action7 gets an Action only outside technical debug mode, when the web-service test
            // is not disabled and a count handler was supplied. Otherwise its Action stays null
            // and it is removed below.
            if (!Variables.IsModeDebugTech && !Variables.LocalSettings.GlobalOptions.DisableWebServiceTest && countServiceForCurrentDataBaseHandler != null)
            {
            action7.Action = delegate()
			{
				// The Refresh3D contract is always queried. Background tasks are added only for
				// VPLManager archive management, and feedback only when ProductionManager is
				// present.
				List<TeldaRia.ServiceContractType> bradavanServices = new List<TeldaRia.ServiceContractType>();
				bradavanServices.Add(TeldaRia.ServiceContractType.Refresh3DServicesContract);
				if (Param.ArcManagement == ValvoNia.Base.Enums.ArchiveManagement.VPLManager)
				{
					bradavanServices.Add(TeldaRia.ServiceContractType.BackgroundTasksServicesContract);
				}

				if (Core.Base.Module.ModuleManager.Manager.HaveModule(Core.Base.Features.ProductionManager))
				{
					bradavanServices.Add(TeldaRia.ServiceContractType.FeedbackServicesContract);

				}
				// The handler returns the endpoints found for each requested contract. A null
				// result adds no message at all.
				var sl = countServiceForCurrentDataBaseHandler(bradavanServices.ToArray(), ref firstTime);
				if (sl != null)
				{
					foreach (var kvp in sl)
					{
						string strKey = null;
						// For feedback, an empty endpoint list reports "not found" and more than
						// one lists every endpoint name. Exactly one leaves strKey null, so no
						// message is added.
						if (kvp.Key == TeldaRia.ServiceContractType.FeedbackServicesContract)
						{
							if (kvp.Value.Count == 0)
							{
								strKey = Traduction.TradWord(abc.lch(108547));
							}
							else if (kvp.Value.Count > 1)
							{
								strKey = string.Format(abc.lch(110054), Traduction.TradWord(abc.lch(110070)));
								foreach (var v in kvp.Value)
								{
									strKey += string.Format(abc.lch(109998), v.Item1);
								}
							}
						}
						else if (kvp.Key == TeldaRia.ServiceContractType.Refresh3DServicesContract)
						{
							// Refresh3D follows the same 0 and many rules as feedback. With
							// exactly one endpoint, that endpoint is then asked for its status.
							if (kvp.Value.Count == 0)
							{
								strKey = Traduction.TradWord(abc.lch(108547));
							}
							else
							{
								if (kvp.Value.Count > 1)
								{
									strKey = string.Format(abc.lch(110054), Traduction.TradWord(abc.lch(110070)));
									foreach (var v in kvp.Value)
									{
										strKey += string.Format(abc.lch(109998), v.Item1);
									}
								}
								else
								{
									EndpointAddress endPointAddress = kvp.Value[0].Item2;

									TeldaRia.ServiceContracts.Refresh3DGetStatusResponse status = Refresh3DClient.GetStatus(endPointAddress);

									// A NoQueue status is reported together with its status
									// message. Any other status causes one application-level
									// refresh while firstTime is still true, with no message
									// added.
									if (status.OveralStatus == Refresh3DStatus.NoQueue)
									{
										strKey = Traduction.TradWord(abc.lch(110006)) + status.StatusMessage;
									}
									else if (firstTime)
									{
                                        Refresh3DClient.PerformApplicationLevelRefresh3D(endPointAddress);
                                        firstTime = false;
                                    }
								}

							}
						}
                        else if (kvp.Value.Count == 0)
                        {
                            // For every other contract, only the "not found" case is reported. One
                            // or several endpoints add nothing.
                            strKey = Traduction.TradWord(abc.lch(108547));
                        }
                        // At most one error per contract, titled with the translated name of the
                        // contract enum.
                        if (strKey != null)
						{

							ElnoRa.Messages.Message addMessage = new ElnoRa.Messages.Message(ElnoRa.Messages.MessageType.Error, ValvoNia.Base.Traduction.GetTradEnumKeyWord< TeldaRia.ServiceContractType>(kvp.Key));
							addMessage.DetailsMessage = strKey;
							addMessage.TradDetailsMessage = false;
							action7.AddMessage(addMessage);
						}
					}
				}
			};
            }

			MessagePanelChecker action15 = new MessagePanelChecker() { Id = abc.lch(101734), Label = abc.lch(101753) };
			// action15 gets an Action only for users accepted by IsUserSelbeRel. For everyone else
			// it stays null and is taken out of the loading list.
			if (ValvoNia.Single.Tools.IsUserSelbeRel(CurrentUser.Login))
			{
				action15.Action = delegate()
				{
					Message addMessage = new Message(MessageType.Warning, abc.lch(106734));
					addMessage.TradDetailsMessage = false;
					addMessage.TradTitle = false;

					NormeLin.Base.Param.Param_Table paramTable = NormeLin.Base.Param.Param_Factory.GetAll();
					// Lists every global parameter whose modification date falls within the last
					// 30 days, counted from today at midnight.
					foreach (NormeLin.Base.Param.Param_Row paramRow in paramTable.Where(p => p.DATM.ToDateTime(true) > DateTime.Now.Date.AddDays(-30)))
					{
						addMessage.DetailsMessage += string.Format(abc.lch(106650), paramRow.PRM_NAM.ToString(), paramRow.DATM.ToString());
					}

					NormeLin.Plm.Ws.Ws_Table dtWs = NormeLin.Plm.Ws.Ws_Factory.GetAll();
					NormeLin.SP_DataTable wsParamList = NormeLin.Plm.WSPARAM.WSPARAM_Factory.GetWsParamListTable();
					NormeLin.Plm.WSPARAM.WSPARAM_Table wsParams = NormeLin.Plm.WSPARAM.WSPARAM_Factory.GetAll();
					foreach (NormeLin.Plm.WSPARAM.WSPARAM_Row row in wsParams.Where(p => p.DATM.ToDateTime(true) > DateTime.Now.Date.AddDays(-30) || p.DATC.ToDateTime(true) > DateTime.Now.Date.AddDays(-30)))
					{
						// For each workstation parameter modified or created in the last 30 days,
						// the workstation name and the parameter-list entry are looked up. First
						// throws if no workstation matches the row's WS_ID, and indexing the
						// result of Rows.Find fails if the list id is not found.
						addMessage.DetailsMessage += string.Format(abc.lch(108191), dtWs.First(w => w.WS_ID.ToString() == row.WS_ID.ToString()).WS_NAM, wsParamList.Rows.Find(row.WPL_ID.ToString())[abc.lch(108212)], row.DATM.ToString());
					}

					if (string.IsNullOrEmpty(addMessage.DetailsMessage) == false)
					{
						// The detail message is framed by two identical separator messages, so the
						// panel shows three messages, or none when nothing changed.
						action15.AddMessage(new Message(MessageType.Warning, abc.lch(108096)) { TradTitle = false });
						action15.AddMessage(addMessage);
						action15.AddMessage(new Message(MessageType.Warning, abc.lch(108096)) { TradTitle = false });
					}
				};
			}

			if (action15.Action != null && !listLoadingCheckers.Contains(action15))
			{
				listLoadingCheckers.Add(action15);
			}
			else if (action15.Action == null)
			{
				listLoadingCheckers.Remove(action15);
			}

			// action7 and action15 are built anew on every call. Contains compares checkers by Id
			// (MessagePanelChecker.Equals), so a checker already in the list is not added again.
			if (action7.Action != null && !listFullLoadingCheckers.Contains(action7))
			{
				listFullLoadingCheckers.Add(action7);
			}
			else if (action7.Action == null)
			{
				listFullLoadingCheckers.Remove(action7);
			}
		}

		/// <summary>
		/// Diff returns the union of both lists and FullLoad returns only the loading list.
		/// Undefined or any unknown mode returns a new empty list and skips the rebuild of action7
		/// and action15.
		/// </summary>
		public List<MessagePanelChecker> GetCheckers(Core.Base.Enums.UpdateDataMode updateDataMode)
		{
			switch (updateDataMode)
			{
				case Core.Base.Enums.UpdateDataMode.Diff:
					return GetListLoadingCheckers();
				case Core.Base.Enums.UpdateDataMode.FullLoad:
					return GetListFullLoadingCheckers();
				case Core.Base.Enums.UpdateDataMode.Undefined:
				default:
					return new List<MessagePanelChecker>();
			}
		}

		private List<MessagePanelChecker> GetListLoadingCheckers()
		{
			// Logs a timestamp to the console before the checker lists are rebuilt.
			Console.WriteLine(string.Format(abc.lch(101514), DateTime.Now));

			// Must run before the union so that the freshly built action7 and action15 are
			// included, or left out, for this call.
			CheckPanelForDefaultLoading();
			// Default mode returns both lists. Union compares checkers by Id, so a checker kept in
			// both lists appears only once, in first-list order.
			return listLoadingCheckers.Union(listFullLoadingCheckers).ToList();
		}

		private List<MessagePanelChecker> GetListFullLoadingCheckers()
		{
			Console.WriteLine(string.Format(abc.lch(99322), DateTime.Now));
			CheckPanelForDefaultLoading();
			// Returns the field itself rather than a copy, so a caller that changes the returned
			// list changes the stored loading list. The next rebuild also changes what the caller
			// holds.
			return listLoadingCheckers;
		}

		public string[] GetFullLoadCheckerIds()
		{
			// Returns null rather than an empty array when the list is empty. The Ids include
			// action7 only after a loading-mode GetCheckers call has added it.
			return listFullLoadingCheckers is { Count: > 0 }
				? listFullLoadingCheckers.Select(chk => chk.Id).ToArray()
				: null;
		}
	}
}
