/*
 * Collects workstation alarms in a list that can fill in the messages of all its alarms in one
 * pass, each non-empty alarm looking up its own text.
 */
#pragma warning disable IDE1006

#region Namespace

namespace Jalvavel.Processes.Plm.InterfaceService
{
    #region Using

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Xml.XPath;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.Collections;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Module;
    using ValvoNia.Base.Data;
    using NormeLin.Base.Company;
    using NormeLin.Base.Material;
    using NormeLin.Base.Profile;
    using NormeLin.Base.Tooling;
    using NormeLin.Base.Treatment;
    using NormeLin.Base.Treatment_Tooling;
    using NormeLin.Base.Painting_Tooling;
    using NormeLin.Plm.WsCutParamset;
    using NormeLin.Plm.Ws;
    using NormeLin.Plm.WSPARAM;
    using ValvoNia.Base.Collections;
    using ValvoNia.Base.Enums;
    using System.Xml.Serialization;
    using ValvoNia.Services.Cad;
    using Jalvavel.Processes.Plm.Nesting;
    using ValvoNia.Base;

    #endregion

    /// <summary>
    /// The list is marked serializable, as is its element type WsAlarm.
    /// </summary>
    [Serializable]
    public class WsAlarmList : List<WsAlarm>
    {

        /// <summary>类别： WsAlarmList - 结构</summary>
        public WsAlarmList()
            : base() { }

        /// <summary>类别： WsAlarmList - 基于现有数据填充的结构</summary>
        public WsAlarmList(IEnumerable<WsAlarm> alarms)
            : base(alarms) { }

		#region Function - DoTrad
		/// <summary>
		/// Alarms for which IsEmpty is true are skipped here, and WsAlarm.DoTrad repeats that check
		/// itself, so an empty alarm's Message is never touched.
		/// </summary>
		public void DoTrad() {
			foreach(var alarm in this.Where(alarm => ! alarm.IsEmpty())) {
				alarm.DoTrad();
			}
		}
		#endregion
		
		
    }
}

#endregion
