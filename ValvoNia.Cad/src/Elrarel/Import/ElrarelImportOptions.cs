/*
 * Holds the import switches for marking, pointing, drawing, punching and report, plus the
 * measurement unit, and implements INotifyPropertyChanged itself. Only Report raises
 * notifications: a change to it raises them under ReportValue and IsReport, which both read the
 * same _report field. ReportValue's own setter writes that field without notifying.
 */
using ValvoNia.Base;
using System.ComponentModel;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using ValvoNia.Base.Enums;

namespace ValvoNia.Cad.Elrarel.Import
{
	public class ElrarelImportOptions : INotifyPropertyChanged
	{
		#region Private Fields

		/// <summary>
		/// Read from ValvoNia.Base.Param.Unite when each instance is created; after that the field
		/// changes only through Unit.
		/// </summary>
		private Unite unit = ValvoNia.Base.Param.Unite;

		private bool _marking;

		private bool _pointing;

		private bool _drawing;

		private bool _punching;

		private bool _report;

		#endregion Private Fields



		#region Public Constructors

		/// <summary>
		/// Sets every switch to false, which matches the fields' defaults.
		/// </summary>
		public ElrarelImportOptions()
		{
			Marking = false;
			Pointing = false;
			Drawing = false;
			Punching = false;
			Report = false;
		}

		#endregion

		#region Public Properties
		public bool Marking
		{
			get => _marking;
			set => _marking = value;
		}
		public bool Pointing
		{
			get => _pointing;
			set => _pointing = value;
		}
		public bool Drawing
		{
			get => _drawing;
			set => _drawing = value;
		}
		public bool Punching
		{
			get => _punching;
			set => _punching = value;
		}
		public bool Report
		{
			get { return _report; }
			set
			{
				if (_report != value)
				{
					_report = value;
					OnPropertyChanged(nameof(ReportValue));
					OnPropertyChanged(nameof(IsReport));
				}
			}
        }
        [XmlIgnore]
        public bool ReportValue
        {
            get { return _report; }
            set
            {
                if (_report != value)
                {
                    _report = value;
                }
            }
        }
        public bool IsReport => this._report;
        public Unite Unit { get => unit; set => unit = value; }

        #endregion Public Properties

        #region Public Events

        public event PropertyChangedEventHandler PropertyChanged;

		#endregion Public Events

		#region Protected Methods

		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			// Raises nothing when no handler is attached. When no name is passed, CallerMemberName
			// supplies the calling member's name.
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		#endregion Protected Methods
	}
}
