/*
 * Carries the assembly id, part id and new name for RenamePartForAssemblyProcess, read-only after
 * construction. The constructor rejects ids of zero or less and a null, empty or whitespace name,
 * so the -1 and empty defaults never survive a successful construction.
 */
using System;
namespace Jalvavel.Processes.Plm;

public class RenamePartForAssemblyProcessArgs
{
	public int AssId
	{
		get
		{
			return _assId;
		}
	}

	public int PceId
	{
		get
		{
			return _pceId;
		}
	}

	public string NewPartName
	{
		get
		{
			return _newPartName;
		}
	}

	private int _assId = -1;

	private int _pceId = -1;

	private string _newPartName = string.Empty;

	public RenamePartForAssemblyProcessArgs(int assId, int pceId, string newPartName)
	{
		if (assId <= 0)
		{
			throw new ArgumentOutOfRangeException(abc.lch(38581));
		}

		if (pceId <= 0)
		{
			throw new ArgumentOutOfRangeException(abc.lch(38475));
		}

		if (string.IsNullOrWhiteSpace(newPartName))
		{
			throw new ArgumentNullException(abc.lch(38465));
		}

		_assId = assId;

		_pceId = pceId;
		_newPartName = newPartName;
	}
}
