/*
 * Holds 2D representation settings: a face gap, an automatic-gap flag and a list of
 * per-section-type ProfileRepresentation2DOptions entries. Setting the gap or the flag here copies
 * the value into every entry in the list and then raises PropertyChanged. The mode constructor
 * fills the list with eight default entries. Lookups by section type fall back to the Fasteners
 * entry, and Clone makes a deep copy through the copy constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;

namespace ElnoRa.Graphics.Options
{
	[global::System.Serializable]
	public class Representation2DOptions : ICloneable
	{
		private double faceGap;

		private bool automaticFaceGap;

		private List<ProfileRepresentation2DOptions> representationProfiles;
		public double FaceGap
		{
			get
			{
				return this.faceGap;
			}
			set
			{
				// The field is stored before the loop, so the new value is already in place if a
				// profile setter reads back from this object; the list must not be null here.
				this.faceGap = value;
				foreach (ProfileRepresentation2DOptions profile in representationProfiles)
				{
					profile.FaceGap = value;
				}
				OnPropertyChanged(ControlStrings.nl(48437));
			}
		}
		public bool AutomaticFaceGap
		{
			get
			{
				return this.automaticFaceGap;
			}
			set
			{
				this.automaticFaceGap = value;
				foreach (ProfileRepresentation2DOptions profile in representationProfiles)
				{
					profile.AutomaticFaceGap = value;
				}
				OnPropertyChanged(ControlStrings.nl(48417));
			}
		}
		/// <summary>
		/// Excluded from XML so only AutomaticFaceGap is written; it is just the inverse view of
		/// that flag.
		/// </summary>
		[XmlIgnore]
		public bool FixedFaceGap
		{
			get
			{
				return !this.automaticFaceGap;
			}
			set
			{
				// Goes through the AutomaticFaceGap setter so the profiles are updated and the
				// event is raised.
				AutomaticFaceGap = !value;
			}
		}
		public List<ProfileRepresentation2DOptions> RepresentationProfiles
		{
			get
			{
				return this.representationProfiles;
			}
			set
			{
				this.representationProfiles = value;
				OnPropertyChanged(ControlStrings.nl(48819));
			}
		}
		/// <summary>
		/// Leaves faceGap at 0 and the list empty; only the mode constructor adds default profiles.
		/// </summary>
		public Representation2DOptions()
		{
			representationProfiles = new List<ProfileRepresentation2DOptions>();
			automaticFaceGap = true;
		}
		public Representation2DOptions(RepresentationMode repMode)
		{
			representationProfiles = new List<ProfileRepresentation2DOptions>();
			// Set directly rather than through FaceGap, so no profile loop runs and no event is
			// raised during construction.
			faceGap = 100.0;
			automaticFaceGap = true;
			Initialize(repMode);
		}
		/// <summary>
		/// Copies fields without using the setters, so the copied gap is not pushed into the cloned
		/// profiles and no events fire.
		/// </summary>
		public Representation2DOptions(Representation2DOptions clone)
		{
			faceGap = clone.FaceGap;
			representationProfiles = new List<ProfileRepresentation2DOptions>();
			automaticFaceGap = clone.AutomaticFaceGap;
			foreach (ProfileRepresentation2DOptions item in clone.RepresentationProfiles)
			{
				// Each profile is cloned so edits to the copy do not reach the source's entries.
				ProfileRepresentation2DOptions profileRepresentation2DOptions = item.Clone() as ProfileRepresentation2DOptions;
				representationProfiles.Add(profileRepresentation2DOptions);
			}
		}
		/// <summary>
		/// Clears the list and adds eight entries with the same mode, fixedRepresentation and gap;
		/// they differ only in section type and per-type flags (for example Concrete, Steel and
		/// DeformationBoundary pass retard false).
		/// </summary>
		private void Initialize(RepresentationMode val, bool fixedRepresentation = true, double faceGap = 100.0)
		{
			representationProfiles.Clear();
			representationProfiles.Add(new ProfileRepresentation2DOptions(SectionType.Normal, val, fixedRepresentation, faceGap, true, false, retarde: true, retard: true, gross: false, forc: false));
			representationProfiles.Add(new ProfileRepresentation2DOptions(SectionType.Tube, val, fixedRepresentation, faceGap, fill: true, false, retarde: true, retard: true, gross: false, forc: false));
			representationProfiles.Add(new ProfileRepresentation2DOptions(SectionType.Concrete, val, fixedRepresentation, faceGap, fill: true, false, retarde: true, retard: false, gross: false, forc: false));
			representationProfiles.Add(new ProfileRepresentation2DOptions(SectionType.LaserHole, val, fixedRepresentation, faceGap, fill: true, filled: true, retarde: true, retard: true, gross: false, forc: false));
			representationProfiles.Add(new ProfileRepresentation2DOptions(SectionType.Steel, val, fixedRepresentation, faceGap, true, false, retarde: true, retard: false, gross: false, forc: false));
			representationProfiles.Add(new ProfileRepresentation2DOptions(SectionType.Bar, val, fixedRepresentation, faceGap, fill: true, false, retarde: true, retard: true, gross: false, forc: false));
			representationProfiles.Add(new ProfileRepresentation2DOptions(SectionType.DeformationBoundary, val, fixedRepresentation, faceGap, true, false, retarde: false, retard: false, gross: false, forc: false));
			representationProfiles.Add(new ProfileRepresentation2DOptions(SectionType.Fasteners, val, fixedRepresentation, faceGap, fill: true, false, retarde: true, retard: true, gross: false, forc: false));
		}
		public ProfileRepresentation2DOptions GetByProfil(SectionType section)
		{
			ProfileRepresentation2DOptions result = default(ProfileRepresentation2DOptions);
			foreach (ProfileRepresentation2DOptions representationProfile in representationProfiles)
			{
				if (representationProfile.ProfileType == section)
				{
					result = representationProfile;
					break;
				}
			}
			// With the list from Initialize, every one of the eight listed types matches; any
			// other type returns the Fasteners entry, and First throws InvalidOperationException
			// if no Fasteners entry exists.
			if (result != null)
			{
				return result;
			}
			return representationProfiles.First((ProfileRepresentation2DOptions rp) => rp.ProfileType == SectionType.Fasteners);
		}
		public object Clone()
		{
			return new Representation2DOptions(this);
		}
		public event PropertyChangedEventHandler PropertyChanged;
		public virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			// The handler is read into a local once, so it cannot become null between the check
			// and the call.
			PropertyChangedEventHandler propertyChangedEventHandler = this.PropertyChanged;
			if (propertyChangedEventHandler != null)
			{
				propertyChangedEventHandler(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
