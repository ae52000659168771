/*
 * Wraps an Action and gathers the Message objects that are added while it runs. InvokeAction
 * starts a fresh message list, runs the action, logs any exception instead of rethrowing it,
 * writes a finish line to the console and returns the collected messages as an array. AddMessage
 * appends to that same list and stamps each message with this checker's Id, so calls made during
 * the action appear in the result. Equality compares only Id, and the hash code is constant.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;

using ValvoNia.Base;

namespace ElnoRa.Messages
{
    [DebuggerDisplay("{this.DebuggerDisplay,nq}")]
    public class MessagePanelChecker : IEquatable<MessagePanelChecker>
    {
        /// <summary>
        /// Used by the debugger attribute and in the log and console text; for example, Id "A1"
        /// with Label "Stock" gives "Id=A1:Label=Stock".
        /// </summary>
        private string DebuggerDisplay
        {
            get
            {
                return "Id=" + Id + ":Label=" + Label;
            }
        }

        private bool m_LockDisplay = false;
        private Action m_Action = null;
        private List<Message> m_Messages = null;
        private string m_Id = null;
        private string m_Label = null;


        public string Id
        {
            get
            {
                return m_Id;
            }

            set
            {
                m_Id = value;
            }
        }

        public string Label
        {
            get
            {
                return m_Label;
            }

            set
            {
                m_Label = value;
            }
        }

        public Action Action
        {
            get
            {
                return m_Action;
            }

            set
            {
                m_Action = value;
            }
        }

        public bool LockDisplay
        {
            get
            {
                return m_LockDisplay;
            }

            set
            {
                m_LockDisplay = value;
            }
        }

        public MessagePanelChecker()
        {
        }

        public MessagePanelChecker(Action action)
        {
            this.m_Action = action;
        }

        public Message[] InvokeAction()
        {
            try
            {
                // The list is reset on every call, so messages from a previous run are not
                // returned again.
                m_Messages = new List<Message>();

                if (this.m_Action != null)
                {
                    this.m_Action();                                       
                }
            }
            catch (Exception ex)
            {                
                // The exception is logged rather than rethrown, so messages added before the
                // failure are still returned.
                Log.WriteLog(ex, "InvokeAction : " + DebuggerDisplay, string.Empty);                            
            }
            finally
            {
                Console.WriteLine(string.Format("{0} finish '{1}'", DateTime.Now, DebuggerDisplay));
            }

            // Returns a new array copied from the list, so later AddMessage calls do not change
            // what a caller already holds.
            return ((m_Messages == null) ? null : m_Messages.ToArray()) ?? null;
        }

        public void AddMessage(Message message)
        {
            if (m_Messages == null)
            {
                m_Messages = new List<Message>();
            }

            // Overwrites any checker id already on the message; message must not be null.
            message.MessagePanelCheckerId = this.Id;

            m_Messages.Add(message);
        }

        public bool Equals(MessagePanelChecker other)
        {
            return this == other;
        }

        public override bool Equals(object other)
        {
            return ((other is MessagePanelChecker) && (this == ((MessagePanelChecker)other)));
        }

        public override int GetHashCode()
        {
            // A constant value stays consistent with Id-based equality, even if Id changes after
            // the object has been put in a hash-based collection.
            return 0;
        }

        public static bool operator ==(MessagePanelChecker left, MessagePanelChecker right)
        {
            // Casting to object compares references and avoids calling this operator recursively.
            // Two nulls are equal, one null is unequal, and otherwise the Ids are compared by
            // string value, so two checkers whose Ids are both null count as equal.
            if( ((object)left == null) && ((object)right == null) )
            {
                //Les 2 sont null
                return true;
            }
            else if( ((object)left != null) && ((object)right == null) )
            {
                //Left pas null
                return false;
            }
            else if( ((object)left == null) && ((object)right != null) )
            {
                //Right pas null
                return false;
            }
            else if ((left.Id != right.Id))
            {
                return false;
            }
            else
            {
                //Ok
                return true;
            }
        }

        public static bool operator !=(MessagePanelChecker left, MessagePanelChecker right)
        {
            return !(left == right);
        }
    }
}
