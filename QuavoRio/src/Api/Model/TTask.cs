using System;
using System.Collections;

namespace QuavoRio.Api.Model
{
	/// <summary>
	/// pakkaa Tekla.Structures.Model.Operations.TTask
	/// TTask class contains methods of Scenario Management
	/// The Task Manager is created by using TSM.TTask class methods.
	/// The Task Manager is located in the same window as the work history. All the related functionality of
	/// the Task Manager are located in the same window.
	/// TSM.Operations.Operation.DoNextWork() calls method TTask.AddObjectsToTask(System.Collections.ArrayList ModelObjects), and
	/// TSM.Operations.Operation.Undo() calls method TTask.RemoveObjectsFromTask(System.Collections.ArrayList ModelObjects).
	/// Results :
	/// Task objects are stored in the model database.
	/// Objects are stored in a dependency structure(TTask)
	/// Can combine same type objects from different tasks to one new task.
	/// All objects can be followed.
	/// Information (TSM.ModelObjectEnumerator and some clip -information.) can be transferred back to the Task Manager.
	/// TTASK can be used from all the operations.
	/// </summary>
	[Serializable]
	public partial class TTask : TModelObject, ITask, IModelObject, IObject, ITekla
	{
		/// <summary>
		/// Actual dates and work amounts are stored exactly as assigned, with no check that the end
		/// falls after the start.
		/// </summary>
		private DateTime m_ActualEndDate;
		private DateTime m_ActualStartDate;
		private double m_ActualWorkAmount;
		/// <summary>
		/// The value is kept as given. Nothing here limits it to the range 0 to 100, so callers
		/// must validate it if they need a percentage.
		/// </summary>
		private int m_Completeness;
		private bool m_Critical;

		/// <summary>
		/// Task description text.
		/// </summary>
		private string m_Description;
		/// <summary>
		/// The flag is stored and returned unchanged; no other member here reads it.
		/// </summary>
		private bool m_Local;

		/// <summary>
		/// Task name.
		/// </summary>
		private string m_Name;

		/// <summary>
		/// Task planned end date.
		/// </summary>
		private DateTime m_PlannedEndDate;

		/// <summary>
		/// Task planned start date.
		/// </summary>
		private DateTime m_PlannedStartDate;
		/// <summary>
		/// This sits beside m_ActualWorkAmount, and no code here compares the two or works out how
		/// much remains.
		/// </summary>
		private double m_PlannedWorkAmount;

		/// <summary>
		/// Task scenario.
		/// </summary>
		private IHierarchicObject m_Scenario;

		/// <summary>
		/// URL for more information.
		/// </summary>
		private string m_Url;


		#region Properties
		/// <summary>
		/// Gets and sets the task actual end date.
		/// </summary>
		public virtual DateTime ActualEndDate
		{
			get { return this.m_ActualEndDate; }
			set { this.m_ActualEndDate = value; }
		}

		/// <summary>
		/// Gets and sets the task actual start date.
		/// </summary>
		public virtual DateTime ActualStartDate
		{
			get { return this.m_ActualStartDate; }
			set { this.m_ActualStartDate = value; }
		}

		/// <summary>
		/// Gets and sets the actual work amount
		/// </summary>
		public virtual double ActualWorkAmount
		{
			get { return this.m_ActualWorkAmount; }
			set { this.m_ActualWorkAmount = value; }
		}

		/// <summary>
		/// Gets and sets the task completeness in percentage
		/// </summary>
		public virtual int Completeness
		{
			get { return this.m_Completeness; }
			set { this.m_Completeness = value; }
		}

		/// <summary>
		/// Gets and sets if the task is critical.
		/// </summary>
		public virtual bool Critical
		{
			get { return this.m_Critical; }
			set { this.m_Critical = value; }
		}

		/// <summary>
		/// Gets and sets the task description text.
		/// </summary>
		public virtual string Description
		{
			get { return this.m_Description; }
			set { this.m_Description = value; }
		}

		/// <summary>
		/// Gets and sets if the task is local.
		/// </summary>
		public virtual bool Local
		{
			get { return this.m_Local; }
			set { this.m_Local = value; }
		}

		/// <summary>
		/// Gets and sets the name.
		/// </summary>
		public virtual string Name
		{
			get { return this.m_Name; }
			set { this.m_Name = value; }
		}

		/// <summary>
		/// Gets and sets the task planned end date.
		/// </summary>
		public virtual DateTime PlannedEndDate
		{
			get { return this.m_PlannedEndDate; }
			set { this.m_PlannedEndDate = value; }
		}

		/// <summary>
		/// Gets and sets the task planned start date.
		/// </summary>
		public virtual DateTime PlannedStartDate
		{
			get { return this.m_PlannedStartDate; }
			set { this.m_PlannedStartDate = value; }
		}

		/// <summary>
		/// Gets and sets the planned work amount.
		/// </summary>
		public virtual double PlannedWorkAmount
		{
			get { return this.m_PlannedWorkAmount; }
			set { this.m_PlannedWorkAmount = value; }
		}

		/// <summary>
		/// Gets and sets the task scenario.
		/// </summary>
		public virtual IHierarchicObject Scenario
		{
			get { return this.m_Scenario; }
			set { this.m_Scenario = value; }
		}

		/// <summary>
		/// Gets and sets the task URL.
		/// </summary>
		public virtual string Url
		{
			get { return this.m_Url; }
			set { this.m_Url = value; }
		}



		#endregion
		#region Constructors

		/// <summary>
		/// Every field keeps its default: DateTime fields are DateTime.MinValue, numeric fields are
		/// zero, and strings and Scenario are null.
		/// </summary>
		public TTask()
		{
		}

		/// <summary>
		/// The identifier is not stored and nothing is passed to the base class, so this builds the
		/// same empty task as the parameterless constructor.
		/// </summary>
		public TTask(IIdentifier ID)
		{
		}

		/// <summary>
		/// The wrapped object goes to TModelObject. The task's own fields are not filled from it
		/// and keep their defaults.
		/// </summary>
		public TTask(object obj) : base(obj) { }


		#endregion
	}
}
