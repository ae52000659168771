using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Solrozo.Base.Applications
{
    internal abstract partial class AgiApplication : ActcutBaseApplication, IAgiApplication, IActcutBaseApplication, IDisposable
    {
        /// <summary>
        /// Получает список параметров деталей для обработки в AGI
        /// </summary>
        /// <param name="materialData">Список параметров раскроя материала</param>
        /// <param name="aRin">Список сменных панелей в AGI</param>
        /// <param name="nestParts">Список деталей раскроя</param>
        /// <param name="mefId">Идентификатор подпапки для DPR</param>
        protected List<string> GetListPartParamsModified(MaterialData materialData, dynamic aRin, List<NestPart> nestParts = null, int? mefId = null)
        {
            // Список всех используемых в раскрое деталей
            var partNamesFormaterMaterialData = materialData.NedIds.ConvertAll(i => $"{i}");
            List<string> partNamesFormaterArInManagers = new List<string>();
            List<string> modifiedPartNames = new List<string>();
            // Names are collected first, so the Managers collection is not being enumerated while
            // paths are written below.
            foreach (dynamic arInManager in (IEnumerable)aRin.Managers)
            {
                partNamesFormaterArInManagers.Add(arInManager.Name);
            }

            // Обновляем путь к DPR у панелей, для которых он изменился
            if (nestParts != null)
            {
                foreach (var partKey in partNamesFormaterArInManagers)
                {
                    // The lookup uses materialData.NestParts, not the nestParts argument; the
                    // argument only switches this pass on.
                    var part = materialData.NestParts.Find(p => p.NestdetId.ToString() == partKey);
                    var manager = aRin.Managers[partKey];
                    if (part != null)
                    {
                        string pathManager;
                        // A null mefId is not 0, so it takes the else branch; Combine then gets an
                        // empty segment and yields "Dpr\name.dpr", the same as for 0.
                        if (mefId == 0)
                        {
                            pathManager = System.IO.Path.Combine("Dpr", System.IO.Path.GetFileName(part.DprFilePath));
                        }
                        else
                        {
                            // For example, mefId 7 and DprFilePath "C:\x\A.dpr" give
                            // "Dpr\7\A.dpr".
                            pathManager = System.IO.Path.Combine("Dpr", mefId.ToString(), System.IO.Path.GetFileName(part.DprFilePath));
                        }
                        // Only a differing path is written back and reported, so a repeated call
                        // with unchanged parts adds nothing to modifiedPartNames.
                        if (manager.Path != pathManager)
                        {
                            modifiedPartNames.Add(manager.Name);
                            manager.Path = pathManager;
                        }
                    }
                }
            }

            // Оставляем только те панели, для которых нет деталей в раскрое
            partNamesFormaterArInManagers = partNamesFormaterArInManagers.Except(partNamesFormaterMaterialData).ToList();
            // Добавляем в список панели, у которых изменился путь к DPR
            partNamesFormaterArInManagers = partNamesFormaterArInManagers.Union(modifiedPartNames).ToList();
            // Except and Union both drop duplicates, so each name appears at most once, with the
            // unmatched manager names first and then the changed ones.
            return partNamesFormaterArInManagers;
        }
        /// <summary>
        /// Получает список деталей по раскладкам для получения деталей которые уже есть в AGI
        /// </summary>
        /// <param name="materialData">Список параметров раскроя материала</param>
        /// <param name="plateNestings">Список раскладок в листах</param>
        protected List<string> GetListPartParamsModified(MaterialData materialData, List<PlateNesting> plateNestings)
        {
            List<string> partNamesFormaterArInManagers = null;
            List<string> partKeysNotInMaterial = new List<string>();

            if (plateNestings != null)
            {
                if (plateNestings.Count == 0)
                {
                    // A non-null but empty list returns null rather than an empty list, so callers
                    // must handle null; a null list is not caught here and fails at the foreach
                    // below.
                    return partNamesFormaterArInManagers;
                }
            }

            // Список всех используемых в раскрое деталей
            var partNamesFormaterMaterialData = materialData.NedIds.ConvertAll(i => $"{i}");

            // Заполняет все используемые детали
            List<string> partUsedKeys = new List<string>();
            foreach (var plateNesting in plateNestings)
            {
                // Получает детали используемые в раскроях
                if (plateNesting.NestResults != null)
                {
                    // PartKey gathers the used parts, while the membership check below uses Key;
                    // the two lists can differ when these properties differ.
                    partUsedKeys.AddRange(plateNesting.NestResults.Select(part => part.PartKey));

                    foreach (var nestResult in plateNesting.NestResults)
                    {
                        // если детали из раскладки нет в материале, добавляем ее в список
                        if (!materialData.NestParts.Exists(p => p.NestdetId.ToString() == nestResult.Key))
                        {
                            // A key missing from several nestings is added each time; the Union
                            // below removes the repeats.
                            partKeysNotInMaterial.Add(nestResult.Key);
                        }
                    }
                }
            }
            // Оставляем только те детали раскладок, которых нет в раскрое материала
            partNamesFormaterArInManagers = partUsedKeys.Except(partNamesFormaterMaterialData).ToList();
            // Добавляем в список детали, которых нет в материале
            partNamesFormaterArInManagers = partNamesFormaterArInManagers.Union(partKeysNotInMaterial).ToList();
            return partNamesFormaterArInManagers;
        }
    }
}
