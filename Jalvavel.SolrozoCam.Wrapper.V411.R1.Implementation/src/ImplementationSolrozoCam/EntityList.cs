/*
 * Wraps a Wpm.Implement.Manager entity list as InterfaceSolrozoCam.IEntityList and exposes it
 * untyped through InternalEntityList, so callers must cast it back.
 */
using System;
using SolrozoWpmImplementManager = Wpm.Implement.Manager; 

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.ImplementationSolrozoCam
{
    internal class EntityList : InterfaceSolrozoCam.IEntityList
    {
        SolrozoWpmImplementManager.IEntityList entityList = null;
        public Object InternalEntityList { 
            get { 
                return entityList; 
            }
        }

        public EntityList(SolrozoWpmImplementManager.IEntityList entityList)
        {
            this.entityList = entityList;
        }
    }
}
