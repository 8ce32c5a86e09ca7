/*
 * Holds UI state to restore: the current tab, the mid-level page for each tab, the general page's
 * impact and tab name, and a queue of commands to run in order. All fields start null until
 * assigned.
 */
using System.Collections.Generic;
using ZenmeMex.Oracle.Common;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public class UIPersist
    {
        public AIMTab CurrentTab;
        public Dictionary<AIMTab, AIMPageMidLvl> CurrentPage;
        public Impact GenPageCurrentImpact;
        public string GenPageCurrentTab;

        //For chaining commands
        public Queue<AIMCommand> ChainCommand;
    }
}
