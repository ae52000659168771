/*
 * Holds one part's header block and a set of typed block lists, and writes them as text into a
 * StringBuilder in a fixed section order, passing the header's Unite value to every block's Write.
 * The default constructor gives a fresh header and empty lists. The copy constructor builds a copy
 * by calling Copy on the header and on each element of each list, and Copy simply delegates to it.
 * Write reads the Count of every list, so every list must be non-null when it runs; a part copied
 * from one with null lists keeps those lists null. Two sections are wrapped in "/" and "**" lines:
 * the MiscBlock entries of the general block list, and grouped lead cuts.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Jalvavel.Fnc.PartBlock;

namespace Jalvavel.Fnc.Entity
{
    public sealed class PartEntity
                                                                  {
        /// <summary>
        /// Its Unite value is passed to every block's Write, but the header itself is written only
        /// when at least one origin block exists.
        /// </summary>
        private PartHeadBlock m_head;
        private List<OrgBlock> m_listOrg;
        private List<HoleBlock> m_listHole;
        private List<MarkBlock> m_listMark;
        private List<CopeBlock> m_listMacro;
        private List<CopeBlock> m_listMacroFold;
        private List<CopeBlock> m_listNotch;
        private List<CopeBlock> m_listMillMacro;
        private List<CopeBlock> m_listSpMacro;
        private List<LeadCutBlock> m_listLeadCut;
        private List<LeadCutBlock> m_listScribing;
        private List<MillBlock> m_listMill;
        private List<ShapeBlock> m_listShape;
        private List<SlotBlock> m_listSlot;
        private List<MSawBlock> m_listMSaw;
        private List<MhtaBlock> m_listMhta;
        /// <summary>
        /// Declared with the base block type, but Write emits only entries whose runtime type is
        /// exactly MiscBlock; any other entry stays in the list and produces no output.
        /// </summary>
        private List<PartBlockBase> m_listPartBlock;
        private List<CommBlock> m_listComm;

        /// <summary>
        /// The properties hand out the lists themselves, so callers add blocks directly to them;
        /// every setter except Liste_PartBlock can replace a whole list, including with null.
        /// </summary>
        public PartHeadBlock Head => m_head;
        public List<OrgBlock> Liste_Origin { get => m_listOrg; set => m_listOrg = value; }
        public List<HoleBlock> Liste_Hole { get => m_listHole; set => m_listHole = value; }
        public List<MarkBlock> Liste_Mark { get => m_listMark; set => m_listMark = value; }
        public List<CopeBlock> Liste_Macro { get => m_listMacro; set => m_listMacro = value; }
        public List<CopeBlock> Liste_MacroFold { get => m_listMacroFold; set => m_listMacroFold = value; }
        public List<CopeBlock> Liste_Notch { get => m_listNotch; set => m_listNotch = value; }
        public List<CopeBlock> Liste_Mill_Macro { get => m_listMillMacro; set => m_listMillMacro = value; }
        public List<CopeBlock> Liste_Sp_Macro { get => m_listSpMacro; set => m_listSpMacro = value; }
        public List<LeadCutBlock> Liste_LeadCut { get => m_listLeadCut; set => m_listLeadCut = value; }
        public List<LeadCutBlock> Liste_Scribing { get => m_listScribing; set => m_listScribing = value; }
        public List<MillBlock> Liste_Mill { get => m_listMill; set => m_listMill = value; }
        public List<ShapeBlock> Liste_Shape { get => m_listShape; set => m_listShape = value; }
        public List<SlotBlock> Liste_Slot { get => m_listSlot; set => m_listSlot = value; }
        public List<MSawBlock> Liste_MSaw { get => m_listMSaw; set => m_listMSaw = value; }
        public List<MhtaBlock> Liste_Mhta { get => m_listMhta; set => m_listMhta = value; }
        /// <summary>
        /// The private setter lets callers change the contents of this list but not swap in another
        /// list.
        /// </summary>
        public List<PartBlockBase> Liste_PartBlock { get => m_listPartBlock; private set => m_listPartBlock = value; }
        public List<CommBlock> Liste_Comm { get => m_listComm; set => m_listComm = value; }

        //--------------------------------------------------------------------------------------------------------
        #region constructor
        public PartEntity()
                                     {
            // Every field is allocated here so that Write can run on a new, empty part without
            // null checks.
            m_head = new PartHeadBlock();
            m_listOrg = new List<OrgBlock>();
            m_listHole = new List<HoleBlock>();
            m_listMark = new List<MarkBlock>();
            m_listMacro = new List<CopeBlock>();
            m_listMacroFold = new List<CopeBlock>();
            m_listNotch = new List<CopeBlock>();
            m_listMillMacro = new List<CopeBlock>();
            m_listSpMacro = new List<CopeBlock>();
            m_listLeadCut = new List<LeadCutBlock>();
            m_listScribing = new List<LeadCutBlock>();
            m_listMill = new List<MillBlock>();
            m_listShape = new List<ShapeBlock>();
            m_listSlot = new List<SlotBlock>();
            m_listMSaw = new List<MSawBlock>();
            m_listMhta = new List<MhtaBlock>();
            m_listPartBlock = new List<PartBlockBase>();
            m_listComm = new List<CommBlock>();
                            }

        /// <summary>
        /// The call to this() first fills every field with fresh objects; each branch below then
        /// replaces them, so a field ends up null only when the matching source field is null. A
        /// null source throws ArgumentNullException with the message from ConstString.exc_001.
        /// </summary>
        public PartEntity( PartEntity partEntity )
            :this()
                                     {
            if( partEntity == null )
                throw new ArgumentNullException( ConstString.exc_001 );

            // The header goes through PartHeadBlock.Copy rather than sharing the source's
            // reference.
            if( partEntity.m_head != null )
                m_head = partEntity.m_head.Copy();
            else
                m_head = null;

            if( partEntity.m_listOrg != null )
                       {
                // A new list is built rather than reusing the one from this(), and elements are
                // appended in source order, so the copy writes its blocks in the same sequence;
                // every list below follows the same pattern.
                m_listOrg = new List<OrgBlock>();

                foreach( OrgBlock pb in partEntity.m_listOrg )
                    m_listOrg.Add( pb.Copy() );
                       }
            else
                m_listOrg = null;

            if( partEntity.m_listHole != null )
                       {
                m_listHole = new List<HoleBlock>();

                foreach( HoleBlock pb in partEntity.m_listHole )
                    m_listHole.Add( pb.Copy() );
                       }
            else
                m_listHole = null;

            if( partEntity.m_listMark != null )
                       {
                m_listMark = new List<MarkBlock>();

                foreach( MarkBlock pb in partEntity.m_listMark )
                    m_listMark.Add( pb.Copy() );
                       }
            else
                m_listMark = null;

            if( partEntity.m_listMacro != null )
                       {
                m_listMacro = new List<CopeBlock>();

                foreach( CopeBlock pb in partEntity.m_listMacro )
                    m_listMacro.Add( pb.Copy() );
                       }
            else
                m_listMacro = null;

            if( partEntity.m_listMacroFold != null )
                       {
                m_listMacroFold = new List<CopeBlock>();

                foreach( CopeBlock pb in partEntity.m_listMacroFold )
                    m_listMacroFold.Add( pb.Copy() );
                       }
            else
                m_listMacroFold = null;

            if( partEntity.m_listNotch != null )
                       {
                m_listNotch = new List<CopeBlock>();

                foreach( CopeBlock pb in partEntity.m_listNotch )
                    m_listNotch.Add( pb.Copy() );
                       }
            else
                m_listNotch = null;

            if( partEntity.m_listMillMacro != null )
                       {
                m_listMillMacro = new List<CopeBlock>();

                foreach( CopeBlock pb in partEntity.m_listMillMacro )
                    m_listMillMacro.Add( pb.Copy() );
                       }
            else
                m_listMillMacro = null;

            if( partEntity.m_listSpMacro != null )
                       {
                m_listSpMacro = new List<CopeBlock>();

                foreach( CopeBlock pb in partEntity.m_listSpMacro )
                    m_listSpMacro.Add( pb.Copy() );
                       }
            else
                m_listSpMacro = null;

            if( partEntity.m_listLeadCut != null )
                       {
                m_listLeadCut = new List<LeadCutBlock>();

                foreach( LeadCutBlock pb in partEntity.m_listLeadCut )
                    m_listLeadCut.Add( pb.Copy() );
                       }
            else
                m_listLeadCut = null;

            if( partEntity.m_listScribing != null )
                       {
                m_listScribing = new List<LeadCutBlock>();

                foreach( LeadCutBlock pb in partEntity.m_listScribing )
                    m_listScribing.Add( pb.Copy() );
                       }
            else
                m_listScribing = null;

            if( partEntity.m_listMill != null )
                       {
                m_listMill = new List<MillBlock>();

                foreach( MillBlock pb in partEntity.m_listMill )
                    m_listMill.Add( pb.Copy() );
                       }
            else
                m_listMill = null;

            if( partEntity.m_listShape != null )
                       {
                m_listShape = new List<ShapeBlock>();

                foreach( ShapeBlock pb in partEntity.m_listShape )
                    m_listShape.Add( pb.Copy() );
                       }
            else
                m_listShape = null;

            if( partEntity.m_listSlot != null )
                       {
                m_listSlot = new List<SlotBlock>();

                foreach( SlotBlock pb in partEntity.m_listSlot )
                    m_listSlot.Add( pb.Copy() );
                       }
            else
                m_listSlot = null;

            if( partEntity.m_listMSaw != null )
                       {
                m_listMSaw = new List<MSawBlock>();

                foreach( MSawBlock pb in partEntity.m_listMSaw )
                    m_listMSaw.Add( pb.Copy() );
                       }
            else
                m_listMSaw = null;

            if( partEntity.m_listMhta != null )
                       {
                m_listMhta = new List<MhtaBlock>();

                foreach( MhtaBlock pb in partEntity.m_listMhta )
                    m_listMhta.Add( pb.Copy() );
                       }
            else
                m_listMhta = null;

            if( partEntity.m_listPartBlock != null )
                       {
                m_listPartBlock = new List<PartBlockBase>();

                foreach( MiscBlock pb in partEntity.m_listPartBlock )
                    m_listPartBlock.Add( pb.Copy() );
                       }
            else
                m_listPartBlock = null;

            if( partEntity.m_listComm != null )
                       {
                m_listComm = new List<CommBlock>();

                foreach( CommBlock pb in partEntity.m_listComm )
                    m_listComm.Add( pb.Copy() );
                       }
            else
                m_listComm = null;
                        }
        #endregion  constructor

        //--------------------------------------------------------------------------------------------------------
        #region public method
        //--------------------------------------------------------------------------------------------------------
        // Methode publique  Write
        //--------------------------------------------------------------------------------------------------------
        public void Write( StringBuilder sb )
                                  {
            // This line is written first and unconditionally, so even a part with all lists empty
            // produces it.
            sb.AppendLine( "*" ); // DSTV v7 -> End of block

            // A part without origin blocks emits neither origins nor the header block.
            if( m_listOrg.Count > 0 )
                       {
                m_head.Write( sb, m_head.Unite );
                foreach( OrgBlock ob in m_listOrg )
                    ob.Write( sb, m_head.Unite );
                       }

            if( m_listComm.Count > 0 )
                       {
                foreach( CommBlock cb in m_listComm )
                    cb.Write( sb, m_head.Unite );
                       }

            if( m_listPartBlock.Count > 0 )
                       {
                // Tracks whether the "/" opening line has been written, so it appears at most once
                // and the closing "**" is added only when it was opened.
                bool b = false;
                foreach( PartBlockBase pb in m_listPartBlock )
                           {
                    // Exact type comparison, so a subclass of MiscBlock would not match and would
                    // not be written.
                    if( pb.GetType() == typeof( MiscBlock ) )
                               {
                        MiscBlock mb = (MiscBlock)pb;
                        // The first MiscBlock with T at or above 9000.0 opens the section; every
                        // MiscBlock after it is written inside, whatever its T. Example: T values
                        // 10, 9000, 20 give the block for 10, then "/", then the blocks for 9000
                        // and 20, then "**".
                        if( mb.T >= 9000.0 )
                                       {
                            if( !b ) /* no repeat separator */
                                               {
                                sb.AppendLine( "/" ); // for mark
                                b = true;
                                               }
                                       }
                        mb.Write( sb, m_head.Unite );
                               }
                           }
                if( b )
                    sb.AppendLine( "**" ); // for mark
                       }

            // From here the sections follow a fixed order: the five cope lists, saw, Mhta, slot,
            // lead cuts, scribing, holes, shapes and marks; changing this order changes the output
            // text.
            if( m_listMacro.Count > 0 )
                       {
                foreach( CopeBlock cb in m_listMacro )
                    cb.Write( sb, m_head.Unite );
                       }

            if( m_listMacroFold.Count > 0 )
                       {
                foreach( CopeBlock cb in m_listMacroFold )
                    cb.Write( sb, m_head.Unite );
                       }

            if( m_listNotch.Count > 0 )
                       {
                foreach( CopeBlock cb in m_listNotch )
                    cb.Write( sb, m_head.Unite );
                       }

            if( m_listMillMacro.Count > 0 )
                       {
                foreach( CopeBlock cb in m_listMillMacro )
                    cb.Write( sb, m_head.Unite );
                       }

            if( m_listSpMacro.Count > 0 )
                       {
                foreach( CopeBlock cb in m_listSpMacro )
                    cb.Write( sb, m_head.Unite );
            }

            if( m_listMSaw.Count > 0 )
            {
                foreach( MSawBlock mb in m_listMSaw )
                    mb.Write( sb, m_head.Unite );
            }

            if( m_listMhta.Count > 0 )
            {
                foreach( MhtaBlock mb in m_listMhta )
                    mb.Write( sb, m_head.Unite );
            }

            if( m_listSlot.Count > 0 )
                       {
                // The loop variable is named sb1 so it does not clash with the StringBuilder
                // parameter sb.
                foreach( SlotBlock sb1 in m_listSlot )
                    sb1.Write( sb, m_head.Unite );
                       }

            if( m_listLeadCut.Count > 0 )
                       {
                // Holds the group currently open; -1 means no group has been opened yet.
                int nGroupe = -1;
                foreach( LeadCutBlock lc in m_listLeadCut )
                           {
                    // A block with Groupe -1 neither opens nor closes a group, so it is written
                    // inside whatever group is open at that point, or outside any group if none
                    // has been opened.
                    if( lc.Groupe != -1 )
                               {
                        // A new "/" line is written whenever the group number changes, after
                        // closing the previous group with "**". Example: Groupe values 1, 1, 2
                        // give "/", block, block, "**", "/", block, and the final "**" after the
                        // loop; values -1, 3 give the first block bare, then "/" before the
                        // second.
                        if( (nGroupe < 0) || (nGroupe != lc.Groupe) )
                                       {
                            if( nGroupe >= 0 )
                                           {
                                sb.AppendLine( "**" ); // for mark
                                           }

                                sb.AppendLine( "/" );
                            nGroupe = lc.Groupe;
                                       }

                               }
                    lc.Write( sb, m_head.Unite );
                           }
                // Closes the last group opened, if any block carried a group number.
                if( nGroupe >= 0 ) // fin
                           {
                    sb.AppendLine( "**" ); // for mark
                           }
                       }

            // Scribing blocks use the same block type as lead cuts but are written without group
            // delimiters, whatever their Groupe.
            if( m_listScribing.Count > 0 )
                       {
                foreach( LeadCutBlock lc in m_listScribing )
                    lc.Write( sb, m_head.Unite );
                       }

            if( m_listHole.Count > 0 )
                       {
                foreach( HoleBlock hb in m_listHole )
                    hb.Write( sb, m_head.Unite );
                       }

            if( m_listShape.Count > 0 )
                       {
                foreach( ShapeBlock sb1 in m_listShape )
                    sb1.Write( sb, m_head.Unite );
                       }

            if( m_listMark.Count > 0 )
                       {
                foreach( MarkBlock mb in m_listMark )
                    mb.Write( sb, m_head.Unite );
                       }
        }
        //--------------------------------------------------------------------------------------------------------
        // Méthode publique Copy()
        //--------------------------------------------------------------------------------------------------------
        //
        // Description :	Méthode publique Copy 
        //--------------------------------------------------------------------------------------------------------
        // Retourne :	une copie de l'objet
        //--------------------------------------------------------------------------------------------------------
        public PartEntity Copy()
                                     {
            // The copy constructor does all the work, so any new field must be handled there for
            // Copy to carry it over.
            return new PartEntity( this );
                        }

        #endregion  public method
    }
}
