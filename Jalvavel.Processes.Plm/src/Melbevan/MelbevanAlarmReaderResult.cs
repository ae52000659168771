/*
 * Output of the alarm reader: the alarm read and any exceptions. IsAlarmEmpty treats a null alarm
 * like an empty one.
 */
using System;
using System.Collections.Generic;
using NormeLin.Base;
using Jalvavel.Processes.Plm.InterfaceService;

namespace Jalvavel.Processes.Plm.Melbevan
{
    public class MelbevanAlarmReaderResult
    {
        #region Field

        public List<Exception> Exceptions { get; set; }
        public WsAlarm Alarm { get; set; }

        #endregion
     
        public bool IsAlarmEmpty()
        {
            return Alarm == null || Alarm.IsEmpty();
        }
    }
}
