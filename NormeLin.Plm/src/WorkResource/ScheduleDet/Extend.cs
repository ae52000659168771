using DevComponents.Schedule.Model;
using System.Collections.Generic;

namespace NormeLin.Plm.WorkResource.ScheduleDet
{
    public static class Extend
    {



        /// <summary>
        /// Renvoit l'heure de début de la premiere journée de travail
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static WorkTime FirstStart(this IEnumerable<ScheduleDetItem> list)
        {
            // A default WorkTime reports IsEmpty, so it marks "nothing found yet" and is returned
            // unchanged for an empty list.
            WorkTime returnObj = new WorkTime();
            // No null check here, unlike LastEnd; a null list throws on enumeration.
            foreach (var item in list)
            {
                // The first item seeds the result; after that only an earlier start replaces it,
                // whatever the weekday.
                if (returnObj.IsEmpty)
                    returnObj = item.StartWorkTime;
                else
                {
                    if (item.StartWorkTime < returnObj)
                        returnObj = item.StartWorkTime;
                }
            }
            return returnObj;
        }

        /// <summary>
        /// Renvoit l'heure de fin de la dernière journée de travail
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static WorkTime LastEnd(this IEnumerable<ScheduleDetItem> list)
        {
            WorkTime returnObj = new WorkTime();

            // A null list yields the same empty WorkTime as an empty one.
            if (list == null)
                return returnObj;

            foreach (var item in list)
            {
                // The first item seeds the result; after that only a later end replaces it, so on
                // ties the earliest item in the list wins.
                if (returnObj.IsEmpty)
                    returnObj = item.EndWorkTime;
                else
                {
                    if (item.EndWorkTime > returnObj)
                        returnObj = item.EndWorkTime;
                }
            }
            return returnObj;
        }



    }
}
