/*
 * Event argument types that carry report generation requests, each holding an identifier (a string
 * or a Guid) plus the ids or data a handler needs. Monitor data is modeled as an abstract
 * DataMonitor whose DataType tag lets a handler tell which subclass it received before casting.
 * GetDataPartLabelEventArgs works the other way round: the raiser supplies a PcnId and reads back
 * the Data and BarId a handler sets.
 */
using System;

namespace Jalvavel.Edition
{
    public class GenerateReportMefEventArgs : EventArgs
    {
        private int _mefId;
        private Guid _guid;

        public int MefId { get { return _mefId; } }
        public Guid Guid { get { return _guid; } }

        public GenerateReportMefEventArgs(int mefId, Guid guid)
        {
            _guid = guid;
            _mefId = mefId;
        }
    }

    public class GenerateReportAnalysisTraceabilityEventArgs : EventArgs
    {
        /// <summary>
        /// These -1 and Guid.Empty defaults are overwritten by the only constructor, so they never
        /// reach a reader.
        /// </summary>
        private int _cpyId = -1;
        private int _comId = -1;
        private Guid _guid = Guid.Empty;

        public int CpyId { get { return _cpyId; } }
        public int ComId { get { return _comId; } }
        public Guid Guid { get { return _guid; } }

        public GenerateReportAnalysisTraceabilityEventArgs(int cpyId, int comId, Guid guid)
        {
            _cpyId = cpyId;
            _comId = comId;
            _guid = guid;
        }
    }

    public class GenerateReportPartMonitorEventArgs : EventArgs
    {
        private DataMonitor _data;
        /// <summary>
        /// Unlike GenerateReportMefEventArgs, the identifier here is kept as a string rather than a
        /// Guid, with no parsing or format check.
        /// </summary>
        private string _guid;

        public DataMonitor Data { get { return _data; } }
        public string Guid { get { return _guid; } }

        public GenerateReportPartMonitorEventArgs(string guid, DataMonitor data)
        {
            _guid = guid;
            _data = data;
        }
    }

    public abstract class DataMonitor
    {
        /// <summary>
        /// Set only through the constructor; each shown subclass passes its own tag, SelectPart for
        /// SelectPartDataMonitor and ProjectFilter for ProjectFilterDataMonitor, so a handler can
        /// switch on DataType and cast.
        /// </summary>
        private readonly DataPartMonitorType _dataType;
        public DataPartMonitorType DataType { get { return _dataType; } }

        public DataMonitor(DataPartMonitorType dataType)
        {
            _dataType = dataType;
        }
    }

    public class SelectPartDataMonitor : DataMonitor
    {
        private readonly int _slcId;
        public int SlcId { get { return _slcId; } }

        public SelectPartDataMonitor(int slcId) : base(DataPartMonitorType.SelectPart)
        {
            _slcId = slcId;
        }
    }


    public class ProjectFilterDataMonitor : DataMonitor
    {
        /// <summary>
        /// Holds the same set instance the caller passed, so later changes the caller makes to that
        /// set show through ComIdList; a null argument is stored as is.
        /// </summary>
        private readonly System.Collections.Generic.HashSet<int> _comIdList;
        public System.Collections.Generic.HashSet<int> ComIdList { get { return _comIdList; } }

        public ProjectFilterDataMonitor(System.Collections.Generic.HashSet<int> comIdList) : base(DataPartMonitorType.ProjectFilter)
        {
            _comIdList = comIdList;
        }
    }


    public class GenerateReportFilterEventArgs : EventArgs
    {
        private ReportFilter _reportFilter;
        private string _guid;

        public ReportFilter ReportFilter { get { return _reportFilter; } }
        public string Guid { get { return _guid; } }

        public GenerateReportFilterEventArgs(string guid, ReportFilter reportFilter)
        {
            _guid = guid;
            _reportFilter = reportFilter;
        }
    }

    public class GenerateReportPartLabelEventArgs : EventArgs
    {
        private LabelEntityList _data;
        private int _barId;
        private int _pcnId;
        private string _guid;

        public LabelEntityList Data { get { return _data; } }
        public int BarId { get { return _barId; } }
        public int PcnId { get { return _pcnId; } }
        public string Guid { get { return _guid; } }

        public GenerateReportPartLabelEventArgs(string guid, int barId, int pcnId, LabelEntityList data)
        {
            _guid = guid;
            _data = data;
            _pcnId = pcnId;
            _barId = barId;
        }
    }

    public class GetDataPartLabelEventArgs : EventArgs
    {
        /// <summary>
        /// Data and BarId are settable so a handler can fill them in; they stay null and 0 until
        /// one does, while PcnId is fixed by the constructor.
        /// </summary>
        private LabelEntityList _data;
        private int _barId;
        private int _pcnId;

        public LabelEntityList Data { get { return _data; } set { _data = value; } }
        public int PcnId { get { return _pcnId; }  }
        public int BarId { get { return _barId; } set { _barId = value; } }

        public GetDataPartLabelEventArgs(int pcnId)
        {
            _pcnId = pcnId;
        }
    }

}
