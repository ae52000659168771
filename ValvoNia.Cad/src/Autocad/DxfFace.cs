/*
 * Holds the toolings cut into a DxfPart on one plane and resolves the drawing entities they
 * reference. Each tooling's EntitiesId pairs give, in Item1, the key used to look up
 * DxfPart.DxfFile.Entities. GetTooling finds or creates a tooling per type and properties. Setting
 * Plane, Toolings or a changed OutlineId calls DxfPart.CheckGeometries before raising
 * PropertyChanged.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ValvoNia.Cad.Autocad
{
    public class DxfFace : INotifyPropertyChanged
    {
        public readonly DxfPart DxfPart;
  
        private DxfPlane plane;
        public DxfPlane Plane
        {
            get
            {
                return plane;
            }
            set
            {
                plane = value;
                OnPropertyChanged();
            }
        }

        private List<DxfTooling> toolings;
        public List<DxfTooling> Toolings
        {
            get
            {
                return toolings;
            }
            set
            {
                toolings = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Starts at -1 and raises a notification only when the value really changes, unlike Plane
        /// and Toolings, which notify on every set.
        /// </summary>
        private int outlineId = -1;
        public int OutlineId
        {
            get
            {
                return outlineId;
            }
            set
            {
                if (outlineId != value)
                {
                    outlineId = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// Assigns the backing fields directly, so no PropertyChanged is raised here, but the
        /// part's geometry is still checked once.
        /// </summary>
        public DxfFace(DxfPart dxfPart, DxfPlane niveau)
        {
            DxfPart = dxfPart;
            toolings = new List<DxfTooling>();
            plane = niveau;
            DxfPart.CheckGeometries();
        }

        /// <summary>
        /// Walks the toolings in list order, so an entity listed in two toolings appears twice in
        /// the result.
        /// </summary>
        public List<DxfEntity> GetEntities()
        {
            List<DxfEntity> entities = new List<DxfEntity>();
            for (int i = 0; i < Toolings.Count; i++)
            {
                foreach (int j in Toolings[i].EntitiesId.Select(e => e.Item1))
                {
                    entities.Add(DxfPart.DxfFile.Entities[j]);
                }
            }
            return entities;
        }

        public List<int> GetEntitiesIndex()
        {
            List<int> Idx_entities = new List<int>();
            for (int i = 0; i < Toolings.Count; i++)
            {
                for (int j = 0; j < Toolings[i].EntitiesId.Count; j++)
                {
                    Idx_entities.Add(Toolings[i].EntitiesId[j].Item1);
                }
            }
            return Idx_entities;
        }

        /// <summary>
        /// Returns the first tooling, in list order, whose own GetEntitiesIndex contains entity.Id,
        /// or null when none does.
        /// </summary>
        public DxfTooling FindTooling(DxfEntity entity)
        {
            foreach (DxfTooling tooling in Toolings)
            {
                IEnumerable<int> idx_entities = tooling.GetEntitiesIndex();
                if (idx_entities.Where(i => i == entity.Id).Count() > 0)
                {
                    return tooling;
                }
            }

            return null;
        }
        public DxfTooling GetTooling(DxfToolingType toolingType, DxfToolingProperties toolProperties = null)
        {
            // A tooling matches only when its type and its properties, compared with ==, both
            // match; calling with null properties matches only a tooling whose properties compare
            // equal to null.
            DxfTooling tooling = Toolings.Where(t => t.ToolingType == toolingType && t.ToolingProperties == toolProperties).FirstOrDefault();
            if (tooling ==null)
            {
                tooling = new DxfTooling(this, toolingType, toolProperties); ;
                // Adding to the list does not go through the Toolings setter, so no
                // PropertyChanged is raised for the new tooling.
                Toolings.Add(tooling);
            }
            return tooling;
        }
        #region EVENT

        private PropertyChangedEventHandler propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler newHandler = default(PropertyChangedEventHandler);
                PropertyChangedEventHandler comparand = propertyChanged;
                PropertyChangedEventHandler existing;
                // Retries until no other thread replaced the handler between the read and the
                // CompareExchange, so concurrent subscriptions are not lost.
                do
                {
                    existing = comparand;
                    newHandler = (PropertyChangedEventHandler)Delegate.Combine(existing, value);
                    comparand = System.Threading.Interlocked.CompareExchange(ref propertyChanged, newHandler, existing);
                } while (comparand != existing);
            }
            remove
            {
                PropertyChangedEventHandler newHandler = default(PropertyChangedEventHandler);
                PropertyChangedEventHandler comparand = propertyChanged;
                PropertyChangedEventHandler existing;
                do
                {
                    existing = comparand;
                    newHandler = (PropertyChangedEventHandler)Delegate.Remove(existing, value);
                    comparand = System.Threading.Interlocked.CompareExchange(ref propertyChanged, newHandler, existing);
                } while (comparand != existing);
            }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Runs on every notification, even when no handler is subscribed.
            DxfPart.CheckGeometries();
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }


        #endregion
    }


}
