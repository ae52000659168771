/*
 * Declares stock handling through a settable context: writing stock plates under an agi name,
 * optionally as updates only, and changing one plate. It also maps plates to long references and
 * finds, creates or deletes offcut entities by guid.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.Interface;

public interface ISolrozoCamStockManager : ISolrozoCamBase, ISolrozoCamBaseCommon, IDisposable
{
	ISolrozoCamContext SolrozoCamContext { get; set; }

	bool SetStockPlates(List<StockPlate> stockPlates, string agiName, bool updateOnly);

	bool ChangeStockPlates(StockPlate stockPlate, string agiName);

	List<long> GetSolrozoCamStockPlateRefList(List<StockPlate> stockPlates);

	Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity GetSolrozoCamOffcutEntity(string offcutGuid);

	Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity CreateSolrozoCamOffcutEntityDefault(string offcutGuid);

	/// <summary>
	/// Takes an optional material entity that defaults to null, whereas the Default variant takes
	/// the guid alone.
	/// </summary>
	Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity CreateSolrozoCamOffcutEntity(string offcutGuid, Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity material = null);

	bool DeleteOffcutList(List<string> deletedOffcuts);

	bool CheckCustomFields(bool fixError);
}
