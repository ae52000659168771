/*
 * Writes one bar entity into the file at the path InitCam returns, holding one BonPri revision per
 * dictionary key, and reports progress as it goes. The constructor fixes the mode: Delete selects
 * RevisionCode.Delete while the other modes keep Update, and only Update mode puts the dictionary
 * value into each revision. A null or empty dictionary creates no file, and progress reports only
 * 0 and 100.
 */
using System.Collections.Generic;
using System.IO;
using System;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;

namespace NormeLin.Plm.CamBuild
{
	public class CamBuilderBarUpdate : CamBuilder
	{
		public enum BarUpdateMode
		{
			Update,
			Delete,
			// Other-version member: the mode 053's MefWsUpdater rebuilds the bars of a job's schedulings in (chosen).
			Scheduling
		}

		/// <summary>
		/// Keys become the revision identifiers; values are quantities and are read only in Update
		/// mode.
		/// </summary>
		private Dictionary<int, int> _dicBonPri;

		private BarUpdateMode _updateMode;

		private RevisionCode _revisionCode = RevisionCode.Update;

		public CamBuilderBarUpdate(Dictionary<int, int> dicBonPri, BarUpdateMode updateMode = BarUpdateMode.Update)
			:base(false)
		{
			bar = false;
			cnc = false;
			_dicBonPri = dicBonPri;
			_updateMode = updateMode;
			if (_updateMode == BarUpdateMode.Delete)
			{
				_revisionCode = RevisionCode.Delete;
			}
		}

		public void Build()
		{
			int count = _dicBonPri != null ? _dicBonPri.Keys.Count : 0;
			int done = 0;
			int progress = 0;
			int percent = 0;
			OnProgressChanged(0, "StructureCADRemote S-Price");
			if (_dicBonPri != null && _dicBonPri.Count > 0)
			{
				using (StreamWriter sw = File.CreateText(InitCam()))
				{
					CamBar camBar = new CamBar();
					camBar.type = CamEntitee.Bar;
					foreach (int current in _dicBonPri.Keys)
					{
						string oObject = "";
						if (_updateMode == BarUpdateMode.Update)
						{
							int quantity = _dicBonPri[current];
							oObject = quantity.ToString().Trim();
						}
						// The date and time come from the clock when each revision is made. The
						// "HH" format is a 24-hour clock.
						camBar.Revision.Add(new CamRevision("BonPri", _revisionCode, current.ToString().Trim(), DateTime.Now.ToString("dd/MM/yyyy"), DateTime.Now.ToString("HH:mm:ss"), oObject, ""));
						done++;
						percent = (int)Math.Round((double)done / (double)count * 100.0);
						// Events fire only when the rounded percentage changes, so with 3 keys
						// done goes 1, 2, 3 and reports 33, 67 and 100. count cannot be zero here
						// because the loop runs only for a non-empty dictionary.
						if (progress != percent)
						{
							progress = percent;
							OnProgressChanged(progress, "FileCADRemote S-Price");
						}
					}
					// All revisions are gathered in memory and written in a single call, so an
					// exception inside the loop leaves the created file empty.
					sw.Write(camBar.ToString());
				}
			}
			OnProgressChanged(100, "FileCADRemote S-Price OK");
		}
	}
}
