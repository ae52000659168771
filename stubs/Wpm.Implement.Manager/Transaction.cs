// Stand-in for Wpm.Implement.Manager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
namespace Wpm.Implement.Manager
{
    /// <summary>Each entity is saved when it is saved; a transaction keeps the deletions asked of it until it is saved.</summary>
    public class Transaction : ITransaction
    {
        public Transaction(IContext context) { Context = context; }
        public IContext Context { get; }
        public void Save()
        {
            foreach (var entity in deleted) entity.Delete();
            deleted.Clear();
        }

        /// <summary>The entity is deleted when the transaction is saved.</summary>
        public void DeleteEntity(IEntity entity) => deleted.Add(entity);

        /// <summary>Each entity is saved when it is saved: a modification waits for nothing.</summary>
        public void ModifyEntity(IEntity entity) { }

        /// <summary>The stand-in keeps no pending change but its deletions: nothing to drop.</summary>
        public void ResetModifiedEntity() { }

        /// <summary>The pending deletions are dropped.</summary>
        public void ResetDeletedEntity() => deleted.Clear();

        private readonly System.Collections.Generic.List<IEntity> deleted = new System.Collections.Generic.List<IEntity>();
    }
}
