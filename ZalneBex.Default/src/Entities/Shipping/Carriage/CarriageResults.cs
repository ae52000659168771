/*
 * Groups result shapes for carriage queries. The nested record carries one carriage's data
 * together with its related projects, drawings, phases and jobs as id and name tuples.
 */
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Enums;
using System;
using System.Collections.Generic;

namespace ZalneBex.Default.Entities.Shipping.Carriage {
	public class CarriageResults {
		public sealed record ForDashBoardCards(
			int Id,
			string Name,
			DateTime? StartDate,
			DateTime? EndDate,
		
			CarriageStatusEntity Status,
			List<(int Id, string Name)> Projects,
			List<(int Id, string Name, int State)> Drawings, 
			List<(int Id, string Name, int State)> Phases,
			List<(int Id, string Name, int State)> Jobs,
			string AdditionalData
			) {
			/// <summary>
			/// Sets Status to Pending and gives every list an empty collection, so callers can add
			/// items straight away; Name and AdditionalData stay null.
			/// </summary>
			public ForDashBoardCards() : this(
				Id: 0,
				Name: null,
				StartDate: null,
				EndDate: null,
			

				Status:CarriageStatusEntity.Pending ,
				Projects: [],
				Drawings: [],
				Phases: [],
				Jobs: [],
				AdditionalData:null
				) { }
		}
	}
}
