/*
 * Holds the 2D representation settings: a face gap, an automatic-gap flag, a show-all-sections
 * flag and a list of options for each section type. Setting the face gap or the automatic flag
 * pushes the value into every profile in the list, then raises PropertyChanged. The mode
 * constructor fills the list with default profiles, and the copy constructor deep-copies it
 * through each profile's Clone. GetByProfil finds a profile by section type and falls back to the
 * Unknown entry.
 */
using Newtonsoft.Json;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Graphics.Options
{
    [Serializable()]
    public class Representation2DOptions : ICloneable
    {

        #region Fields
        private double faceGap;
        private bool automaticFaceGap;
        private bool showAllSections;
        private List<ProfileRepresentation2DOptions> representationProfiles;
        #endregion
        #region PropriétesPublics
        public double FaceGap
        {
            get { return faceGap; }
            set
            {
                faceGap = value;
                // This overwrites each profile's own gap, so any gaps set on single profiles
                // earlier are lost. The event fires only after all profiles are updated.
                foreach (var r in representationProfiles)
                {
                    r.FaceGap = value;
                }

                OnPropertyChanged("FaceGap");
            }
        }

        public bool AutomaticFaceGap { get => automaticFaceGap; set
            {
                automaticFaceGap = value;
                foreach (var r in representationProfiles)
                {
                    r.AutomaticFaceGap = value;
                }
                OnPropertyChanged("AutomaticFaceGap");
            }
        }

        /// <summary>
        /// The "Display all sections" choice of 111's Representation2DOptionsControl.
        /// </summary>
        public bool ShowAllSections { get => showAllSections; set
            {
                showAllSections = value;
                OnPropertyChanged("ShowAllSections");
            }
        }

        /// <summary>
        /// This replaces the list reference without touching FaceGap or AutomaticFaceGap, so the
        /// new profiles keep the gap values they already carry.
        /// </summary>
        public List<ProfileRepresentation2DOptions> RepresentationProfiles { get => representationProfiles; set
            {
                representationProfiles = value;
                OnPropertyChanged("RepresentationProfiles");
            }
        }


        #endregion
        #region Constructeurs
        /// <summary>
        /// The list stays empty and faceGap stays 0, so GetByProfil throws
        /// InvalidOperationException until profiles are added.
        /// </summary>
        public Representation2DOptions()
        {
            representationProfiles = new List<ProfileRepresentation2DOptions>();
            automaticFaceGap = true;
        }

        public Representation2DOptions(RepresentationMode repMode)
        {
            representationProfiles = new List<ProfileRepresentation2DOptions>();

            // DefaultValue is called with its own default arguments (true, 100), so the profiles
            // get 100 from the parameter, not from this field.
            faceGap = 100;
            DefaultValue(repMode);
            automaticFaceGap = true;

        }
        public Representation2DOptions(Representation2DOptions clone)
        {
            // The fields are written directly, so the setters do not walk a list that is still
            // null at this point.
            this.faceGap = clone.FaceGap;
            this.automaticFaceGap = clone.AutomaticFaceGap;
            this.showAllSections = clone.ShowAllSections;
            // A fresh list keeps the copy's profiles separate from the source's list.
            this.RepresentationProfiles = new List<ProfileRepresentation2DOptions>();
            foreach (var rp in clone.RepresentationProfiles)
            {
                ProfileRepresentation2DOptions rpClone = rp.Clone() as ProfileRepresentation2DOptions;
                this.RepresentationProfiles.Add(rpClone);
            }


        }

        /// <summary>
        /// The method clears the list first, so calling it again never duplicates entries. It adds
        /// eight profiles in the order Plate, U, B, Unknown, L, M, T, I. The Unknown entry is the
        /// one GetByProfil falls back to.
        /// </summary>
        private void DefaultValue(RepresentationMode repMode, bool automaticFaceGap = true, double faceGap = 100)
        {
            this.representationProfiles.Clear();
            this.representationProfiles.Add(new ProfileRepresentation2DOptions(SectionType.Plate, repMode, automaticFaceGap, faceGap, true, false, false, false, false, false));
            this.representationProfiles.Add(new ProfileRepresentation2DOptions(SectionType.U, repMode, automaticFaceGap, faceGap, true, false, true, true, false, false));
            this.representationProfiles.Add(new ProfileRepresentation2DOptions(SectionType.B, repMode, automaticFaceGap, faceGap, true, false, true, true, false, false));
            this.representationProfiles.Add(new ProfileRepresentation2DOptions(SectionType.Unknown, repMode, automaticFaceGap, faceGap, true, false, true, true, false, false));
            this.representationProfiles.Add(new ProfileRepresentation2DOptions(SectionType.L, repMode, automaticFaceGap, faceGap, true, false, true, false, false, false));
            this.representationProfiles.Add(new ProfileRepresentation2DOptions(SectionType.M, repMode, automaticFaceGap, faceGap, true, true, true, true, false, false));
            this.representationProfiles.Add(new ProfileRepresentation2DOptions(SectionType.T, repMode, automaticFaceGap, faceGap, true, false, true, false, false, false));
            this.representationProfiles.Add(new ProfileRepresentation2DOptions(SectionType.I, repMode, automaticFaceGap, faceGap, true, false, true, true, false, false));
        }
        #endregion


        public ProfileRepresentation2DOptions GetByProfil(SectionType section)
        {
            // If two entries share a ProfileType, the first one in list order is returned.
            foreach (var r in representationProfiles)
            {
                if (r.ProfileType == section)
                {
                    return r;
                }
            }
            // This is reached when nothing matches, so asking for a type missing from the list
            // returns the Unknown profile. First throws if there is no Unknown entry either.
            return representationProfiles.Where(rp => rp.ProfileType == SectionType.Unknown).First();
        }

        public object Clone()
        {
            return new Representation2DOptions(this);
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Each setter passes an explicit name, so the CallerMemberName default applies only when a
        /// caller leaves out the argument.
        /// </summary>
        public virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

    }
}
