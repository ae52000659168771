/*
 * Collects the entities parsed from a text file. Read takes one line together with its line type
 * and, for chassis and position lines, parses it into a new entity that it appends to the matching
 * list. Lines of other types are ignored, and Read never fills the part number, which changes only
 * through its setter.
 */
using Jalvavel.Interfaces.Plm.Brararo.Entity;
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Plm.Brararo.Imp1
{
    class BraraRo
    {
        EntityPartNumber partNumber;
        List<EntityChassis> chassisCollection;
        List<EntityPosition> positionCollection;

        #region Public property

        public EntityPartNumber Part_number
        {
            get { return partNumber; }
            set { partNumber = value; }
        }
        /// <summary>
        /// This has only a getter, but callers get the live list and can change what it holds.
        /// </summary>
        public List<EntityChassis> ChassisCollection
        {
            get { return chassisCollection; }
        }
        public List<EntityPosition> PositionCollection
        {
            get { return positionCollection; }
        }
        #endregion

        #region Constructor
        public BraraRo()
        {
            partNumber = new EntityPartNumber();
            chassisCollection = new List<EntityChassis>();
            positionCollection = new List<EntityPosition>();
        }
        #endregion
        #region Public method
        public void Read(TxtEntitee type, string buffer)
        {
            if (type == TxtEntitee.CHASSIS)
            {
                // A new entity is added even when its line fails to parse, so the list holds one
                // entry per chassis line, possibly with empty fields.
                EntityChassis chassis = new EntityChassis();
                chassis.Read(buffer);
                chassisCollection.Add(chassis);
            }
            if (type == TxtEntitee.POSITION)
            {
                EntityPosition position = new EntityPosition();
                position.Read(buffer);
                positionCollection.Add(position);
            }

        }
        #endregion
    }
}
