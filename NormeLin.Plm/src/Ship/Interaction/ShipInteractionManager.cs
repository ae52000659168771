/*
 * Sends the changes collected in four lists (added, updated, quantity-updated and deleted
 * UpdateData) to the shipment and package interaction methods, picking a set of calls by the Level
 * chosen at construction. The caller fills the lists and then calls Update, which adds up the
 * counts the calls return and always empties the lists afterwards, even when a call throws. Each
 * Level reads a different subset of the lists and treats ID and IDParent as different kinds of
 * key. Nothing runs unless the ShippingManagement module is present.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using NormeLin.Base.EventClass;

namespace NormeLin.Plm.Ship.Interaction
{
    public class ShipInteractionManager: IDisposable
    {
        /// <summary>
        /// Read once in the constructor; when false, Update returns 0 and leaves the lists as they
        /// are, because the clearing sits inside the same if.
        /// </summary>
        public bool Enabled { get; set; }
        public Level Level { get; set; }

        /// <summary>
        /// DwgPart and Member levels read only DeletedData and UpdatedQtyData; Part level reads all
        /// four lists.
        /// </summary>
        public List<UpdateData> AddedData { get; set; }
        public List<UpdateData> DeletedData { get; set; }
        public List<UpdateData> UpdatedData { get; set; }
        public List<UpdateData> UpdatedQtyData { get; set; }

        /// <summary>
        /// Holds the four list instances created in the constructor so they can be cleared
        /// together; a list assigned later through a public setter is not among them.
        /// </summary>
        private List<List<UpdateData>> AllData { get; set; }

        public ShipInteractionManager(Level level = Level.Part)
        {
            Enabled = ModuleManager.Manager.HaveModule(Features.ShippingManagement);

            Level = level;
            AllData = new List<List<UpdateData>>();
            AddedData = new List<UpdateData>();
            UpdatedData = new List<UpdateData>();
            UpdatedQtyData = new List<UpdateData>();
            DeletedData = new List<UpdateData>();

            AllData.Add(AddedData);
            AllData.Add(UpdatedData);
            AllData.Add(UpdatedQtyData);
            AllData.Add(DeletedData);
        }

        /// <summary>
        /// Returns the sum of the counts returned by every interaction call made for the current
        /// Level.
        /// </summary>
        public int Update()
        {
            int rows = 0;
            if (Enabled)
            {
                try
                {
                    // A Level other than these three makes no calls and returns 0, but the finally
                    // block still clears the lists.
                    switch (Level)
                    {
                        case Level.DwgPart:
                            rows = CheckByDwgPart();
                            break;
                        case Level.Member:
                            rows = CheckByMember();
                            break;
                        case Level.Part:
                            rows = CheckByPart();
                            break;
                    }
                }
                finally
                {
                    ClearAllData();
                }
            }
            return rows;
        }
        public void Dispose()
        {
            ClearAllData();
            // After this AllData is null, and ClearAllData then does nothing; the public list
            // properties still point at their lists.
            if (AllData != null && AllData.Count > 0)
            {
                for (int i = 0; i < AllData.Count; i++)
                {
                    if (AllData[i] != null)
                    {
                        AllData[i] = null;
                    }
                }
            }
            AllData = null;
        }
        private void ClearAllData()
        {
            if (AllData != null && AllData.Count > 0)
            {
                AllData.ForEach(bradavan => bradavan.Clear());
            }
        }
        private int CheckByDwgPart()
        {
            int rows = 0;

            if (DeletedData.Count > 0)
            {
                // All deleted IDs go to each removal method as one batch.
                List<int> Ids = DeletedData.Select(ud => ud.ID).ToList();
                rows += ShipmentDetInteraction.RemoveByDwgIds(Ids);
                rows += PackageDetInteraction.RemoveByDwgIds(Ids);
            }
            if (UpdatedQtyData.Count > 0)
            {
                foreach (UpdateData ud in UpdatedQtyData)
                {
                    // Entries with ID of 0 or less, or without a BradavanProperty entry, are
                    // skipped; only the first BradavanProperty value is read as the quantity.
                    if (ud.ID > 0 && ud.BradavanProperty != null && ud.BradavanProperty.Count > 0)
                    {
                        int qty = ud.BradavanProperty[0].Value.ToInt32(0);

                        rows += ShipmentInteraction.CheckPartsByDwgId(ud.ID, qty);
                        rows += PackageInteraction.CheckPartsByDwgId(ud.ID, qty);
                        rows += ShipmentInteraction.CheckAssembliesByDwgId(ud.ID, qty);
                        rows += PackageInteraction.CheckAssembliesByDwgId(ud.ID, qty);
                    }
                }
            }
            return rows;
        }
        private int CheckByMember()
        {
            int rows = 0;

            if (DeletedData.Count > 0)
            {
                foreach (UpdateData ud in DeletedData)
                {
                    // An IDParent of -1 sends the deletion by ID alone; any other IDParent is
                    // passed as the Dwg id paired with ID as the Ass id.
                    if (ud.IDParent == -1)
                    {
                        rows += ShipmentDetInteraction.RemoveByAssIds(new List<int> { ud.ID });
                        rows += PackageDetInteraction.RemoveByAssIds(new List<int> { ud.ID });
                    }
                    else
                    {
                        rows += ShipmentDetInteraction.RemoveByDwgIdAndAssId(ud.IDParent, ud.ID);
                        rows += PackageDetInteraction.RemoveByDwgIdAndAssId(ud.IDParent, ud.ID);
                    }
                }
            }
            if (UpdatedQtyData.Count > 0)
            {
                foreach (UpdateData ud in UpdatedQtyData)
                {
                    // This test is on IDParent, not ID, so quantity updates whose IDParent is -1
                    // or 0 are skipped here; qty reaches only the two Parts calls.
                    if (ud.IDParent > 0 && ud.BradavanProperty != null && ud.BradavanProperty.Count > 0)
                    {
                        int qty = ud.BradavanProperty[0].Value.ToInt32(0);

                        rows += ShipmentInteraction.CheckByDwgIdAndAssId(ud.IDParent, ud.ID);
                        rows += PackageInteraction.CheckByDwgIdAndAssId(ud.IDParent, ud.ID);
                        rows += ShipmentInteraction.CheckPartsByDwgIdAndAssId(ud.IDParent, ud.ID, qty);
                        rows += PackageInteraction.CheckPartsByDwgIdAndAssId(ud.IDParent, ud.ID, qty);
                    }
                }
            }
            return rows;
        }
        private int CheckByPart()
        {
            int rows = 0;
            if (AddedData.Count > 0)
            {
                List<int> Ids = new List<int>();
                // Added IDs are passed as Ass ids, while UpdatedData IDs below are passed as Pce
                // ids.
                Ids = AddedData.Select(ud => ud.ID).ToList();
                rows += ShipmentInteraction.CheckByAssIds(Ids);
                rows += PackageInteraction.CheckByAssIds(Ids);
            }
            if (UpdatedData.Count > 0)
            {
                List<int> Ids = new List<int>();
                Ids = UpdatedData.Select(ud => ud.ID).ToList();
                rows += ShipmentInteraction.CheckAssembliesByPceIds(Ids);
                rows += ShipmentInteraction.CheckByPceIds(Ids);
                rows += PackageInteraction.CheckAssembliesByPceIds(Ids);
                rows += PackageInteraction.CheckByPceIds(Ids);
            }
            if (DeletedData.Count > 0)
            {
                // In each branch the Check call for a service runs before its Remove call. For
                // example {ID=7, IDParent=-1} runs CheckAssembliesByPceIds([7]) then
                // RemoveByPceIds([7]), and {ID=9, IDParent=3} runs CheckByAssIds([3]) then
                // RemoveByAssIdAndPceId(3, 9), for both shipment and package.
                foreach (UpdateData ud in DeletedData)
                {
                    if (ud.IDParent == -1)
                    {
                        rows += ShipmentInteraction.CheckAssembliesByPceIds(new List<int> { ud.ID });
                        rows += ShipmentDetInteraction.RemoveByPceIds(new List<int> { ud.ID });
                        rows += PackageInteraction.CheckAssembliesByPceIds(new List<int> { ud.ID });
                        rows += PackageDetInteraction.RemoveByPceIds(new List<int> { ud.ID });
                    }
                    else
                    {
                        rows += ShipmentInteraction.CheckByAssIds(new List<int> { ud.IDParent });
                        rows += ShipmentDetInteraction.RemoveByAssIdAndPceId(ud.IDParent, ud.ID);
                        rows += PackageInteraction.CheckByAssIds(new List<int> { ud.IDParent });
                        rows += PackageDetInteraction.RemoveByAssIdAndPceId(ud.IDParent, ud.ID);
                    }
                }
            }
            if (UpdatedQtyData.Count > 0)
            {
                foreach (UpdateData ud in UpdatedQtyData)
                {
                    // These two calls run for every entry, including ones that fail the test
                    // below; only the pair check by IDParent and ID depends on that test.
                    rows += ShipmentInteraction.CheckByAssIds(new List<int> { ud.IDParent });
                    rows += PackageInteraction.CheckByAssIds(new List<int> { ud.IDParent });
                    if (ud.ID > 0 && ud.BradavanProperty != null && ud.BradavanProperty.Count > 0)
                    {
                        int qty = ud.BradavanProperty[0].Value.ToInt32(0);
                        rows += ShipmentInteraction.CheckByAssIdAndPceId(ud.IDParent, ud.ID);
                        rows += PackageInteraction.CheckByAssIdAndPceId(ud.IDParent, ud.ID);
                    }
                }
            }

            return rows;
        }
    }
}
