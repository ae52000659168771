/*
 * Defines the serializable data carried into and out of an interface-service run. The arguments
 * hold link ids, ids to send to production, per-id NestingAutoParams, a PLM base folder, a
 * recurrence count and an alarm-check switch. The result returns the collected exceptions together
 * with a WsAlarmList. None of the collections is created in this file, so each stays null until a
 * caller assigns it.
 */
#pragma warning disable IDE1006

#region Namespace

namespace Jalvavel.Processes.Plm.InterfaceService
{
    #region Using

    using System;
    using System.Collections.Generic;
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

    /// <summary>InterfaceService_Objects</summary>
    [Serializable]
    public class InterfaceServiceProcessArgs
    {

        /// <summary>
        /// Like the other list and the map below, this is left null by the implicit constructor, so
        /// readers must check for null unless the caller has set it.
        /// </summary>
        private List<int> _linkIds;

        public List<int> LinkIds
        {
            get { return this._linkIds; }
            set { this._linkIds = value; }
        }

        private List<int> _sendToProductionIds;

        public List<int> SendToProductionIds
        {
            get { return this._sendToProductionIds; }
            set { this._sendToProductionIds = value; }
        }

        /// <summary>
        /// The map is keyed by an int id, and each entry carries its own NestingAutoParams with an
        /// authorized time and a priority set.
        /// </summary>
        private SerializableDictionary<int, NestingAutoParams> _nestingAutoIds;
        public SerializableDictionary<int, NestingAutoParams> NestingAutoIds
        {
            get { return this._nestingAutoIds; }
            set { this._nestingAutoIds = value; }
        }

        private string _plmBaseFolder;
        public string PlmBaseFolder
        {
            get { return this._plmBaseFolder; }
            set { this._plmBaseFolder = value; }
        }

        private int _recurrenceCount;
        public int RecurrenceCount
        {
            get { return this._recurrenceCount; }
            set { this._recurrenceCount = value; }
        }

        private bool _checkAlarms;
        public bool CheckAlarms
        {
            get { return this._checkAlarms; }
            set { this._checkAlarms = value; }
        }
    }

    [Serializable]
    public class NestingAutoParams
    {
        private int _authorizedTime;
        public int AuthorizedTime
        {
            get { return this._authorizedTime; }
            set { this._authorizedTime = value; }
        }

        /// <summary>
        /// Because this is a HashSet, adding the same priority twice keeps only one entry, and
        /// MebPriority's own equality decides what counts as the same.
        /// </summary>
        private HashSet<MebPriority> _priorities;
        public HashSet<MebPriority> Priorities
        {
            get { return this._priorities; }
            set { this._priorities = value; }
        }
    }

    [Serializable]
    public class InterfaceServiceProcessResult
    {
        /// <summary>
        /// Both result members have private setters and are fixed by the constructor, so a result
        /// is filled once when it is built, though the list contents can still be changed through
        /// the getters.
        /// </summary>
        private List<Exception> _exceptions;
        public List<Exception> Exceptions
        {
            get { return this._exceptions; }
            private set { this._exceptions = value; }
        }

        private WsAlarmList _wsAlarmList;
        public WsAlarmList WsAlarmList
        {
            get { return this._wsAlarmList; }
            private set { this._wsAlarmList = value; }
        }

        /// <summary>
        /// The passed references are stored as given, null included.
        /// </summary>
        public InterfaceServiceProcessResult(List<Exception> exceptions, WsAlarmList wsAlarmList)
        {
            this.Exceptions = exceptions;
            this.WsAlarmList = wsAlarmList;
        }
    }
}

#endregion
