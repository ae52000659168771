/*
 * Reads a palletizing configuration file into three lists: pallets, slots and slot-to-pallet
 * relations. Load walks the document, and at each pallet, slot or relation element it hands the
 * shared reader to a section loader. Each section loader consumes nodes until its closing list tag
 * and builds items through the item classes' own Load methods. If every section succeeds,
 * ManageRelations copies slot ids into the relations. The loaders share the reader's position, so
 * each one resumes where the previous one stopped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using NormeLin.Plm.Palletizing;
using IO = System.IO;

namespace Jalvavel.Forms.Plm.Palletizing.Model
{
    public class ConfigLayout
    {
        private string configFile;
        /// <summary>
        /// Each list stays null until its first item is added, so callers must handle null rather
        /// than an empty list.
        /// </summary>
        private List<ConfigPallet> configPallets;
        private List<ConfigSlot> configSlots;
        private List<ConfigDrawer> configSlotPalletRelations;



        public string ConfigFile 
        {
            get { return configFile; }
            internal set { configFile = value; }
        }

        public List<ConfigPallet> ConfigPallets
        {
            get { return configPallets; }
            internal set { configPallets = value; }
        }

        public List<ConfigSlot> ConfigSlots 
        {
            get { return configSlots; }
            internal set { configSlots = value; }
        }
        public List<ConfigDrawer> ConfigSlotPalletRelations
        {
            get { return configSlotPalletRelations; }
            internal set { configSlotPalletRelations = value; }
        }

        public ConfigLayout(string xmlFile)
        {
            this.ConfigFile = xmlFile;
        }

        /// <summary>
        /// Returns false when the file does not exist or when any section loader fails; malformed
        /// XML instead makes the reader throw XmlException. The lists are never cleared, so calling
        /// Load again appends to what an earlier call read.
        /// </summary>
        public bool Load()
        {
            bool rc = false;
            if (IO.File.Exists(ConfigFile))
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.IgnoreComments = true;
                settings.IgnoreWhitespace = true;
                using (XmlReader reader = XmlReader.Create(ConfigFile, settings))
                {
                    rc = true;
                    // rc is ANDed with each loader's result, so the first failure ends the scan,
                    // and items read before it stay in the lists.
                    while ((reader.Read() && rc) != false)
                    {

                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            switch (reader.Name.ToLowerInvariant())
                            {
                                case "pallet":
                                    rc &= LoadPallet(reader);
                                    break;
                                case "slot":
                                    rc &= LoadSlot(reader);
                                    break;
                                case "relation":
                                    rc &= LoadRelation(reader);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }

                // Relations are linked only after a fully successful read, so IdSlot stays unset
                // after any failure.
                if (rc)
                {
                    ManageRelations();
                }
            }
            return rc;
        }

        /// <summary>
        /// Called at a pallet element. It consumes nodes until an end element named configpallets
        /// (in any case) or the end of input. It adds each configpallet it meets and stops at the
        /// first one that ConfigPallet.Load returns as null.
        /// </summary>
        private bool LoadPallet(XmlReader reader)
        {
            bool rc = true;
            while ((reader.Read() && rc) != false)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name.ToLowerInvariant())
                    {
                        case "configpallet":
                            ConfigPallet pallet = ConfigPallet.Load(reader);
                            if (pallet != null)
                            {
                                if (ConfigPallets == null)
                                {
                                    ConfigPallets = new List<ConfigPallet>();
                                }
                                ConfigPallets.Add(pallet);
                            }
                            else
                            {
                                rc = false;
                            }
                            break;
                        default:
                            break;
                    }

                }
                else if (reader.NodeType == XmlNodeType.EndElement)
                {
                    if (reader.Name.ToLowerInvariant() == "configpallets")
                    {
                        break;
                    }
                }

            }
            return rc;
        }


        private bool LoadSlot(XmlReader reader)
        {
            // These hold the most recent configlayout id and idx/idy values and are passed to
            // every later configslot, so those context elements must come before the slots they
            // apply to. Example: configlayout id L1, idx 2 and idy 3, followed by two configslot
            // elements, gives both slots L1, 2 and 3 until another value replaces one of them.
            string idSlotToSet = string.Empty;
            string idxToSet = string.Empty;
            string idyToSet = string.Empty;
            string idx = null;
            string idy = null;
            bool rc = true;
            while ((reader.Read() && rc) != false)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name.ToLowerInvariant() == "configslot")
                    {
                        ConfigSlot slot = ConfigSlot.Load(reader, idSlotToSet, idxToSet, idyToSet);
                        if (slot != null)
                        {
                            if (ConfigSlots == null)
                            {
                                ConfigSlots = new List<ConfigSlot>();
                            }
                            ConfigSlots.Add(slot);
                        }
                        else
                        {
                            rc = false;
                        }
                    }
                    else if (reader.Name.ToLowerInvariant() == "configlayout")
                    {
                        string idSlot = BaseItem.GetIdAttribute(reader);
                        // Empty values never overwrite a context value that was set earlier.
                        if (!string.IsNullOrEmpty(idSlot))
                        {
                            idSlotToSet = idSlot;
                        }
                    }
                    else if (reader.Name.ToLowerInvariant() == "idx")
                    {
                        BaseItem.GetElement(reader, out idx);
                        if (!string.IsNullOrEmpty(idx))
                        {
                            idxToSet = idx;
                        }
                    }
                    else if (reader.Name.ToLowerInvariant() == "idy")
                    {
                        BaseItem.GetElement(reader, out idy);
                        if (!string.IsNullOrEmpty(idy))
                        {
                            idyToSet = idy;
                        }
                    }
                }
                else if (reader.NodeType == XmlNodeType.EndElement)
                {
                    if (reader.Name.ToLowerInvariant() == "configslots")
                    {
                        break;
                    }
                }

            }
            return rc;
        }

        /// <summary>
        /// Follows the same pattern as LoadPallet for configslotpalletrelation entries, ending at
        /// configslotpalletrelations.
        /// </summary>
        private bool LoadRelation(XmlReader reader)
        {
            bool rc = true;
            while ((reader.Read() && rc) != false)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name.ToLowerInvariant())
                    {
                        case "configslotpalletrelation":
                            ConfigDrawer relation = ConfigDrawer.Load(reader);
                            if (relation != null)
                            {
                                if (ConfigSlotPalletRelations == null)
                                {
                                    ConfigSlotPalletRelations = new List<ConfigDrawer>();
                                }
                                ConfigSlotPalletRelations.Add(relation);
                            }
                            else
                            {
                                rc = false;
                            }
                            break;
                        default:
                            break; ;
                    }

                }
                else if (reader.NodeType == XmlNodeType.EndElement)
                {
                    if (reader.Name.ToLowerInvariant() == "configslotpalletrelations")
                    {
                        break;
                    }
                }

            }
            return rc;
        }


        /// <summary>
        /// For each relation, finds the first slot whose IdDrawer equals the relation's Id, using
        /// an ordinal case-sensitive string comparison, and copies that slot's Id into IdSlot.
        /// Relations with no match keep IdSlot unset, and nothing happens when there are no slots
        /// or no relations.
        /// </summary>
        private void ManageRelations()
        {
            // Link configdrawer to slot
            if((ConfigSlots != null && ConfigSlots.Count>0 && ConfigSlotPalletRelations != null)== true)
            {
                foreach(var configDrawer in ConfigSlotPalletRelations)
                {
                    // If several slots share one IdDrawer, only the first in file order is linked.
                    ConfigSlot slot = ConfigSlots.FirstOrDefault(item => item.IdDrawer == configDrawer.Id);
                    if (slot != null)
                    {
                        configDrawer.IdSlot = slot.Id;
                    }    
                }
            }
        }
    }
}
