/*
 * Wraps a Wpm.Implement.Manager entity as InterfaceSolrozoCam.IEntity and returns it untyped
 * through InternalEntity, so callers must cast it.
 */
using System;
using SolrozoWpmImplementManager = Wpm.Implement.Manager; 

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.ImplementationSolrozoCam
{
    internal class Entity : InterfaceSolrozoCam.IEntity
    {
        SolrozoWpmImplementManager.IEntity entity = null;
        public Object InternalEntity
        {
            get
            {
                return entity;
            }
        }

        public Entity(SolrozoWpmImplementManager.IEntity entity)
        {
            this.entity = entity;
        }
    }
}
