/*
 * Opens the help file named by Base.Variables.HelpFilePath for a parent control, going to a
 * specific topic when a positive HelpId is set. When the file is missing it throws
 * HelpFileNotFoundException. The message includes the ID and the control name only when a help ID
 * is set and debug-tech mode is on.
 */
using ValvoNia.Base;
using ValvoNia.Base.Exceptions;
using ValvoNia.UI;
using System;
using System.IO;
using System.Windows.Forms;
using Variables = ValvoNia.Base.Variables;

namespace ValvoNia.UI {
    public class HelpFileManager {
        private Control parentControl;
        private int helpId = -1;
        /// <summary>
        /// Zero and negative IDs, including the default -1, count as unset, so the help opens at
        /// its default page.
        /// </summary>
        public bool HasHelpId => helpId > 0;
        public int HelpId {
            get => helpId;
            set => helpId = value;
        }

        public HelpFileManager(Control parentControl) {
            if (parentControl == null) {
                throw new ArgumentNullException();
            }

            this.parentControl = parentControl;
        }

        public void OpenHelpFile() {
            if (File.Exists(Base.Variables.HelpFilePath)) {
                if (HasHelpId) {
                    Help.ShowHelp(parentControl, Base.Variables.HelpFilePath, HelpNavigator.TopicId, HelpId.ToString());
                } else {
                    Help.ShowHelp(parentControl, Base.Variables.HelpFilePath);
                }
            } else {
                // Both branches throw, so OpenHelpFile never returns normally when the file is
                // missing. Without debug-tech mode or a help ID, the exception carries only the
                // path.
                if (HasHelpId) {
                    if (Base.Variables.IsModeDebugTech) {
                        throw new HelpFileNotFoundException(string.Format(@"Help file not found : {0} // ID : {1} // ControlName : {2}", Base.Variables.HelpFilePath, HelpId, parentControl.ToString()));
                    }
                }
                throw new HelpFileNotFoundException(Base.Variables.HelpFilePath);
            }
        }
    }

    public class HelpFileNotFoundException : BaseException {
        public HelpFileNotFoundException(string filePath) : base(@"Help file not foudn : ", ":", filePath) {
        }
    }
}
