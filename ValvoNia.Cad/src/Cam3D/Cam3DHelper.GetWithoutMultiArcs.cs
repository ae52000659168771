using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Cam3D
{
    /// <summary>
    /// Помощник, оказывающий помощь в обработке контуров станка
    /// </summary>
    public static partial class Cam3DHelper
    {
        /// <summary>
        /// Получает копию составного пути, где несколько подряд расположенных арок с одинаковыми центрами и радиусами соединяются в одну арку
        /// </summary>
        /// <param name="path3D">Составной путь, который нужно упростить (если в пути есть дуги)</param>
        /// <param name="plane">Если соединённые пути плоские (но могут быть выпуклыми и вогнутыми), вернёт это плоскость</param>
        /// <param name="partContourChamfers">Коллекция фасок, которые нужно пересчитать при уменьшении количества кривых</param>
        /// <param name="precision">Точность распознавания равенства координат и радиусов, в мм</param>
        public static Path3D GetWithoutMultiArcs(this Path3D path3D, PlanarSurface plane = null, List<PartChamfer> partContourChamfers = null, double precision = 0.000001)
        {
            Arc3D prevArc = null;
            int newIntIndex = 0;
            bool IsPreviousChanged = false;
            ICurve3D currICurve;
            // newCurves first refers to the input list itself. When the path is neither a circle
            // nor contains arcs, the returned path shares this list.
            List<ICurve3D> curves = path3D.Curves, newCurves = curves;
            if (Utility.IsCircle(curves, precision))
            {
                //Если контур - это цельная окружность
                newCurves = new List<ICurve3D>();
                if (curves.Count is 1 && curves[0].CurveType is CurveType.Circle)
                    //Если окружность уже цельная - клонируем
                    newCurves.Add(curves[0].Clone() as Circle3D);
                else
                {
                    //Если окружность не цельная
                    Arc3D maxArc = curves.OrderByDescending(a => ((Arc3D)a).Domain.Length).FirstOrDefault() as Arc3D;
                    var circle =
                    new Circle3D(maxArc.Plane.Clone() as PlanarSurface, //Цельная окружность маскирует исходную дугу, как её цельная версия
                    maxArc.Center.Clone() as Point3D,
                    maxArc.Radius);
                    newCurves.Add(circle);
                }
                if (partContourChamfers is not null) 
                    foreach (var chamfer in partContourChamfers)
                    {
                        //Считаем, что у цельной окружности только одна кривая (у цельной окружности не может быть фаски на стыке)
                        chamfer.CurvesId.Clear();
                        // A full circle has exactly one curve, so every chamfer is redirected to
                        // index 0.
                        chamfer.CurvesId.Add(0);
                    }
            }
            else
            {
                if (path3D.ContainArcs())
                {
                    //Если путь не цельная окружность, но содержит дуги
                    int shiftZero = 0;
                    // Only a closed path can be rotated. shiftZero becomes the index of the first
                    // non-arc curve; if every curve is an arc it stays 0.
                    if (!path3D.IsOpened) for (int i = 0; i < curves.Count; i++)
                        {
                            //Цикл, проверяющий дуги пути и ищущий первый сегмент (если нет - 0),
                            //с целью вычислить, если он вообще есть, сдвиг всех индексов
                            if (curves[i].CurveType is not CurveType.Arc)
                            {
                                //Если текущая кривая - сегмент
                                shiftZero = i;
                                break;
                            }
                            else shiftZero = 0;
                        }
                    // Chamfer ids are renumbered to match the rotated order. Example: 5 curves,
                    // shiftZero 2: id 0 becomes 3, id 1 becomes 4, id 3 becomes 1.
                    if (partContourChamfers is not null && shiftZero is not 0)
                        //Если конец списка кривых уже является дугой, смещаем в списке фасок все ID её кривых
                        foreach (var chamfer in partContourChamfers)
                            for (int i = 0; i < chamfer.CurvesId.Count; i++)
                                if (chamfer.CurvesId[i] < shiftZero) chamfer.CurvesId[i] = curves.Count - shiftZero + chamfer.CurvesId[i];
                                else chamfer.CurvesId[i] -= shiftZero;
                    newCurves = new List<ICurve3D>();
                    for (int j = 0; j < curves.Count; j++)
                    {
                        // Walks the closed contour starting at shiftZero and wraps past the end,
                        // so a run of arcs split across the list boundary is seen as one run.
                        // Example: 5 curves, shiftZero 2 gives source indices 2, 3, 4, 0, 1.
                        ICurve3D curve = curves[j + shiftZero >= curves.Count ? j + shiftZero - curves.Count : j + shiftZero];
                        currICurve = (ICurve3D)curve.Clone();
                        switch (curve.CurveType)
                        {
                            case CurveType.Arc:
                                //Если кривая - дуга
                                IsPreviousChanged = false;
                                if (prevArc is not null)
                                {
                                    //Если это не первая дуга
                                    Arc3D arc = currICurve as Arc3D;
                                    if (!prevArc.Center.Equals(arc.Center, precision) || Math.Abs(arc.Radius - prevArc.Radius) >= precision)
                                        goto NotUnitedVersion;//##Если центры или радиусы разные, не объединяем

                                    //Определение стыкающихся концов дуг
                                    Point3D handlePoint1 = null;
                                    Point3D handlePoint2 = null;
                                    // The four cases cover the joined ends of two arcs in either
                                    // direction. handlePoint1 and handlePoint2 become the two free
                                    // ends that span the merged arc.
                                    if (prevArc.StartPoint.Equals(arc.EndPoint, precision))
                                    {
                                        handlePoint1 = arc.StartPoint;
                                        handlePoint2 = prevArc.EndPoint;
                                    }
                                    else if (prevArc.EndPoint.Equals(arc.StartPoint, precision))
                                    {
                                        handlePoint1 = prevArc.StartPoint;
                                        handlePoint2 = arc.EndPoint;
                                    }
                                    else if (prevArc.StartPoint.Equals(arc.StartPoint, precision))
                                    {
                                        handlePoint1 = arc.EndPoint;
                                        handlePoint2 = prevArc.EndPoint;
                                    }
                                    else if (prevArc.EndPoint.Equals(arc.EndPoint, precision))
                                    {
                                        handlePoint1 = prevArc.StartPoint;
                                        handlePoint2 = arc.StartPoint;
                                    }

                                    // Both points stay null when the arcs share centre and radius
                                    // but do not touch. Such an arc is then kept as a separate
                                    // curve.
                                    if (handlePoint1 is not null && handlePoint2 is not null)
                                    {
                                        //Если плоскость не задана, берём плоскость плоского пути, а для незамкнутого или неплоского пути - плоскость предыдущей дуги
                                        PlanarSurface arcPlane = plane;
                                        if (arcPlane is null && (path3D.IsOpened || path3D.IsPlanar(out arcPlane) == false))
                                            arcPlane = prevArc.Plane;
                                        arc = new Arc3D(arcPlane.Clone() as PlanarSurface,
                                        prevArc.Center.Clone() as Point3D,
                                        handlePoint1.Clone() as Point3D,
                                        handlePoint2.Clone() as Point3D);
                                        // If the source arc's plane normal is opposite to the
                                        // chosen plane, the ends are swapped so the merged arc
                                        // keeps its sweep under the flipped normal.
                                        if (Vector3D.AreOpposite(arcPlane.Normal, (curve as Arc3D).Plane.Normal))
                                            //Чтобы не срабатывала ошибка, когда дуги имеют противоположные плоскости, создаём предыдущую дугу заново
                                            arc = new Arc3D(arcPlane.Clone() as PlanarSurface,
                                            prevArc.Center.Clone() as Point3D,
                                            handlePoint2.Clone() as Point3D,
                                            handlePoint1.Clone() as Point3D);
                                        // The merged arc replaces the last output curve instead of
                                        // being added. That last curve is the previously kept arc,
                                        // so no index moves forward.
                                        newCurves[newCurves.Count - 1] = arc;
                                        // The segment before the merged arc is rebuilt to end at
                                        // whichever arc end is closer to its old end point. This
                                        // keeps the contour joined after the arc ends change.
                                        if (newCurves.Count > 1)
                                            //Если предыдущая кривая - сегмент, стыкуем его с новой дугой, беря ближайший конец
                                            if (newCurves[newCurves.Count - 2].CurveType is CurveType.Segment)
                                                if (newCurves[newCurves.Count - 2].EndPoint.DistanceTo(arc.StartPoint) <
                                                    newCurves[newCurves.Count - 2].EndPoint.DistanceTo(arc.EndPoint))
                                                    newCurves[newCurves.Count - 2] = new Segment3D(newCurves[newCurves.Count - 2].StartPoint, arc.StartPoint.Clone() as Point3D);
                                                else newCurves[newCurves.Count - 2] = new Segment3D(newCurves[newCurves.Count - 2].StartPoint, arc.EndPoint.Clone() as Point3D);
                                        prevArc = arc;
                                        // The absorbed curve's output slot disappears. Chamfers
                                        // that pointed only at it are dropped, and later ids move
                                        // down by one.
                                        CalculateChamferes(partContourChamfers, newIntIndex);
                                        continue; //##Если дуги, которые нужно склеить
                                    }
                                }

                            //Если дуга не совпадает ни с предыдущей, ни с последующей - оставляем
                            NotUnitedVersion:
                                prevArc = curve as Arc3D;
                                break;
                            default:
                                if (!IsPreviousChanged && curve.CurveType is CurveType.Segment) //Если это сегмент,
                                    if (prevArc is not null && curve.Length <= precision && j + shiftZero < curves.Count) //Если это нулевой сегмент специально для соединения между частями дуги
                                    {
                                        IsPreviousChanged = true;
                                        // The dropped segment costs an output index, so the
                                        // chamfer ids are shifted the same way as for a merged
                                        // arc.
                                        CalculateChamferes(partContourChamfers, newIntIndex);
                                        continue; //##Если нулевой сегмент, сегмент между дуг
                                    }
                                // Any kept non-arc curve breaks the run, so the next arc cannot
                                // merge across it.
                                prevArc = null;
                                break;
                        }
                        // newIntIndex counts the curves actually emitted. It is the index that the
                        // chamfer ids are finally aligned to.
                        newCurves.Add(currICurve);
                        newIntIndex++;
                        IsPreviousChanged = false;
                    }
                }
            }
            // A single arc whose start equals its end, within precision, is a closed circle. It is
            // replaced by a Circle3D built from the first arc of the input path, not from the
            // merged arc.
            if (newCurves is not null && newCurves.Count is 1 && newCurves[0].CurveType is CurveType.Arc && newCurves[0].StartPoint.Equals(newCurves[0].EndPoint, precision))
                //Если после всех проверок остался список из одной дуги, без скачков (значит это одна цельная дуга)
                foreach (var curve in curves)
                    if (curve is Arc3D arc)
                    {
                        //Создаём новую цельную окружность, вместо дуги
                        var circle = new Circle3D(arc.Plane, arc.Center, arc.Radius);
                        newCurves = new List<ICurve3D> { circle };
                        goto Exit;//##Выводим новую цельную окружность
                    }
        Exit:
            //Создаём на выходе объединённый путь с сохранёнными в нём цельными кривыми
            return new Path3D(path3D.IsOpened)
            {
                Curves = newCurves
            };
        }

        /// <summary>
        /// Обновляет список реально существующих кривых, отсекая версии в которых кривых уже нет
        /// </summary>
        private static void CalculateChamferes(List<PartChamfer> partContourChamfers, int curveIndex)
        {
            if (partContourChamfers is not null)
            {
                // Removes the deleted index from each chamfer. A chamfer left with no curves is
                // then removed from the list altogether.
                foreach (var chamfer in partContourChamfers.Where(match => match.CurvesId.Contains(curveIndex)))
                    chamfer.CurvesId.Remove(curveIndex);
                partContourChamfers.RemoveAll(match => match.CurvesId.Count is 0);
                foreach (var chamfer in partContourChamfers)

                    for (int i = 0; i < chamfer.CurvesId.Count; i++)
                        if (chamfer.CurvesId[i] >= curveIndex + 1)
                            chamfer.CurvesId[i] = chamfer.CurvesId[i] - 1;
            }
        }
    }
}
