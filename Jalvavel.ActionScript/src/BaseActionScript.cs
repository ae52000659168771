/*
 * Holds the shared state of an action script: id, title, source lines, automatic parameter names,
 * and the message and error lists callers read afterwards. Subclasses fill sourceCode and
 * autoParams and override Prepare and Run, which are called in that order.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.ActionScript
{
    internal class BaseActionScript
    {
        protected int id;
        internal DateTime UtcExecTime
        {
            get
            {
                return this.utcExecTime;
            }
        }

        internal List<string> Messages
        {
            get
            {
                return this.messages;
            }
        }
        internal List<string> Errors
        {
            get
            {
                return this.errors;
            }
        }

        protected string title;
        protected List<string> sourceCode;
        protected string[] autoParams;
        protected List<string> errors = new List<string>();
        protected List<string> messages = new List<string>();
        protected DateTime utcExecTime = DateTime.MinValue;

        internal BaseActionScript(int id, string title): base()
        {
            this.id = id;
            this.title = title;
        }

        /// <summary>
        /// The base versions throw, so a subclass missing an override fails at call time; the
        /// message joins the method name and title directly, e.g. title Sales gives PrepareSales.
        /// </summary>
        internal virtual bool Prepare()
        {
            throw new NotImplementedException("Prepare" + title);
        }

        internal virtual void Run()
        {
            throw new NotImplementedException("Run" + title);
        }
    }
}
