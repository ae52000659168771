/*
 * For each listed file that exists, loads it and, when the loaded context holds parts, prepares
 * the parts data and writes the dictionary's group into every part whose key has an entry, then
 * saves the file. Missing files and files without parts are skipped unsaved. Any exception is
 * logged and rethrown, which stops processing the remaining files.
 */
using Jalvavel.Solrozo.Base.Applications;
using System;
using System.Collections.Generic;
using AgiModels;
using System.IO;
using ValvoNia.Base;

namespace Jalvavel.Solrozo.V310
{
	internal partial class AgiExporter : AgiApplication
	{

		/// <summary>
		/// パレタイジング品単位のグループを更新する
		/// </summary>
		/// <param name="fileList">ネスティング部品書式</param>
		/// <param name="dicPartGuidGroup">品単位のグループを格納したもの</param>
		public override void UpdateNestingPartsGroups(List<string> fileList, Dictionary<string, string> dicPartGuidGroup)
		{
			try
			{
				foreach (string file in fileList)
				{
					if (File.Exists(file) == false)
					{
						continue;
					}

					LoadAgiRin(file);

					if (context != null && context.Partses.Count > 0)
					{
						PrepareParts(context.PartsData);

						List<AgiPart> parts = new List<AgiPart>();
						foreach (AgiPart part in context.Partses)
						{
							parts.Add(part);
						}

						foreach (var item in parts)
						{
							string group;
							// Parts whose key has no dictionary entry are left unchanged.
							if (dicPartGuidGroup.TryGetValue(item.Key, out group))
							{
								base.UpdatePalletizingPartFields(item, group);
							}
						}

						SaveAgiRin(true, null);
					}
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex);
				throw ex;
			}

		}
	}
}
