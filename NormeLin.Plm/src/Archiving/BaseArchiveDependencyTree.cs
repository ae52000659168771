/*
 * Abstract base for archive dependency trees that holds an entity id, a description, a computed
 * flag and the archived entity. The build, clear, check and move methods throw
 * NotImplementedException unless a derived tree overrides them. The Id and EntId properties share
 * a single backing field.
 */
using NormeLin.Plm.Archiving;

namespace NormeLin.Plm.Archiving
{
    public abstract class BaseArchiveDependencyTree
    {
        #region Properties
        /// <summary>
        /// Starts at -1 until a tree is given an id; Id and EntId both read and write this field,
        /// so a change through one shows through the other.
        /// </summary>
        protected int entId = -1;
        // The name the trees of another version read and set the id by.
        protected int EntId { get => entId; set => entId = value; }
        public int Id
        {
            get => entId;

            set => entId = value;
        }

        string entDesc = "";
        protected string Desc
        {
            get => entDesc;

            set => entDesc = value;
        }

        public bool Computed { get => computed; }


        #endregion

        #region Methodes
        /// <summary>
        /// Construit l'arbre de dependence
        /// </summary>
        protected virtual bool PrivateBuildDependencyTree()
        {
            throw new System.NotImplementedException("");
        }

        /// <summary>
        /// Efface tous les étages
        /// </summary>
        public virtual void ClearExistingTree()
        {
            throw new System.NotImplementedException("");
        }

        public virtual bool CanMoveToArchive(ArchErrorList errorLevel)
        {
            throw new System.NotImplementedException("");
        }

        public virtual bool MoveToArchive(object prm = null)
        {
            throw new System.NotImplementedException("");
        }
        #endregion

        protected BaseArchiveDependencyTree()
        {
        }

        /// <summary>
        /// Only derived trees can set this flag; outside code can only read it through Computed.
        /// </summary>
        protected bool computed;
        protected ArchEntity self;
    }
}
