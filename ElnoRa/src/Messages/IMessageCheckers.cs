/*
 * Returns the MessagePanelChecker list for a given UpdateDataMode, and the ids of the checkers
 * used on a full load.
 */
using Core = ValvoNia;
using System.Collections.Generic;

namespace ElnoRa.Messages {
    public interface IMessageCheckers {

        List<MessagePanelChecker> GetCheckers(Core.Base.Enums.UpdateDataMode updateDataMode);

        string[] GetFullLoadCheckerIds();
    }
}
