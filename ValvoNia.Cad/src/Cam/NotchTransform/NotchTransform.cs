/*
 * For profiles of category IPN, HEA or HEB, ReplaceNotch replaces each notch macro named by one of
 * the four constants with a grid of tool placements. Each placement is a P_NOTCH hole carrying the
 * tool code plus a P_RECT hole of the tool's size that is marked not to be machined.
 * NotchTransform reads the tool length, width, radius, overlap and offset from an
 * INotchTransformOptions, which defaults to a NotchTransformOptions whose setters raise
 * PropertyChanged. The passed CCam is changed in place: handled macros leave Notch, holes are
 * appended to Hole, and then the contour is regenerated.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam.Blocs;
using System;
using System.ComponentModel;
using System.Drawing.Printing;

namespace ValvoNia.Cad.Cam.NotchTransform
{
    public class NotchTransform
    {
        /// <summary>
        /// NRI01 and NRF01 are placed from the far end of the profile, measured back from
        /// Shape.Length, while NLI02 and NLF02 are placed from the start. NRI01 and NLI02 go on
        /// Niveau.AME and are offset in Y; the other two go on Niveau.AILE_SUP and are offset in Z.
        /// </summary>
        public const string NRI01 = "NRI01";
        public const string NRF01 = "NRF01";
        public const string NLI02 = "NLI02";
        public const string NLF02 = "NLF02";

        public NotchTransform()
        {
            _Options = new NotchTransformOptions();
        }

      
        /// <summary>
        /// The constructor sets this and the setter rejects null, so ReplaceNotch can read it
        /// without a null check.
        /// </summary>
        private INotchTransformOptions _Options;
        public INotchTransformOptions Options
        {
            get { return _Options; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(pm.fwd(0, 7));
                }
                _Options = value;
            }
        }

        public void ReplaceNotch(CCam cam)
        {
           
            int miniNb = 0;
            int slot = 0;

         
            // For any other category nothing is changed and GenereContour is not called.
            if (cam.Shape.Category == Profile_Category.IPN ||
                cam.Shape.Category == Profile_Category.HEA ||
                cam.Shape.Category == Profile_Category.HEB)
            {
                int ib = 0;
                // A replaced macro is removed, so the next macro moves into the same index; ib
                // only advances past macros that are kept.
                while (ib < cam.Notch.Count)
                {

                    CamMacro macro = cam.Notch[ib];
                    if (!macro.nom.Equals(NRI01) && !macro.nom.Equals(NLI02) && !macro.nom.Equals(NLF02) && !macro.nom.Equals(NRF01))
                    {
                        ib++;
                        continue;
                    }

                    // miniNb is the number of tool positions along X, with a step of ToolLength -
                    // 2*ToolRadius - Overlap. With the defaults and c = 120: ceil((120 + 5 - 10) /
                    // (81 - 20 - 2)) = ceil(115 / 59) = 2.
                    miniNb = Convert.ToInt32(System.Math.Ceiling((macro.c + _Options.Offset - _Options.ToolRadius) / (_Options.ToolLength - 2 * _Options.ToolRadius - _Options.Overlap)));
                

                    // One position is enough when the reach from the offset start, ToolLength -
                    // Offset (76 by default), already covers depth c.
                    if (miniNb <= 0 || _Options.ToolLength - _Options.Offset >= macro.c)
                    {
                        miniNb = 1;
                    }

                    // slot is the number of passes across depth d, with a step of ToolWidth -
                    // Overlap. With the defaults and d = 100: ceil(100 / 68) = 2, while any d of
                    // 70 or less gives 1.
                    slot = Convert.ToInt32(System.Math.Ceiling(macro.d / (_Options.ToolWidth - _Options.Overlap)));

                    if (slot <= 0 || _Options.ToolWidth >= macro.d)
                    {
                        slot = 1;
                    }

                    // xpos is the first tool centre. With the defaults it is -5 + 61/2 = 25.5 from
                    // the start, or Shape.Length - 25.5 for right-end notches.
                    double xpos = -_Options.Offset + (_Options.ToolLength - 2 * _Options.ToolRadius) / 2;

                    if (macro.nom.Equals(NRI01) || macro.nom.Equals(NRF01))
                    {
                        xpos = cam.Shape.Length + _Options.Offset - (_Options.ToolLength - 2 * _Options.ToolRadius) / 2;
                    }

                    Niveau niv2 = (macro.nom.Equals(NRI01) || macro.nom.Equals(NLI02)) ? Niveau.AME : Niveau.AILE_SUP;
                    // The first pass starts at -(H - d) on the web and -(B - d) on the flange, and
                    // later passes move further negative.
                    double ypos = (niv2 == Niveau.AME) ? (-(cam.Shape.H - macro.d)) : (-(cam.Shape.B - macro.d));
                    
                    for (int s = 0; s < slot; s++)
                    {
                        for (int i = 0; i < miniNb; i++)
                        {
                           
                            CamHole hole = new CamHole();
                            hole.Type = CamHoleType.P_NOTCH;
                            hole.niv = niv2;
                            hole.Ref = PercageRef.Bas;
                            // With the defaults, left positions are 25.5, 84.5 and so on, and
                            // right positions mirror them by subtracting the step.
                            hole.X = xpos + i * (_Options.ToolLength - 2 * _Options.ToolRadius - _Options.Overlap);
                            hole.Dia = 0;
                            hole.V0 = _Options.ToolCode;

                            if (macro.nom.Equals(NRF01) || macro.nom.Equals(NRI01))
                            {
                                hole.X = xpos - i * (_Options.ToolLength - 2 * _Options.ToolRadius - _Options.Overlap);
                            }

                            if (macro.nom.Equals(NLF02) || macro.nom.Equals(NRF01))
                            {
                                // Each extra slot pass shifts by ToolWidth - Overlap, which is 68
                                // with the defaults.
                                hole.Z = ypos - s * (_Options.ToolWidth - _Options.Overlap);
                            }
                            else if (macro.nom.Equals(NLI02) || macro.nom.Equals(NRI01))
                            {
                                hole.Y = ypos - s * (_Options.ToolWidth - _Options.Overlap);
                            }

                          
                            if (macro.nom.Equals(NLF02) || macro.nom.Equals(NLI02))
                            {
                                // The last left position is pulled back so that X + ToolLength/2
                                // equals c. Example: X = 84.5, 84.5 + 40.5 = 125 > 120, so X
                                // becomes 79.5.
                                if (i == miniNb - 1 && System.Math.Abs(hole.X + _Options.ToolLength / 2) > macro.c)
                                {
                                    hole.X -= (hole.X + _Options.ToolLength / 2 - macro.c);
                                }
                            }
                            else if (i == miniNb - 1 && cam.Shape.Length - System.Math.Abs(hole.X - _Options.ToolLength / 2) > macro.c)
                            {
                                // This mirrors the left clamp at the far end. With Length 1000 and
                                // c = 120, X = 915.5 leaves 1000 - 875 = 125 > 120, so X moves to
                                // 920.5.
                                hole.X += (cam.Shape.Length - System.Math.Abs(hole.X - _Options.ToolLength / 2) - macro.c);
                            }

                            cam.Hole.Add(hole);
                            // This rectangle records the tool's footprint (length, width, corner
                            // radius) at the same X as the notch hole.
                            CamHole item = new CamHole
                            {
                                Type = CamHoleType.P_RECT,
                                Ref = PercageRef.Bas,
                                niv = (macro.nom.Equals(NLI02) || macro.nom.Equals(NRI01)) ? Niveau.AME : Niveau.AILE_SUP,
                                Dia = 0,
                                V0 = _Options.ToolLength,
                                V1 = _Options.ToolWidth,
                                V3 = _Options.ToolRadius,
                                X = hole.X
                            };
                          
                            if (macro.nom.Equals(NLF02) || macro.nom.Equals(NRF01))
                            {
                                item.Z = hole.Z;
                                // The rectangle is shifted by half the tool width from the hole's
                                // coordinate, which is 35 with the defaults.
                                item.Z -= (item.V1 / 2);
                            }
                            else if (macro.nom.Equals(NLI02) || macro.nom.Equals(NRI01))
                            {
                                item.Y = hole.Y;
                                item.Y -= (item.V1 / 2);
                            }
                            // Only the P_NOTCH hole is meant to be cut; the rectangle is kept for
                            // geometry and is not machined.
                            item.Status = HoleStatus.DoNotMachine;
                            cam.Hole.Add(item);
                        }
                    }

                    // Removing the macro stops it from being expanded again and lets the loop
                    // revisit the same index.
                    cam.Notch.RemoveAt(ib);
                    ib--;
                    ib++;
                }
                // This runs once, after all macros are processed, even when no macro matched.
                cam.GenereContour(true);
            }
        }
    }
    /// <summary>
    /// Default tool settings, with change notification for bound views.
    /// </summary>
    [Serializable]
    public class NotchTransformOptions : INotchTransformOptions, INotifyPropertyChanged
    {
        /// <summary>
        /// Default tool length; it also sets the X step of 81 - 2*10 - 2 = 59 used by ReplaceNotch.
        /// </summary>
        private double toolLength = 81d;

        private double toolWidth = 70d;

        private double toolRadius = 10d;

        private int toolCode = 342;

        private double overlap = 2d;

        private double offset = 5d;

        public event PropertyChangedEventHandler PropertyChanged;

        public NotchTransformOptions()
        {
        }
        public double ToolLength
        {
            get
            {
                return toolLength;
            }
            set
            {
                // The event fires only when the stored value actually changes, compared exactly;
                // assigning an equal value is silent.
                if (toolLength != value)
                {
                    toolLength = value;
                    OnPropertyChanged(pm.fwd(25, 10));
                }
            }
        }

        public double ToolRadius
        {
            get
            {
                return toolRadius;
            }
            set
            {
                if (toolRadius != value)
                {
                    toolRadius = value;
                    OnPropertyChanged(pm.fwd(35, 10));
                }
            }
        }
        public double Offset
        {
            get
            {
                return offset;
            }
            set
            {
                if (offset != value)
                {
                    offset = value;
                    OnPropertyChanged(pm.fwd(45, 6));
                }
            }
        }

        public double Overlap
        {
            get
            {
                return overlap;
            }
            set
            {
                if (overlap != value)
                {
                    overlap = value;
                    OnPropertyChanged(pm.fwd(51, 7));
                }
            }
        }

        public double ToolWidth
        {
            get
            {
                return toolWidth;
            }
            set
            {
                if (toolWidth != value)
                {
                    toolWidth = value;
                    OnPropertyChanged(pm.fwd(58, 9));
                }
            }
        }

        public int ToolCode
        {
            get
            {
                return toolCode;
            }
            set
            {
                if (toolCode != value)
                {
                    toolCode = value;
                    OnPropertyChanged(pm.fwd(67, 8));
                }
            }
        }

        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // Invoke cannot cause a null call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (!(handler == null))
            {
                handler.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

}
