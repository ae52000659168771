using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.Lotting
{
    /// <summary>
	/// Class list of <see cref="Phase"/> objects.
	/// </summary>
	public class Phases : Cam3DList<Phase>
	{
        public override List<Phase> Items
        {
            get
            {
                // Returns a new list on every call, so changes to it never reach this collection.
                return new List<Phase>(this);
            }
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="Phases"/> class.
		/// </summary>
		public Phases() : base(ItemType.Phase)
		{
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="Phases"/> class, cloning it from the specified argument.
        /// </summary>
        /// <param name="clone"><see cref="Phases"/> object to clone from.</param>
        public Phases(Phases clone) : base(clone)
        {
            for (int i = 0; i < clone.Count; i++)
            {
                this.Add((Phase)clone[i].Clone());
            }
        }

        /// <summary>
        /// Deep copy: every Phase is cloned through the Phases copy constructor.
        /// </summary>
        public override object Clone()
        {
            return new Phases(this);
        }

        /// <summary>
        /// Search the exact same Phase, using a deep search.
        /// </summary>
        /// <param name="phase">Phase to locate.</param>
        /// <returns>Phase</returns>
        public Phase FindItem(Phase phase)
        {
            // Uses Phase equality, which compares Name and Description only, so the result may be
            // a different object with the same text.
            foreach (Phase currentPhase in this)
            {
                if (currentPhase == phase)
                {
                    return currentPhase;
                }
            }
            return null;
        }

        /// <summary>
        /// Find a phase by name
        /// </summary>
        /// <param name="phaseName">Name of the phase</param>
        /// <returns>Phase; null if not found</returns>
        public Phase FindByName(string phaseName)
        {
            // This is an exact, case-sensitive comparison. The first phase found wins when two
            // phases share a name.
            foreach (Phase currentPhase in this)
            {
                if (currentPhase.Name == phaseName)
                {
                    return currentPhase;
                }
            }
            return null;
        }
	}
}
