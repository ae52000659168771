/*
 * Creates Quantity package rows for a ComId, each numbered from the table's next package number.
 * OnRun prepares the table, either the supplied one or one loaded by AutoNumMode, then calls
 * CreateNewPackage once per unit; that method reads and bumps NbProcessed for progress. A supplied
 * table is only filled, never saved or returned; a table the run loaded itself is saved and
 * returned.
 */
using Core = ValvoNia;using Data = NormeLin;using ValvoNia.Base;using System;using System.Collections.Generic;using NormeLin; 
 using NormeLin.Plm.Ship.Package; 
namespace Jalvavel.Processes.Plm.Ship{ 
 public class CreateNewPackageProcess: ApplicationProcess<CreateNewPackageProcessArgs,CreateNewPackageProcessResult>{ 

#region "Déclarations"
	RunParam<CreateNewPackageProcessArgs,CreateNewPackageProcessResult> _param;

 System.Data.Common.DbCommand _cmd;

 SP_Database _db;
	NormeLin.Plm.Ship.Package.Package_Table _packageTable;

	#region "Overrides"
	public override string Name => "CreateNewPackageProcess";
	public override string Text => "Création des nouveaux colis";


	#endregion

	#endregion
	
	public CreateNewPackageProcess() { TradStatus = false; }

#region "Méthodes privées"
	bool Interrupt()
	{
		if(Cancel) {
			OnLog(Core.Base.Enums.LogEventType.WARNING, $"{Text} : Annulation du process.");
			if(_cmd != null) {
				OnLog(Core.Base.Enums.LogEventType.INFORMATION, $"Annulation de la commande en cours.");
				_cmd.Cancel();
			}
			OnCancelled();
			return true;
		}

		return false;
	}
	 
	void Init()
	{
		NbProcessed = 0;
	}

	void CreateNewPackage()
	{
		int _num = NbProcessed;

		// Asked again for each package, after the previous row was added; the mode comes from the
		// global parameter, not Args.AutoNumMode, and zero or less becomes 1.
		var _newNameNum = (int)_packageTable.GetPackageNextNum(_param.Args.ComId, Core.Base.Param.PackageAutoNumMode);
		if(_newNameNum <= 0) _newNameNum = 1;

		var _row = new Data.Plm.Ship.Package.Package_Row(_packageTable.GetTable());
		_row.PKG_NET_WGT = (decimal)0;
		_row.PKG_GRS_WGT = (decimal)0;
		_row.COM_ID = _param.Args.ComId;
		_row.PKG_NUM = _newNameNum.ToString();

		OnProgressChanged(-1, $"{Core.Base.Traduction.TradWord( "Création du colis" )} #{_newNameNum.ToString()}");
		NbProcessed = _num + 1;
		_packageTable.NewRow(_row);
	}
	#endregion

		protected override void OnRun(RunParam<CreateNewPackageProcessArgs,CreateNewPackageProcessResult> param)
		{
			if(param.Args == null) throw new ArgumentNullException("param.Args");

			bool _isNew = false; 
			List<Exception> _exceptions = null;

			_param = param;
			OnLog(Core.Base.Enums.LogEventType.INFORMATION, $"{Text} : Executing...");
			OnStarted(Core.Base.Traduction.TradWord( "Début du processus..." ));


			try {
				#region [Préparation Table]
				Init();
					
				_db = _param.Args.Spdatabase;
				_packageTable = _param.Args.PackageTable;

				// Without a supplied table, one is loaded by ComId or CpyId according to
				// AutoNumMode and wrapped in a new SP_Database, replacing any Spdatabase passed
				// in; _isNew then allows the save.
				if(_packageTable == null) {
					if(_param.Args.AutoNumMode == Core.Base.Enums.PackageAutoNumMode.WITHIN_COMPANY) {
						_packageTable = Package_Factory.GetByComId(_param.Args.ComId);
					} else if(_param.Args.AutoNumMode == Core.Base.Enums.PackageAutoNumMode.Company) {
						_packageTable = Package_Factory.GetByCpyId(_param.Args.CpyId);
					} else {
						// Only WITHIN_COMPANY and Company are accepted; any other mode
						// aborts through the catch below.
						throw new ArgumentOutOfRangeException("CreateNewPackageProcess.OnRun : _param.Args.AutoNumMode not IsCompany or IsCompanyProduction !");
					}
					_db = new SP_Database();
					_db.Add(_packageTable);
					_isNew = true;
				}

				// NbTotal equals Quantity; zero or less creates no packages.
				NbTotal = _param.Args.Quantity; 
				#endregion

				for(var _num = 0; _num < _param.Args.Quantity; _num++) {
					CreateNewPackage();
				}

				_param.Result = new CreateNewPackageProcessResult();

				// Saves only a table this run loaded itself and that has changes; otherwise
				// PackageTable stays null.
				if(_packageTable.IsUpdate() && _isNew) {
					_db.Save();
					_param.Result.PackageTable = _packageTable;
				}

				if(_exceptions != null && _exceptions.Count > 0) _param.Result.Exceptions = new List<Exception>(_exceptions);

				OnLog(Core.Base.Enums.LogEventType.INFORMATION, $"{Text} : Termine...");
				OnCompleted(Core.Base.Traduction.TradWord( "Termine" ));

			} 
			catch(Exception ex) {
				// Failures, including an unknown AutoNumMode, are logged and go to OnAborted;
				// Result may already be set without a PackageTable if the save failed.
				OnLog(ex, $"Erreur dans l'éxécution de {Text}");
				OnAborted(ex);
			} 
			
		} 

	} 
}
