/*
 * Ties a config object to the lifetime of a control. When the control first becomes visible,
 * GetConfigObject creates an IConfigBase, which is initialized and loads the settings; when the
 * control's handle is destroyed, that object saves them. Setting ManagedControl moves the
 * HandleDestroyed and VisibleChanged subscriptions from the old control to the new one and calls
 * the UnhandleEvents and HandleEvents hooks around the swap. Both handlers do nothing in design
 * mode.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using ValvoNia.Base.Configuration;

namespace ElnoRa.ControlConfigManager
{
    public abstract class ControlConfigManagerBase<T> : Component
        where T : Control
    {
        private T m_Control = null;
        /// <summary>
        /// Created on the first visible transition and never cleared here, so later VisibleChanged
        /// events do not reload the settings.
        /// </summary>
        private IConfigBase m_Config;

        [Category("SelbeRel")]
        [Description("Contrôle concerné")]
        [Browsable(true)]
        public T ManagedControl
        {
            get
            {
                return m_Control;
            }
            set
            {
                // Assigning the same control again is ignored, which avoids subscribing the
                // handlers twice.
                if (m_Control != value)
                {
                    if (m_Control != null)
                    {
                        m_Control.HandleDestroyed -= ManagedControl_HandleDestroyed;
                        m_Control.VisibleChanged -= ManagedControl_VisibleChanged;

                        UnhandleEvents();
                    }

                    m_Control = value;

                    if (m_Control != null)
                    {
                        m_Control.HandleDestroyed += ManagedControl_HandleDestroyed;
                        m_Control.VisibleChanged += ManagedControl_VisibleChanged;

                        HandleEvents();
                    }
                }
            }
        }

        protected IConfigBase Config
        {
            get
            {
                return m_Config;
            }
        }

        protected virtual void HandleEvents()
        {
        }

        protected virtual void UnhandleEvents()
        {
        }

        public ControlConfigManagerBase()
            : this(null)
        {
        }

        /// <summary>
        /// Adding the component to the container lets that container dispose it together with its
        /// other components.
        /// </summary>
        public ControlConfigManagerBase(IContainer components)
        {
            if (components != null)
            {
                components.Add(this);
            }
        }

        private void ManagedControl_HandleDestroyed(object sender, EventArgs e)
        {
            // Saving happens only after a load, because m_Config exists only once the control has
            // been visible outside design mode.
            if (m_Config != null)
            {
                if (!this.DesignMode)
                {
                    m_Config.SetConfig();
                }
            }
        }

        private void ManagedControl_VisibleChanged(object sender, EventArgs e)
        {
            if (m_Config == null)
            {
                if (!this.DesignMode)
                {
                    if (m_Control != null)
                    {
                        if (m_Control.Visible)
                        {
                            m_Config = GetConfigObject();
                            m_Config.Init(m_Control);
                            m_Config.GetConfig();
                        }
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Going through the setter detaches both event handlers and runs UnhandleEvents before
            // base disposal.
            this.ManagedControl = null;

            base.Dispose(disposing);
        }

        /// <summary>
        /// Must return a non-null IConfigBase suited to T, because the result is used immediately
        /// by Init and GetConfig.
        /// </summary>
        protected abstract IConfigBase GetConfigObject();
    }
}
