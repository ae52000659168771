/*
 * Answers the IFtWorker queries from an in-memory DataSet. The constructor builds ten DataTables
 * with their columns and primary keys, adds them to the set, and seeds them with a small fixed
 * project: one sequence, one lot, two assemblies, six parts and three part instances. Each Get
 * method wraps one table in a DataView, narrows it with a RowFilter built from its integer
 * argument, copies the matching rows with ToTable and returns them as XML through
 * FabTrolHelper.ToXml. The production-tracking calls share one integer field:
 * SetParamQuantityComplete stores a count, SetParamResetAll zeroes it, and every ProdTrack method
 * returns it unchanged, while the other parameter setters store nothing.
 */
using ValvoNia.Base.Extensions;
using System;
using System.Data;
namespace Jalvavel.Interfaces.Feedback.Fabtrol.FabTrolAPI.Mapper.Fake
{
public partial class FtWorkerMapper: IFtWorker
{
/// <summary>
/// Holds every table the query methods read; it is built once in the constructor and only the Add
/// helpers write rows to it.
/// </summary>
DataSet ds;
/// <summary>
/// Set by CreateAssociation and cleared by ClearAssociation; none of the query or tracking methods
/// read it.
/// </summary>
IFtConfig config;
/// <summary>
/// Shared result of all ProdTrack methods; it starts at 0, is set by SetParamQuantityComplete and
/// is zeroed by SetParamResetAll.
/// </summary>
int qtyComplete;
	#region ctor
/// <summary>
/// Tables must all be in the set before the seeding block, because each Add helper finds its table
/// in ds by name and would fail if the table were not there yet.
/// </summary>
public FtWorkerMapper()
{
	ds = new DataSet();
	var dtEmployee = GetEmployeeDataTable();
	ds.Tables.Add(dtEmployee);
	var dtWorkArea = GetWorkAreaDataTable();
	ds.Tables.Add(dtWorkArea);
	var dtProject = GetProjectDataTable();
	ds.Tables.Add(dtProject);
	var dtSequence = GetSequenceDataTable();
	ds.Tables.Add(dtSequence);
	var dtAssembly = getAssemblyDataTable();
	ds.Tables.Add(dtAssembly);
	var dtAssemblyInstance = getAssemblyInstanceDataTable();
	ds.Tables.Add(dtAssemblyInstance);
	var dtLot = GetLotDataTable();
	ds.Tables.Add(dtLot);
	var dtAssembliesForSequence = GetAssembliesForSequenceDataTable();
	ds.Tables.Add(dtAssembliesForSequence);
	var dtPartInstance = getPartInstanceDataTable();
	ds.Tables.Add(dtPartInstance);
	var dtPart = getPartDataTable();
	ds.Tables.Add(dtPart);

	// Seed rows must keep primary keys unique per table, or Rows.Add throws a ConstraintException;
	// for example, parts 1 to 6 are distinct, and the two assemblies use ids 1 and 2.
	AddEmployee(1, "Employee 1");
	AddWorkArea(1, "WA1", "Work area", "Work area 1");
	AddProject(1, "Project 1");
	AddSequence(1, 1, "1");
	AddAssemblyInstance(1, 1, 1, "A2", 2);
	AddPartInstance(1, 1);
	AddPartInstance(2, 1);
	AddPartInstance(3, 1);
	AddAssembly(1, 1, 1, "A1");
	AddPart(1, 1);
	AddPart(2, 1);
	AddPart(3, 1);
	AddAssembly(1, 1, 2, "A2");
	AddPart(4, 2);
	AddPart(5, 2);
	AddPart(6, 2);
	AddLot(1, 1, "1");
	AddAssembliesForSequence(1, 1, "A1");
}
/// <summary>
/// Builds the employee table keyed on its integer id column, so an id can appear only once.
/// </summary>
private static DataTable GetEmployeeDataTable()
{
	var dtResult = new DataTable();
	DataColumn dcEmployeeId = null;
	DataColumn dcEmployeeName = null;
	dtResult.TableName = "Employees";
	dcEmployeeId = new DataColumn();
	dcEmployeeName = new DataColumn();
	dcEmployeeId.ColumnName = "EmployeeId";
	dcEmployeeId.DataType = typeof(int);
	dtResult.Columns.Add(dcEmployeeId);
	dcEmployeeName.ColumnName = "EmployeeName";
	dcEmployeeName.DataType = typeof(string);
	dtResult.Columns.Add(dcEmployeeName);
	dtResult.PrimaryKey = new DataColumn[] { dcEmployeeId };
	return dtResult;
}

/// <summary>
/// Work areas carry two id columns: a string ItemID and an integer workAreaId, and only the integer
/// one is the primary key.
/// </summary>
private static DataTable GetWorkAreaDataTable()
{
	var dtWorkArea = new DataTable();
	var dcWorkAreaId = new DataColumn();
	var dcWorkAreaName = new DataColumn();
	dtWorkArea.TableName = "WorkAreas";
	DataColumn dcWorkAreaIdNew;
	dcWorkAreaIdNew = new DataColumn();
	DataColumn dcWorkAreaNameNew;
	dcWorkAreaId.ColumnName = "ItemID";
	dcWorkAreaId.DataType = typeof(string);
	dtWorkArea.Columns.Add(dcWorkAreaId);
	dcWorkAreaIdNew.ColumnName = "workAreaId";
	dcWorkAreaIdNew.DataType = typeof(int);
	dtWorkArea.Columns.Add(dcWorkAreaIdNew);
	dcWorkAreaName.ColumnName = "Item";
	dcWorkAreaName.DataType = typeof(string);
	dtWorkArea.Columns.Add(dcWorkAreaName);
	dcWorkAreaNameNew = new DataColumn();
	dcWorkAreaNameNew.ColumnName = "workAreaDescription";
	dcWorkAreaNameNew.DataType = typeof(string);
	dtWorkArea.Columns.Add(dcWorkAreaNameNew);
	dtWorkArea.PrimaryKey = new DataColumn[] { dcWorkAreaIdNew };
	return dtWorkArea;
}
/// <summary>
/// Projects are keyed on the integer project id; GetAllProjects returns this table whole.
/// </summary>
private static DataTable GetProjectDataTable()
{
	var dtProject = new DataTable();
	var dcProjectIdNew = new DataColumn();
	var dcProjectNameNew = new DataColumn();

	dtProject.TableName = "Projects";
	dcProjectIdNew.ColumnName = "projectId";
	dcProjectIdNew.DataType = typeof(int);
	dtProject.Columns.Add(dcProjectIdNew);
	dcProjectNameNew.ColumnName = "projectName";
	dcProjectNameNew.DataType = typeof(string);
	dtProject.Columns.Add(dcProjectNameNew);
	dtProject.PrimaryKey = new DataColumn[] { dcProjectIdNew };
	return dtProject;
}
/// <summary>
/// The key is the sequence id alone, so sequence ids must be unique across all projects, not only
/// within one.
/// </summary>
private static DataTable GetSequenceDataTable()
{
	var dtSequence = new DataTable();
	var dcSequenceProjectId = new DataColumn();
	var dcSequenceId = new DataColumn();
	var dcSequenceName = new DataColumn();

	dtSequence.TableName = "Sequences";
	dcSequenceProjectId.ColumnName = FabrickPlugInTables.generic.FtProjectId;
	dcSequenceProjectId.DataType = typeof(int);
	dtSequence.Columns.Add(dcSequenceProjectId);
	dcSequenceId.ColumnName = FabrickPlugInTables.generic.FtSequenceId;
	dcSequenceId.DataType = typeof(int);
	dtSequence.Columns.Add(dcSequenceId);
	dcSequenceName.ColumnName = FabrickPlugInTables.generic.FtSequenceName;
	dcSequenceName.DataType = typeof(string);
	dtSequence.Columns.Add(dcSequenceName);
	dtSequence.PrimaryKey = new DataColumn[] { dcSequenceId };

	return dtSequence;
}

/// <summary>
/// As with sequences, the lot id alone is the key, and the project id column is what
/// GetLotsForProject filters on.
/// </summary>
private static DataTable GetLotDataTable()
{
	var dtLot = new DataTable();
	var dcLotProjectId = new DataColumn();
	var dcLotId = new DataColumn();
	var dcLotName = new DataColumn();

	dtLot.TableName = "Lots";
	dcLotProjectId.ColumnName = FabrickPlugInTables.generic.FtProjectId;
	dcLotProjectId.DataType = typeof(int);
	dtLot.Columns.Add(dcLotProjectId);
	dcLotId.ColumnName = FabrickPlugInTables.generic.FtLotId;
	dcLotId.DataType = typeof(int);
	dtLot.Columns.Add(dcLotId);
	dcLotName.ColumnName = FabrickPlugInTables.generic.FtLotName;
	dcLotName.DataType = typeof(string);
	dtLot.Columns.Add(dcLotName);
	dtLot.PrimaryKey = new DataColumn[] { dcLotId };

	return dtLot;
}

/// <summary>
/// Columns here are added to the table before they are named and typed; that works only because the
/// table has no rows yet, since a column's DataType cannot be changed once it holds data.
/// </summary>
private static DataTable GetAssembliesForSequenceDataTable()
{
	var dtAssembliesForSequence = new DataTable();
	var dcAssembliesForSequenceAssemblyId = new DataColumn();
	var dcAssembliesForSequenceAssemblyMark = new DataColumn();
	var dcAssembliesForSequenceSequenceID = new DataColumn();
	dtAssembliesForSequence.TableName = "AssembliesForSequence";
	dtAssembliesForSequence.Columns.Add(dcAssembliesForSequenceAssemblyId);
	dcAssembliesForSequenceAssemblyId.ColumnName = "AssemblyId";
	dcAssembliesForSequenceAssemblyId.DataType = typeof(int);
	dtAssembliesForSequence.Columns.Add(dcAssembliesForSequenceAssemblyMark);
	dcAssembliesForSequenceAssemblyMark.ColumnName = "AssemblyMark";
	dcAssembliesForSequenceAssemblyMark.DataType = typeof(string);
	dtAssembliesForSequence.Columns.Add(dcAssembliesForSequenceSequenceID);
	dcAssembliesForSequenceSequenceID.ColumnName = "SequenceID";
	dcAssembliesForSequenceSequenceID.DataType = typeof(int);
	// Keying on the assembly id allows each assembly to be listed in only one sequence row.
	dtAssembliesForSequence.PrimaryKey = new DataColumn[] { dcAssembliesForSequenceAssemblyId };
	return dtAssembliesForSequence;
}

/// <summary>
/// Links an assembly to a project with a required quantity; GetAllPartsForProject and
/// GetAssembliesForProject both reach projects through this table.
/// </summary>
private static DataTable getAssemblyInstanceDataTable()
{
	var dtAssemblyInstance = new DataTable();
	var dcAssemblyInstanceIdNew = new DataColumn();
	var dcAssemblyInstanceProjectId = new DataColumn();
	var dcAssemblyInstanceAssemblyIdNew = new DataColumn();
	var dcAssemblyInstanceQtyNew = new DataColumn();
	var dcAssemblyInstanceAssemblyMark = new DataColumn();

	dtAssemblyInstance.TableName = "AssemblyInstances";
	dtAssemblyInstance.Columns.Add(dcAssemblyInstanceIdNew);
	dcAssemblyInstanceIdNew.ColumnName = FabrickPlugInTables.generic.FtAssemblyInstanceId;
	dcAssemblyInstanceIdNew.DataType = typeof(int);
	dtAssemblyInstance.Columns.Add(dcAssemblyInstanceProjectId);
	dcAssemblyInstanceProjectId.ColumnName = FabrickPlugInTables.generic.FtProjectId;
	dcAssemblyInstanceProjectId.DataType = typeof(int);
	dtAssemblyInstance.Columns.Add(dcAssemblyInstanceAssemblyIdNew);
	dcAssemblyInstanceAssemblyIdNew.ColumnName = FabrickPlugInTables.generic.FtAssemblyId;
	dcAssemblyInstanceAssemblyIdNew.DataType = typeof(int);
	dtAssemblyInstance.Columns.Add(dcAssemblyInstanceQtyNew);
	dcAssemblyInstanceQtyNew.ColumnName = FabrickPlugInTables.generic.FtAssemblyInstanceQuantityRequired;
	dcAssemblyInstanceQtyNew.DataType = typeof(int);
	dtAssemblyInstance.Columns.Add(dcAssemblyInstanceAssemblyMark);
	dcAssemblyInstanceAssemblyMark.ColumnName = FabrickPlugInTables.generic.FtAssemblyMark;
	dcAssemblyInstanceAssemblyMark.DataType = typeof(string);
	dtAssemblyInstance.PrimaryKey = new DataColumn[] { dcAssemblyInstanceIdNew };
	return dtAssemblyInstance;
}
/// <summary>
/// Each assembly row names its main part id, which GetMainPartForAssembly uses to find a row in the
/// Parts table.
/// </summary>
private static DataTable getAssemblyDataTable()
{
	var dtAssembly = new DataTable();
	var dcAssemblyIdNew = new DataColumn();
	var dcAssemblyTypeNew = new DataColumn();
	var dcAssemblyMainPartIdNew = new DataColumn();
	var dcAssemblyMarkNew = new DataColumn();

	dtAssembly.TableName = "Assemblies";
	dtAssembly.Columns.Add(dcAssemblyTypeNew);
	dcAssemblyTypeNew.ColumnName = FabrickPlugInTables.generic.FtAssemblyType;
	dcAssemblyTypeNew.DataType = typeof(int);
	dtAssembly.Columns.Add(dcAssemblyMainPartIdNew);
	dcAssemblyMainPartIdNew.ColumnName = FabrickPlugInTables.generic.FtMainPartId;
	dcAssemblyMainPartIdNew.DataType = typeof(int);
	dtAssembly.Columns.Add(dcAssemblyIdNew);
	dcAssemblyIdNew.ColumnName = FabrickPlugInTables.generic.FtAssemblyId;
	dcAssemblyIdNew.DataType = typeof(int);
	dtAssembly.Columns.Add(dcAssemblyMarkNew);
	dcAssemblyMarkNew.ColumnName = FabrickPlugInTables.generic.FtAssemblyMark;
	dcAssemblyMarkNew.DataType = typeof(string);
	dtAssembly.PrimaryKey = new DataColumn[] { dcAssemblyIdNew };
	return dtAssembly;
}
/// <summary>
/// Parts carry only their own id and their owning assembly id, with no project column.
/// </summary>
private static DataTable getPartDataTable()
{
	var dtPart = new DataTable();
	var dcPartIdNew = new DataColumn();
	var dcPartAssemblyId = new DataColumn();
	dtPart.TableName = "Parts";
	dtPart.Columns.Add(dcPartIdNew);
	dcPartIdNew.ColumnName = FabrickPlugInTables.generic.FtPartId;
	dcPartIdNew.DataType = typeof(int);
	dtPart.Columns.Add(dcPartAssemblyId);
	dcPartAssemblyId.ColumnName = FabrickPlugInTables.generic.FtAssemblyId;
	dcPartAssemblyId.DataType = typeof(int);
	dtPart.PrimaryKey = new DataColumn[] { dcPartIdNew };
	return dtPart;
}
/// <summary>
/// Part instances point at a part through the part id column, which GetPartInstancesForPart filters
/// on.
/// </summary>
private static DataTable getPartInstanceDataTable()
{
	var dtPartInstance = new DataTable();
	var dcPartInstanceId = new DataColumn();
	var dcPartInstancePartId = new DataColumn();
	dtPartInstance.TableName = "PartInstances";
	dtPartInstance.Columns.Add(dcPartInstanceId);
	dcPartInstanceId.ColumnName = "partInstanceId";
	dcPartInstanceId.DataType = typeof(int);
	dtPartInstance.Columns.Add(dcPartInstancePartId);
	dcPartInstancePartId.ColumnName = FabrickPlugInTables.generic.FtPartId;
	dcPartInstancePartId.DataType = typeof(int);
	dtPartInstance.PrimaryKey = new DataColumn[] { dcPartInstanceId };
	return dtPartInstance;
}
	#endregion
#region AddData

/// <summary>
/// The name argument is stored in the employee name column.
/// </summary>
void AddEmployee(int employeeId, string customerName)
{
	var dr = ds.Tables[FabrickPlugInTables.FabTrol.Employees].NewRow();
		dr[FabrickPlugInTables.generic.FtEmployeeId] = employeeId;
		dr[FabrickPlugInTables.generic.FtEmployeeName] = customerName;
		ds.Tables[FabrickPlugInTables.FabTrol.Employees].Rows.Add(dr);
}

/// <summary>
/// Adds one row linking a part to its assembly; a repeated part id throws because of the primary
/// key.
/// </summary>
void AddPart(int partId, int assemblyId)
{
	var dr = ds.Tables[FabrickPlugInTables.FabTrol.Parts].NewRow();
	dr[FabrickPlugInTables.generic.FtPartId] = partId;
	dr[FabrickPlugInTables.generic.FtAssemblyId] = assemblyId;
	ds.Tables[FabrickPlugInTables.FabTrol.Parts].Rows.Add(dr);
}

/// <summary>
/// The instance id column is written by its literal name, the same literal used when the table was
/// built.
/// </summary>
void AddPartInstance(int partInstanceId, int partId)
{
	var dr = ds.Tables[FabrickPlugInTables.FabTrol.PartInstances].NewRow();
	dr["partInstanceId"] = partInstanceId;
	dr[FabrickPlugInTables.generic.FtPartId] = partId;
	ds.Tables[FabrickPlugInTables.FabTrol.PartInstances].Rows.Add(dr);
}

/// <summary>
/// Fills both id columns: the integer id goes to the key column and the string goes to ItemID.
/// </summary>
void AddWorkArea(int workAreaId, string itemId, string item, string workAreaName)
{
	var dr = ds.Tables[FabrickPlugInTables.FabTrol.WorkAreas].NewRow();
	dr[FabrickPlugInTables.generic.FtWorkAreaId] = workAreaId;
	dr["ItemID"] = itemId;
	dr["Item"] = item;
	dr[FabrickPlugInTables.generic.FtWorkAreaDescr] = workAreaName;
	ds.Tables[FabrickPlugInTables.FabTrol.WorkAreas].Rows.Add(dr);
}

void AddProject(int projectId, string projectName)
{
	var dr = ds.Tables[FabrickPlugInTables.FabTrol.ProjectList].NewRow();
	dr[FabrickPlugInTables.generic.FtProjectId] = projectId;
	dr[FabrickPlugInTables.generic.FtProjectName] = projectName;
	ds.Tables[FabrickPlugInTables.FabTrol.ProjectList].Rows.Add(dr);
}

/// <summary>
/// Argument order is type, main part, id, mark; in the seed, AddAssembly(1, 1, 2, "A2") creates
/// assembly 2 of type 1 whose main part id is 1.
/// </summary>
void AddAssembly(int assemblyType, int mainPartId, int assemblyId, string assemblyMark)
{
	var dr = ds.Tables[FabrickPlugInTables.FabTrol.Assemblies].NewRow();
	dr[FabrickPlugInTables.generic.FtAssemblyType] = assemblyType;
	dr[FabrickPlugInTables.generic.FtMainPartId] = mainPartId;
	dr[FabrickPlugInTables.generic.FtAssemblyId] = assemblyId;
	dr[FabrickPlugInTables.generic.FtAssemblyMark] = assemblyMark;
	ds.Tables[FabrickPlugInTables.FabTrol.Assemblies].Rows.Add(dr);
}

void AddSequence(int sequenceId, int projectId, string sequenceName)
{
	var dr = ds.Tables[FabrickPlugInTables.FabTrol.Sequences].NewRow();
	dr[FabrickPlugInTables.generic.FtSequenceId] = sequenceId;
	dr[FabrickPlugInTables.generic.FtSequenceName] = sequenceName;
	dr[FabrickPlugInTables.generic.FtProjectId] = projectId;
	ds.Tables[FabrickPlugInTables.FabTrol.Sequences].Rows.Add(dr);
}

/// <summary>
/// The seed row has instance 1, project 1, assembly 1, mark "A2" and quantity 2, so
/// GetAssembliesForProject(1) returns that one row.
/// </summary>
void AddAssemblyInstance(int assemblyInstanceId, int projectId, int assemblyId, string assemblyMark, int quantity)
{
	var dr = ds.Tables[FabrickPlugInTables.FabTrol.AssemblyInstances].NewRow();
	dr[FabrickPlugInTables.generic.FtAssemblyInstanceId] = assemblyInstanceId;
	dr[FabrickPlugInTables.generic.FtProjectId] = projectId;
	dr[FabrickPlugInTables.generic.FtAssemblyId] = assemblyId;
	dr[FabrickPlugInTables.generic.FtAssemblyMark] = assemblyMark;
	dr[FabrickPlugInTables.generic.FtAssemblyInstanceQuantityRequired] = quantity;
	ds.Tables[FabrickPlugInTables.FabTrol.AssemblyInstances].Rows.Add(dr);
}

void AddLot(int lotId, int projectId, string lotName)
{
	var dr = ds.Tables[FabrickPlugInTables.FabTrol.Lots].NewRow();
	dr[FabrickPlugInTables.generic.FtLotId] = lotId;
	dr[FabrickPlugInTables.generic.FtLotName] = lotName;
	dr[FabrickPlugInTables.generic.FtProjectId] = projectId;
	ds.Tables[FabrickPlugInTables.FabTrol.Lots].Rows.Add(dr);
}

/// <summary>
/// A second call with the same assembly id throws, because the assembly id is this table's key.
/// </summary>
void AddAssembliesForSequence(int assemblyId, int sequenceId, string assemblyMark)
{
	var dr = ds.Tables[FabrickPlugInTables.FabTrol.AssembliesForSequence].NewRow();
	dr[FabrickPlugInTables.generic.FtAssemblyId] = assemblyId;
	dr[FabrickPlugInTables.generic.FtSequenceId] = sequenceId;
	dr[FabrickPlugInTables.generic.FtAssemblyMark] = assemblyMark;
	ds.Tables[FabrickPlugInTables.FabTrol.AssembliesForSequence].Rows.Add(dr);
}

#endregion

/// <summary>
/// Dropping the configuration changes no query result, since no other method reads it.
/// </summary>
public void ClearAssociation()
{
config = null;
}

public void CreateAssociation(IFtConfig ftConfig)
{
	if (ftConfig == null) throw new ArgumentNullException(nameof(ftConfig));
	// The configuration is stored before the inner check runs, so a null FtConfig throws but still
	// leaves the object held in config.
	this.config = ftConfig;
	if(ftConfig.FtConfig==null) throw new ArgumentException("ftConfig.FtConfig is null");
}

/// <summary>
/// Returns an empty string for every code.
/// </summary>
public string LookupErrorDescription(int returnCode)
{
	return string.Empty;
}

/// <summary>
/// Serializes the whole table, so every seeded employee is returned.
/// </summary>
public string GetAllEmployees()
{
	return FabTrolHelper.ToXml(ds.Tables[FabrickPlugInTables.FabTrol.Employees]);
}

public string GetEmployeeForID(int employeeId)
{
	using (var dvEmployee = new DataView(ds.Tables[FabrickPlugInTables.FabTrol.Employees]))
	{
		// The id is written straight into the filter text, e.g. 1 gives "<id column>=1"; an id
		// with no row gives an empty table, which is still passed to ToXml.
		dvEmployee.RowFilter = $"{FabrickPlugInTables.generic.FtEmployeeId}={employeeId}";
		return FabTrolHelper.ToXml(dvEmployee.ToTable());
	}
}

public string GetAllWorkAreas()
{
	return FabTrolHelper.ToXml(ds.Tables[FabrickPlugInTables.FabTrol.WorkAreas]);
}

public string GetAllProjects()
{
	return FabTrolHelper.ToXml(ds.Tables[FabrickPlugInTables.FabTrol.ProjectList]);
}

public string GetAllPartsForProject(int projectId)
{
	using (var dvPart = new DataView(ds.Tables[FabrickPlugInTables.FabTrol.Parts]))
	{
		// Parts have no project column, so the project is reached through the assembly instances,
		// which carry both the project id and the assembly id.
		var assemblyIds = "-1";
		// The list starts with -1 so the IN clause is never empty; for project 1 the seed's single
		// assembly instance yields "-1,1" and parts 1, 2 and 3 are returned, while a project with
		// no instances yields "-1" and no parts.
		using (var dvAssemblyInstance = new DataView(ds.Tables[FabrickPlugInTables.FabTrol.AssemblyInstances]))
		{
			dvAssemblyInstance.RowFilter = $"{FabrickPlugInTables.generic.FtProjectId}={projectId}";
			foreach (DataRowView drv in dvAssemblyInstance)
				assemblyIds += "," + drv[FabrickPlugInTables.generic.FtAssemblyId];
		}
		// An assembly used by several instances of the project appears more than once in the list,
		// which does not change which parts match.
		dvPart.RowFilter = $"{FabrickPlugInTables.generic.FtAssemblyId} IN ({assemblyIds})";
		return FabTrolHelper.ToXml(dvPart.ToTable());
	}
}

/// <summary>
/// Returns the assembly instance rows of the project, not rows from the Assemblies table.
/// </summary>
public string GetAssembliesForProject(int projectId)
{
	using (var dvAssemblyInstance = new DataView(ds.Tables[FabrickPlugInTables.FabTrol.AssemblyInstances]))
	{
		dvAssemblyInstance.RowFilter = $"{FabrickPlugInTables.generic.FtProjectId}={projectId}";
		return FabTrolHelper.ToXml(dvAssemblyInstance.ToTable());
	}
}

/// <summary>
/// Filters the Assemblies table on its key, so the result has at most one row.
/// </summary>
public string GetAssemblyForID(int assemblyId)
{
	using (var dvAssembly = new DataView(ds.Tables[FabrickPlugInTables.FabTrol.Assemblies]))
	{
		dvAssembly.RowFilter = $"{FabrickPlugInTables.generic.FtAssemblyId}={assemblyId}";
		return FabTrolHelper.ToXml(dvAssembly.ToTable());
	}
}

/// <summary>
/// Matches on the instance key, giving zero or one row.
/// </summary>
public string GetAssemblyInstanceForID(int assemblyInstanceId)
{
	using (var dvAssemblyInstance = new DataView(ds.Tables[FabrickPlugInTables.FabTrol.AssemblyInstances]))
	{
		dvAssemblyInstance.RowFilter = $"{FabrickPlugInTables.generic.FtAssemblyInstanceId}={assemblyInstanceId}";
		return FabTrolHelper.ToXml(dvAssemblyInstance.ToTable());
	}
}

public string GetAssemblyInstancesForAssembly(int id)
{
	using (var dvAssemblyInstance = new DataView(ds.Tables[FabrickPlugInTables.FabTrol.AssemblyInstances]))
	{
		dvAssemblyInstance.RowFilter = $"{FabrickPlugInTables.Fabtrol.rItemId}={id}";
		return FabTrolHelper.ToXml(dvAssemblyInstance.ToTable());
	}
}

public string GetDrawingForID(int drawingId)
{
	using (var dvDrawing = new DataView(ds.Tables[FabrickPlugInTables.FabTrol.Drawings]))
	{
		dvDrawing.RowFilter = $"{FabrickPlugInTables.generic.FtDrawingId}={drawingId}";
		return FabTrolHelper.ToXml(dvDrawing.ToTable());
	}
}

/// <summary>
/// For part 1 the seed gives part instances 1, 2 and 3; for any other part the table is empty.
/// </summary>
public string GetPartInstancesForPart(int id)
{
	using (var dvPart = new DataView(ds.Tables[FabrickPlugInTables.FabTrol.PartInstances]))
	{
		dvPart.RowFilter = $"{FabrickPlugInTables.generic.FtPartId}={id}";
		return FabTrolHelper.ToXml(dvPart.ToTable());
	}
}

/// <summary>
/// For assembly 2 the seed returns parts 4, 5 and 6.
/// </summary>
public string GetPartsForAssembly(int assemblyId)
{
	using (var dvPart = new DataView(ds.Tables[FabrickPlugInTables.FabTrol.Parts]))
	{
		dvPart.RowFilter = $"{FabrickPlugInTables.generic.FtAssemblyId}={assemblyId}";
		return FabTrolHelper.ToXml(dvPart.ToTable());
	}
}
/// <summary>
/// Sequences are filtered on their project id column; project 1 gets sequence 1 named "1".
/// </summary>
public string GetSequencesForProject(int projectId)
{
	using (var dvSequence = new DataView(ds.Tables[FabrickPlugInTables.FabTrol.Sequences]))
	{
		dvSequence.RowFilter = $"{FabrickPlugInTables.generic.FtProjectId}={projectId}";
		return FabTrolHelper.ToXml(dvSequence.ToTable());
	}
}

/// <summary>
/// Two lookups are chained: the assembly row supplies the main part id, then Parts is filtered on
/// that id; for assembly 2 the seed gives main part 1, so part 1, which belongs to assembly 1, is
/// returned.
/// </summary>
public string GetMainPartForAssembly(int assemblyId)
{
	using (var dvMainPart = new DataView(ds.Tables[FabrickPlugInTables.FabTrol.Assemblies]))
	{
		dvMainPart.RowFilter = $"{FabrickPlugInTables.generic.FtAssemblyId}={assemblyId}";
		// If no assembly matches, -1 is kept and the Parts filter then matches no seeded part.
		var mainPartItemId = -1;
		if (dvMainPart != null && dvMainPart.Count > 0)
			mainPartItemId = dvMainPart[0][FabrickPlugInTables.generic.FtMainPartId].ToInt32(0);

		using (var dvPart = new DataView(ds.Tables[FabrickPlugInTables.FabTrol.Parts]))
		{
			// The second filter runs against Parts, matching the main part id on the part id
			// column.
			dvPart.RowFilter = $"{FabrickPlugInTables.generic.FtPartId}={mainPartItemId}";
			return FabTrolHelper.ToXml(dvPart.ToTable());
		}
	}
}

/// <summary>
/// Filters lots by their project id; project 1 gets lot 1.
/// </summary>
public string GetLotsForProject(int projectId)
{
	using (var dvLot = new DataView(ds.Tables[FabrickPlugInTables.FabTrol.Lots]))
	{
		dvLot.RowFilter = $"{FabrickPlugInTables.generic.FtProjectId}={projectId}";
		return FabTrolHelper.ToXml(dvLot.ToTable());
	}
}

/// <summary>
/// Returns null for every sequence id rather than XML, so callers get no string to parse.
/// </summary>
public string GetLotsForSequence(int nSequenceID)
{
	return null;
}

/// <summary>
/// Every ProdTrack method returns the last count set; e.g. SetParamQuantityComplete(5) followed by
/// this call gives 5, and after SetParamResetAll it gives 0.
/// </summary>
public int ProdTrackCompleteAssemblyInstance()
{
	return qtyComplete;
}

public int ProdTrackCompletePartInstance()
{
	return qtyComplete;
}

public int ProdTrackUnCompleteAssemblyInstance()
{
	return qtyComplete;
}

public int ProdTrackUnCompletePartInstance()
{
	return qtyComplete;
}

public int ProdTrackCompleteAssemblySequenceLot()
{
	return qtyComplete;
}
public int ProdTrackCompleteAssembly()
{
	return qtyComplete;
}

public int ProdTrackUnCompleteAssembly()
{
	return qtyComplete;
}

public int ProdTrackUnCompleteAssemblySequenceLot()
{
	return qtyComplete;
}

#region paramters

/// <summary>
/// Like most setters in this region, it ignores its argument, so it has no effect on any later
/// result.
/// </summary>
public void SetParamActionDate(DateTime now)
{
}

public void SetParamAssemblyInstanceID(int id)
{
	
}

public void SetParamAssemblyID(int value)
{
	
}

public void SetParamSequenceName(string sequenceName)
{
	
}

public void SetParamLotName(string lotName)
{
	
}

public void SetParamAssemblyMark(string assemblyMark)
{
	
}

public void SetParamProjectID(int value)
{
	
}

public void SetParamDeviceName(string v)
{
	
}

public void SetParamEmployeeID(int employeeId)
{
	
}

public void SetParamPartInstanceID(int id)
{
}

/// <summary>
/// The only setter whose value is later read; each ProdTrack call returns it.
/// </summary>
public void SetParamQuantityComplete(int v)
{
	qtyComplete = v;
}

/// <summary>
/// Resets just the shared quantity back to 0; the other parameters have no stored state to clear.
/// </summary>
public void SetParamResetAll()
{
	qtyComplete = 0;
}

public void SetParamValidate(bool v)
{
}

public void SetParamWorkAreaID(int workAreaId)
{
}

public void SetParamLotID(int value)
{
}

public void SetParamSequenceID(int value)
{
}
#endregion
}
}
