/*
 * Models the notch tools placed along a profile and decides whether two notched profiles can be
 * nested side by side. NotchTool holds an array of NotchToolItem entries and, when constructed,
 * caches the largest item edge gap as its own EdgeGap. GetItem finds items by plane and by Y and Z
 * within 0.1, and CanNest uses it to pair every item of one tool with exactly one item of the
 * other. Invert changes each item's plane and point in place, so Copy should be called first
 * wherever the original layout must be kept.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Base.Enums;

namespace NormeLin.Plm.LinearNesting
{

    /// <summary>
    /// Klasa alata sječe
    /// </summary>
    public class NotchTool : BreakBase
    {
        /// <summary>
        /// alati
        /// </summary>
        private NotchToolItem[] _items;
        /// <summary>
        /// ukupni zahtjev za razmak
        /// </summary>
        private double _edgeGap;

        /// <summary>
        /// Largest edge gap among the items, fixed when the constructor runs; it is 0 for an empty
        /// array or when every item gap is zero or negative, because the search starts from the
        /// field's default of 0.
        /// </summary>
        public override double EdgeGap
        {
            get
            {
                return _edgeGap;
            }
        }

        public NotchTool(NotchToolItem[] items) : base(BreakType.NotchTool)
        {
            if (items is null)
            {
                throw new ArgumentNullException(lm.iwe(1277100));
            }

            // The array is kept by reference, so later Invert calls also change the items the
            // caller passed in.
            _items = items;
            foreach (NotchToolItem ni in items)
            {
                if (ni.EdgeGap > _edgeGap)
                {
                    _edgeGap = ni.EdgeGap;
                }
            }
        }

        /// <summary>
        /// Returns all items on the given plane whose Y and Z each lie strictly within 0.1 of the
        /// requested values; the result is empty when none match and may hold several items. For
        /// example, a request at y 10.0 matches an item at Y 10.05 but not one at Y 10.2.
        /// </summary>
        public NotchToolItem[] GetItem(PartPlane plane, double y, double z)
        {
            List<NotchToolItem> bradavan = new List<NotchToolItem>();
            foreach (NotchToolItem n in _items)
            {
                if (System.Math.Abs(((Point2D)n.Point).Y - y) < 0.1 && System.Math.Abs(n.Point.Z - z) < 0.1 && n.Plane == plane)
                {
                    bradavan.Add(n);
                }
            }

            return bradavan.ToArray();
        }

        /// <summary>
        /// Inverts every item in place with the same removal state and profile kind; an item whose
        /// plane is not accepted for that combination throws, which can leave the earlier items
        /// already inverted.
        /// </summary>
        public void Invert(PartRetState retState, bool angleProfile)
        {
            foreach (NotchToolItem ni in _items)
            {
                ni.Invert(retState, angleProfile);
            }
        }

        /// <summary>
        /// Builds a new tool from copies of each item, so the copy can be inverted without touching
        /// this one; the new tool's edge gap is recomputed by the constructor.
        /// </summary>
        public override BreakBase Copy()
        {
            NotchToolItem[] arr = new NotchToolItem[_items.Length];
            for (int i = 0, loopTo = arr.Length - 1; i <= loopTo; i++)
                arr[i] = _items[i].Copy();
            return new NotchTool(arr);
        }

        /// <summary>
        /// Vraća true ako profili sa ovim izrezima mogu biti složeni jedan pored drugog
        /// </summary>
        public static bool CanNest(NotchTool notch1, NotchTool notch2)
        {
            if (notch1 is null)
            {
                throw new ArgumentNullException(lm.iwe(1276941));
            }

            if (notch2 is null)
            {
                throw new ArgumentNullException(lm.iwe(1277924));
            }

            // Unequal counts fail at once. With equal counts, the checks below require each notch1
            // item to find exactly one unused partner, so every notch2 item ends up paired, and
            // two empty tools nest.
            if (notch1._items.Length != notch2._items.Length)
            {
                return false;
            }

            // NotchToolItem does not override equality, so this set tracks partner instances and
            // stops two notch1 items from claiming the same notch2 item.
            HashSet<NotchToolItem> matched = new HashSet<NotchToolItem>();
            foreach (NotchToolItem n in notch1._items)
            {
                // Both partners must be centred on the edge and share a tool number; any other
                // combination returns false.
                if (!n.CenterOnEdge)
                {
                    return false;
                }

                var m = notch2.GetItem(n.Plane, ((Point2D)n.Point).Y, n.Point.Z);
                if (m.Length != 1)
                {
                    return false;
                }

                if (!matched.Add(m[0]))
                {
                    return false;
                }

                if (!m[0].CenterOnEdge)
                {
                    return false;
                }

                if (m[0].ToolNumber != n.ToolNumber)
                {
                    return false;
                }
            }

            return true;
        }
    }

    /// <summary>
    /// Predstvalja alat (kupu, klin ili leptir) za stroju za linijske izreze
    /// </summary>
    public class NotchToolItem
    {
        /// <summary>
        /// broj alata
        /// </summary>
        private int _toolNumber;
        /// <summary>
        /// najveći potrebni razmak od ruba profila
        /// </summary>
        private double _edgeGap;
        /// <summary>
        /// strana profila
        /// </summary>
        private PartPlane _plane;
        /// <summary>
        /// Geometrija 3D
        /// </summary>
        private Point3D _point;
        /// <summary>
        /// Whether the tool centre sits on the profile edge; CanNest only accepts items where this
        /// is true.
        /// </summary>
        private bool _centerOnEdge;

        public double EdgeGap
        {
            get
            {
                return _edgeGap;
            }
        }

        /// <summary>
        /// Vraća broj alata
        /// </summary>
        public int ToolNumber
        {
            get
            {
                return _toolNumber;
            }
        }

        /// <summary>
        /// Vraća stranu profila
        /// </summary>
        public PartPlane Plane
        {
            get
            {
                return _plane;
            }
        }

        /// <summary>
        /// Vraća 3D geometriju
        /// </summary>
        public Point3D Point
        {
            get
            {
                return _point;
            }
        }

        public bool CenterOnEdge
        {
            get
            {
                return _centerOnEdge;
            }
        }

        public NotchToolItem(int toolNumber, double edgeGap, PartPlane plane, Point3D point, bool centerOnEdge)
        {
            _toolNumber = toolNumber;
            _edgeGap = edgeGap;
            _plane = plane;
            _point = point;
            _centerOnEdge = centerOnEdge;
        }

        /// <summary>
        /// Invertuje 3D točke i plohe izreza kad se profil isijeca sa druge strane
        /// </summary>
        /// <param name="retState">Metoda ispitivanja odstranjivanja otpatka</param>
        /// <param name="angleProfile">Određuje da li profil pripada grupi Profil ili Kutnik</param>
        public void Invert(PartRetState retState, bool angleProfile)
        {
            // Ispitivanje odstranjivanja otpatka
            if (angleProfile)
            {
                // For angle profiles only the full removal state is accepted and any other state
                // throws. For other profiles, the Web and full states mirror a Web item's Y,
                // turning (5, 20, 3) into (5, -20, 3), and throw for any other plane; the flange
                // state leaves the item unchanged, and an unknown state throws.
                if (retState == PartRetState.AllRetState)
                {
                    // Ispitivanje kod profila i kutnika
                    var pl = _plane;
                    // Web and Flange swap places and the point's Y and Z are exchanged, so (5, 20,
                    // 3) on Web becomes (5, 3, 20) on Flange, and a second inversion restores the
                    // item; any other plane throws.
                    if (pl == PartPlane.Web)
                    {
                        // Invertovanje plohe
                        _plane = PartPlane.Flange;
                        // Invertovanje 3D točke
                        _point = new Point3D(((Point2D)_point).X, _point.Z, ((Point2D)_point).Y);
                    }
                    else if (pl == PartPlane.Flange)
                    {
                        // Invertovanje 3D točke
                        _point = new Point3D(((Point2D)_point).X, _point.Z, ((Point2D)_point).Y);
                        // Invertovanje plohe
                        _plane = PartPlane.Web;
                    }
                    else
                        throw new InvalidOperationException();
                }
                else
                    throw new InvalidOperationException();
            }
            else if (retState == PartRetState.WebRetState)
            {
                // Ispitivanje kod profila X- 
                if (_plane == PartPlane.Web)
                {
                    // Invertovanje 3D točke
                    _point = new Point3D(((Point2D)_point).X, -((Point2D)_point).Y, _point.Z);
                }
                else
                    throw new InvalidOperationException();
            }
            else if (retState == PartRetState.FlangeRetState)
            {
                // Ispitivanje kod profila X+ 
            }
            else if (retState == PartRetState.AllRetState)
            {
                // Ispitivanje kod profila X- i X+ 
                if (_plane == PartPlane.Web)
                {
                    // Invertovanje 3D točke
                    _point = new Point3D(((Point2D)_point).X, -((Point2D)_point).Y, _point.Z);
                }
                else
                    throw new InvalidOperationException();
            }
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Returns a separate item with the same tool number, gap, plane and centring flag and a
        /// point obtained through Clone, so Invert on either item does not change the other.
        /// </summary>
        public NotchToolItem Copy()
        {
            return new NotchToolItem(_toolNumber, _edgeGap, _plane, (Point3D)((Point2D)_point).Clone(), _centerOnEdge);
        }
    }
}
