/*
 * Loads a DataView of carriage parts for a given company and carriage id on a background worker
 * form, then exposes the result through MefAssociationData. Load starts the worker, whose DoWork
 * handler runs LoadDataView and puts the view in the worker result. The completion handler keeps
 * that result or shows the error, then calls Stop, which closes the form and raises Completed.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;

using ElnoRa;
using ValvoNia.Base.Enums;
using ValvoNia.Base;
using NormeLin.Plm.Ship.Commons;

namespace Jalvavel.Forms.Plm.Ship
{
	public class MefAssociationDataLoader
	{
		private DataView _data;
		private BackGroundWorkerForm _formLog;
		private RunWorkerCompletedEventArgs _runWorkerCompletedEventArgs;
		private RunWorkerCompletedEventHandler _onCompleted;

		/// <summary>
		/// Both ids start at -1 and are set once by the constructor; they are passed unchanged to
		/// the query.
		/// </summary>
		private int _carId = -1;
		private int _cpyId = -1;

		public event RunWorkerCompletedEventHandler Completed
		{
			add { _onCompleted += value; }
			remove { _onCompleted -= value; }
		}

		public DataView MefAssociationData
		{
			get { return _data; }
			private set { _data = value; }
		}

		public bool IsBusy => _formLog != null && _formLog.IsBusy;

		public MefAssociationDataLoader(int cpyId, int carId)
		{
			_carId = carId;
			_cpyId = cpyId;
		}

		public void Load()
		{
			_formLog = new BackGroundWorkerForm(false, false, false);
			_formLog.DoWork += _formlog_DoWork;
			_formLog.WorkerSupportsCancellation = false;
			_formLog.Text = Resources.CarriagePartsForMefAssociationLoading;
			// The worker is started before the completion handler is attached and before progress
			// reporting is enabled.
			_formLog.RunWorkerAsync();
			_formLog.RunWorkerCompleted += _workerProcess_RunWorkerCompled;
			_formLog.WorkerReportsProgress = true;
		}

		public void Stop()
		{
			try
			{
				if (_formLog != null && _formLog.IsBusy)
					_formLog.CancelAsync();
				// Any exception here is swallowed, and the finally block still raises Completed;
				// if Stop runs before the worker finishes, handlers receive null event args.
				_formLog.Form.DialogResult = System.Windows.Forms.DialogResult.OK;
			}
			catch { }
			finally { if (_onCompleted != null) _onCompleted(this, _runWorkerCompletedEventArgs); }
		}
		#region Private Method

		private DataView LoadDataView()
		{
			DataView dv = null;
			_formLog.ReportProgress(-1, Resources.CarriagePartsForMefAssociationLoading);

			dv = QueriesFactory.GetCarriagePartsForMefAssociation(_cpyId,_carId);

			// Progress is reported as 100 only for a carriage id above zero, so the default id of
			// -1 never reaches 100.
			if(_carId > 0)
				_formLog.ReportProgress(100);
			return dv;
		}

		#endregion

		#region EventHandler

		private void _formlog_DoWork(object sender, DoWorkEventArgs e)
		{
			e.Result = LoadDataView();
		}

		private void _workerProcess_RunWorkerCompled(object sender, RunWorkerCompletedEventArgs e)
		{
			_runWorkerCompletedEventArgs = e;
			if (e.Error != null)
				ElnoRa.MessageBox.Show(Traduction.TradWord(Resources.MessageBoxSystemError), _formLog.Text, SP_Message_Image.Error, e.Error.Message, null);
			else
				_data = e.Result as DataView;
			Stop();
		}

		#endregion
	}
    #region NoAvailableMefException
    /// <summary>
    /// Exception whose Message always returns the same fixed text, whatever the construction.
    /// </summary>
    internal class NoAvailableMefException : System.ApplicationException
    {
        public override string Message { get { return "there is No mef available for this project and the actived thru guard!"; } }
    }
    #endregion
}
