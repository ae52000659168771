/*
 * Thin facade over one CheckinRepository built with the optional token, forwarding each call's
 * arguments and returning the repository's result unchanged. The two "AndGetInfo" methods chain
 * two repository calls. They first record a check-in or check-out, then read the employee's latest
 * activity, so the returned info already includes the write just made.
 */
namespace Jalvavel.Rest.FeedbackMobile.Service
{
	using System;
	using ValvoNia.Base.Enums;
	using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
	using Jalvavel.Rest.FeedbackMobile.Repository;
	using NormeLin;
	using Jalvavel.Processes.Api.Model.Enums;

	public class CheckinService
	{
		/// <summary>
		/// Created once in the constructor and shared by every method, so all calls of an instance
		/// run with the token given there.
		/// </summary>
		private CheckinRepository checkinRepository;

		/// <summary>
		/// Constructeur prenant en parametre le token
		/// </summary>
		public CheckinService(string token = null)
		{
			checkinRepository = new CheckinRepository(token);
		}

		public void CheckInWorkstation(int empId, int wsId, DateTime? startDate = null)
		{
			checkinRepository.CheckInWorkstation(empId, wsId, startDate);
		}

		public void CheckOutWorkstation(int empId, int wsId, DateTime? endDate = null)
		{
			checkinRepository.CheckOutWorkstation(empId, wsId, endDate);
		}

		public void CheckInEmployee(int empId, DateTime? startDate = null)
		{
			// Passes false for the repository's third argument, exactly as
			// CheckInEmployeeAndGetInfo does.
			checkinRepository.CheckInEmployee(empId, startDate, false);
		}

		public FeedbackMobileEmployeeActivityInfo CheckInEmployeeAndGetInfo(int empId, DateTime? startDate = null)
		{
			checkinRepository.CheckInEmployee(empId, startDate, false);

			// Read only after the check-in has been recorded, so the returned activity reflects
			// it.
			return checkinRepository.GetLastEmployeeActivity(empId);
		}

		public void CheckOutEmployee(int empId, DateTime? endDate = null, bool employeeAttendanceAnalysis = false)
		{
			checkinRepository.CheckOutEmployee(empId, endDate, employeeAttendanceAnalysis);
		}

		public FeedbackMobileEmployeeActivityInfo CheckOutEmployeeAndGetInfo(int empId, DateTime? endDate = null)
		{
			// Attendance analysis is fixed to false here, whereas CheckOutEmployee lets the caller
			// choose it.
			checkinRepository.CheckOutEmployee(empId, endDate, false);

			return checkinRepository.GetLastEmployeeActivity(empId);
		}
		
		public FeedbackMobileEmployeeActivityInfo GetLastEmployeeActivity(int empId)
		{
			return checkinRepository.GetLastEmployeeActivity(empId);
		}

		public string GetLastEmployeeActivityStatus(int empId, bool employeeAttendanceAnalysis)
		{
			return checkinRepository.GetLastEmployeeActivityStringStatus(empId, employeeAttendanceAnalysis);
		}

		public int GetWsTodayOperationDuration(int empId, int wsId)
		{
			return checkinRepository.GetWsTodayOperationDuration(empId, wsId);
		}

		// Humeur Quotidienne de l'employee
		internal Tuple<MoodStatus, EmployeeMood> GetTodayEmployeeMood(int empId)
		{
			return checkinRepository.GetTodayEmployeeMood(empId);
		}

		internal bool SetTodayEmployeeMood(int empId, int mood)
		{
			return checkinRepository.SetTodayEmployeeMood(empId, mood);
		}
	}
}
