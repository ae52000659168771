/*
 * Wraps a leadcut tooling item so its settings can be edited as properties. Each setter writes
 * through to the underlying leadcut only when the value changes, then validates where a check
 * exists and raises a change notification. Chamfers are shown as one view per curve of the path,
 * and are stored back as chamfers that may span adjacent curves; storing them replaces every
 * chamfer of this leadcut on the part. Group and sequence are validated against the other leadcuts
 * of the same part, and ReversePath flips curve order, compensation side and chamfer indices
 * together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Robot;
using ValvoNia.Single;

namespace ValvoNia.Cad.Cam3D.Toolings
{
    public class PartLeadcutView: PartToolingView
    {
        /// <summary>
        /// Yields null when the item is not a leadcut; the properties below dereference it without
        /// a check, so this view assumes its item is a leadcut.
        /// </summary>
        public PartLeadcut Leadcut
        {
            get
            {
                if (Item != null && Item.ToolingType == ToolingType.Leadcut)
                {
                    return Item as PartLeadcut;
                }
                else
                {
                    return null;
                }
            }
        }

        [DisplayName("Groupe")]
        public int Group
        {
            get
            {
                return Leadcut.Group;
            }

            set
            {
                // Skipping equal values avoids needless validation and notifications;
                // CheckProperty("Group") also re-runs the sequence check because both rules depend
                // on the pair.
                if (Leadcut.Group != value)
                {
                    Leadcut.Group = value;
                    CheckProperty("Group");
                    OnPropertyChanged("Group");
                }
            }
        }

        [DisplayName("Sequence")]
        public int Sequence
        {
            get
            {
                return Leadcut.Sequence;
            }

            set
            {
                if (Leadcut.Sequence != value)
                {
                    Leadcut.Sequence = value;
                    CheckProperty("Sequence");
                    OnPropertyChanged("Sequence");
                }
            }
        }

        [DisplayName("Compensation")]
        public PartLeadcutCompensationType Compensation
        {
            get
            {
                return Leadcut.Compensation;
            }

            set
            {
                if (Leadcut.Compensation != value)
                {
                    Leadcut.Compensation = value;
                    CheckProperty("Compensation");
                    OnPropertyChanged("Compensation");
                }
            }
        }

        [DisplayName("Procede")]
        public PartLeadcutProcess Process
        {
            get
            {
                return Leadcut.Process;
            }

            set
            {
                if (Leadcut.Process != value)
                {
                    Leadcut.Process = value;
                    CheckProperty("Process");
                    OnPropertyChanged("Process");
                }
            }
        }

        [DisplayName("Chanfreins")]
        public List<PartChamferView> Chamfers
        {
            get
            {
                // Views are rebuilt from the stored chamfers on every read, so edits to the
                // returned list take effect only when the list is assigned back through this
                // setter or SetChamfers.
                return GetFromBase(Leadcut.GetChamfers());
            }

            set
            {
                // Writing happens only when the new list differs in count or membership from the
                // list rebuilt from the leadcut.
                if (IsChamferListDifferent(value))
                {
                    SetBaseList(GetBaseList(value));
                    OnPropertyChanged("Chamfers");
                }
            }
        }

        [DisplayName("Amorcage entree")]
        public LeadInType LeadInType
        {
            get
            {
                return Leadcut.LeadInType;
            }

            set
            {
                // No CheckProperty call here; CheckProperty has no case for lead-in or lead-out
                // and would return true anyway.
                if (Leadcut.LeadInType != value)
                {
                    Leadcut.LeadInType = value;
                    OnPropertyChanged("LeadInType");
                }
            }
        }

        [DisplayName("Amorcage sortie")]
        public LeadOutType LeadOutType
        {
            get
            {
                return Leadcut.LeadOutType;
            }

            set
            {
                if (Leadcut.LeadOutType != value)
                {
                    Leadcut.LeadOutType = value;
                    OnPropertyChanged("LeadOutType");
                }
            }
        }

        [DisplayName("Dimension amorcage entree")]
        public double LeadInDimension
        {
            get
            {
                return Leadcut.LeadInDimension;
            }

            set
            {
                if (Leadcut.LeadInDimension != value)
                {
                    Leadcut.LeadInDimension = value;
                    OnPropertyChanged("LeadInDimension");
                }
            }
        }

        [DisplayName("Dimension amorcage sortie")]
        public double LeadOutDimension
        {
            get
            {
                return Leadcut.LeadOutDimension;
            }

            set
            {
                if (Leadcut.LeadOutDimension != value)
                {
                    Leadcut.LeadOutDimension = value;
                    OnPropertyChanged("LeadOutDimension");
                }
            }
        }

        public PartLeadcutView(PartLeadcut item) : base(item)
        {

        }

        public PartLeadcutView(PartLeadcutView clone) : base(clone)
        {

        }

        public override object Clone()
        {
            return new PartLeadcutView(this);
        }

        /// <summary>
        /// Produces exactly one view per curve of the path: curve i gets a clone of the first
        /// stored chamfer listing i, or a new chamfer, and its CurvesId is narrowed to just i.
        /// Example: on a 4-curve path, a stored chamfer over curves {1,2} yields views 1 and 2 as
        /// separate clones with CurvesId [1] and [2], while views 0 and 3 hold new chamfers.
        /// </summary>
        private List<PartChamferView> GetFromBase(List<PartChamfer> baseList)
        {
            List<PartChamferView> chamferList = new List<PartChamferView>();

            for (int i = 0; i < Path3D.Curves.Count; i++)
            {
                PartChamferView chamferView = new PartChamferView(new PartChamfer());
                // A null stored list gives every curve a new chamfer.
                PartChamfer baseChamfer = baseList == null ? null : baseList.Where(c => c.CurvesId.Contains(i)).FirstOrDefault();

                if (baseChamfer != null)
                {
                    // Cloning keeps edits on the view from touching the chamfer still held by the
                    // part.
                    chamferView = new PartChamferView(baseChamfer.Clone() as PartChamfer);
                }
                chamferView.Chamfer.CurvesId = new List<int>();
                chamferView.Chamfer.CurvesId.Add(i);
                chamferView.Chamfer.LeadcutId = Id;
                chamferList.Add(chamferView);
            }

            return chamferList;
        }

        /// <summary>
        /// Converts per-curve views back into stored chamfers: the views' chamfers are cloned,
        /// those of Unknown type or with no curves are dropped, then a chamfer on curve i is merged
        /// with the one on the next curve when the two compare equal.
        /// </summary>
        private List<PartChamfer> GetBaseList(List<PartChamferView> chamferList)
        {
            List<PartChamfer> baseChamferList = new List<PartChamfer>();

            foreach (PartChamferView chamferView in chamferList)
            {
                // This also writes the leadcut id onto the caller's view objects, not only onto
                // the clones.
                chamferView.Chamfer.LeadcutId = Id;
                baseChamferList.Add(chamferView.Chamfer.Clone() as PartChamfer);
            }

            baseChamferList.RemoveAll(c => { return c.Type == PartChamferType.Unknown; });
            baseChamferList.RemoveAll(c => { return c.CurvesId.Count == 0; });

            for (int i = 0; i < Path3D.Curves.Count; i++)
            {
                // FindIndex is re-run on each pass, so the indices stay valid after an earlier
                // merge removed an entry.
                int startChamferIndex = baseChamferList.FindIndex(c => { return c.CurvesId.Contains(i); });

                if (startChamferIndex >= 0)
                {
                    // The modulo wraps the last curve to curve 0; the condition below allows that
                    // wrap only when the path is closed.
                    int endChamferIndex = baseChamferList.FindIndex(c => { return c.CurvesId.Contains((i + 1)%Path3D.Curves.Count); });

                    if (endChamferIndex >= 0 && startChamferIndex != endChamferIndex && (i < Path3D.Curves.Count - 1 || !Path3D.IsOpened))
                    {
                        // On a match, the end chamfer's curve ids are appended to the start
                        // chamfer and the end entry is removed. Example: entries A{0} and B{1}
                        // comparing equal become A{0,1}.
                        if (baseChamferList[startChamferIndex] == baseChamferList[endChamferIndex])
                        {
                            baseChamferList[startChamferIndex].CurvesId.AddRange(baseChamferList[endChamferIndex].CurvesId);
                            baseChamferList.RemoveAt(endChamferIndex);
                        }
                    }
                }
            }

            return baseChamferList;
        }

        /// <summary>
        /// Removal runs before addition so the old and new chamfers of this leadcut never coexist
        /// on the part; each added chamfer is tied to this view's Id.
        /// </summary>
        private void SetBaseList(List<PartChamfer> baseListToSet)
        {
            List<PartChamfer> baseList = Leadcut.GetChamfers();

            if (baseList != null)
            {
                foreach (PartChamfer chamferToRemove in baseList)
                {
                    Leadcut.Part.RemoveTooling(chamferToRemove);
                }
            }

            foreach (PartChamfer chamferToAdd in baseListToSet)
            {
                chamferToAdd.LeadcutId = Id;
                Leadcut.Part.AddTooling(chamferToAdd);
            }
        }

        /// <summary>
        /// Returns true when counts differ, or when some current view is not found in the given
        /// list by Contains.
        /// </summary>
        private bool IsChamferListDifferent(List<PartChamferView> list)
        {
            List<PartChamferView> chamferList = Chamfers;

            if (chamferList.Count == list.Count)
            {
                foreach (PartChamferView chamfer in chamferList)
                {
                    if (!list.Contains(chamfer))
                    {
                        return true;
                    }
                }
            }

            return chamferList.Count != list.Count;
        }
        /// <summary>
        /// Checks run in this order and stop at the first failure, so once a check fails the later
        /// checks are not run and report nothing.
        /// </summary>
        public override bool CheckView()
        {
            bool res = true;

            if (res)
            {
                res &= CheckGroupProperty();
            }

            if (res)
            {
                res &= CheckSequenceProperty();
            }

            if (res)
            {
                res &= CheckCompensationProperty();
            }

            if (res)
            {
                res &= CheckProcessProperty();
            }

            return res;
        }

        /// <summary>
        /// Group and Sequence share one validation path because a collision depends on both values;
        /// names without a case are accepted.
        /// </summary>
        protected override bool CheckProperty([CallerMemberName] string propertyName = null)
        {
            switch (propertyName)
            {
                case "Group":
                    if (CheckGroupProperty())
                        return CheckSequenceProperty();
                    return false;

                case "Sequence":
                    if (CheckGroupProperty())
                        return CheckSequenceProperty();
                    return false;

                case "Compensation":
                    return CheckCompensationProperty();

                case "Process":
                    return CheckProcessProperty();
            }

            return true;
        }

        /// <summary>
        /// A group of 0 is accepted, but a negative group is rejected. The group is also rejected
        /// when another leadcut of the same part has the same group and sequence. The sequence
        /// check reports that same collision under its own key.
        /// </summary>
        private bool CheckGroupProperty()
        {
            if (Group < 0)
            {
                OnErrorDetected("PartLeadcut_Wrong_Group", Traduction.TradWord("Probleme groupe") + ":" + Environment.NewLine + Group + Environment.NewLine + string.Format(Traduction.TradWord("{0} doit être positif"), 0), CheckingErrorType.Warning, Group);
                return false;
            }

            // Without a part there are no sibling leadcuts to compare, so only the sign test
            // applies.
            if (Part != null)
            {
                List<PartTooling> leadcutList = Part.Toolings.Where(t => t.ToolingType == ToolingType.Leadcut).ToList();

                if (leadcutList != null && leadcutList.Count > 0)
                {
                    foreach (PartLeadcut leadcut in leadcutList)
                    {
                        if (leadcut != Item && leadcut.Group == Group)
                        {
                            if (leadcut.Sequence == Sequence)
                            {
                                OnErrorDetected("PartLeadcut_Wrong_Group", Traduction.TradWord("Probleme groupe") + ":" + Environment.NewLine + Group + Environment.NewLine + Traduction.TradWord("Numero de sequence déjà utilisé"), CheckingErrorType.Warning, Sequence);
                                return false;
                            }
                        }
                    }
                }
            }

            // Reached only when no rule failed; the group key is reported as checked.
            OnPropertyChecked("PartLeadcut_Wrong_Group");
            return true;
        }

        private bool CheckSequenceProperty()
        {
            // Unlike the group, the sequence must be at least 1, so 0 is rejected here.
            if (Sequence <= 0)
            {
                OnErrorDetected("PartLeadcut_Wrong_Sequence", Traduction.TradWord("Probleme sequence") + ":" + Environment.NewLine + Sequence + Environment.NewLine + string.Format(Traduction.TradWord("{0} doit être positif"), 0), CheckingErrorType.Warning, Sequence);
                return false;
            }

            if (Part != null)
            {
                List<PartTooling> leadcutList = Part.Toolings.Where(t => t.ToolingType == ToolingType.Leadcut).ToList();

                if (leadcutList != null && leadcutList.Count > 0)
                {
                    foreach (PartLeadcut leadcut in leadcutList)
                    {
                        if (leadcut != Item && leadcut.Group == Group)
                        {
                            if (leadcut.Sequence == Sequence)
                            {
                                OnErrorDetected("PartLeadcut_Wrong_Sequence", Traduction.TradWord("Probleme sequence") + ":" + Environment.NewLine + Sequence + Environment.NewLine + Traduction.TradWord("Numero deja utilise"), CheckingErrorType.Warning, Sequence);
                                return false;
                            }
                        }
                    }
                }
            }

            OnPropertyChecked("PartLeadcut_Wrong_Sequence"); 
            return true;
        }

        /// <summary>
        /// No rule exists for compensation or process; these checks always succeed and only report
        /// their keys as checked.
        /// </summary>
        private bool CheckCompensationProperty()
        {
            OnPropertyChecked("PartLeadcut_Wrong_Compensation");
            return true;
        }

        private bool CheckProcessProperty()
        {
            OnPropertyChecked("PartLeadcut_Wrong_Process");
            return true;
        }

        /// <summary>
        /// Builds a reversed path by cloning each curve and inserting it at the front, so the last
        /// curve becomes the first. Curves other than Circle3D and Arc3D are also reversed in
        /// place. The compensation side is then swapped and the chamfer curve indices are remapped
        /// to match.
        /// </summary>
        public void ReversePath()
        {
            Path3D copy = Path3D.Clone() as Path3D;
            Path3D reversedPath = new Path3D();
            ICurve3D curve = null;

            for (int i = 0; i < copy.Curves.Count; i++)
            {
                curve = copy.Curves[i].Clone() as ICurve3D;

                if (curve is Circle3D == false)
                {
                    if (curve is Arc3D == false)
                    {
                        curve.Reverse();
                    }
                }

                reversedPath.Curves.Insert(0, curve);
            }

            // Assigned on the leadcut directly, so no validation or notification runs until the
            // final Path3D notification.
            Leadcut.Path3D = reversedPath;

            // Left and Right are swapped because reversing the direction of travel mirrors the
            // side; any other compensation value is kept.
            if (Compensation == PartLeadcutCompensationType.Left)
            {
                Leadcut.Compensation = PartLeadcutCompensationType.Right;
            }
            else if (Compensation == PartLeadcutCompensationType.Right)
            {
                Leadcut.Compensation = PartLeadcutCompensationType.Left;
            }

            // The views are rebuilt after the path is replaced; the curve count is unchanged, so
            // view i still describes old curve i until it is remapped below.
            List<PartChamferView> chamferList = Chamfers;

            for (int j = 0; j < chamferList.Count; j++)
            {
                List<int> newCurve = new List<int>();

                for (int k = 0; k < chamferList[j].Chamfer.CurvesId.Count; k++)
                {
                    // The chamfer view count equals the curve count, since there is one view per
                    // curve, so index k maps to Count-1-k. Example: with 4 curves, 0 becomes 3 and
                    // 1 becomes 2.
                    newCurve.Add(chamferList.Count - 1 - chamferList[j].Chamfer.CurvesId[k]);
                }

                chamferList[j].Chamfer.CurvesId = newCurve;
            }

            // Chamfers are written without their own notification; only the Path3D change is
            // announced.
            SetChamfers(chamferList, false);
            OnPropertyChanged("Path3D");
        }

        /// <summary>
        /// With throwPropertyChanged true, the list is assigned through the Chamfers setter, which
        /// notifies. Otherwise the same difference test and write run silently.
        /// </summary>
        public void SetChamfers(List<PartChamferView> chamferList, bool throwPropertyChanged = true)
        {
            if (throwPropertyChanged)
            {
                Chamfers = chamferList;
            }
            else
            {
                if (IsChamferListDifferent(chamferList)) 
                {
                    SetBaseList(GetBaseList(chamferList));
                }
            }
        }
    }

}
