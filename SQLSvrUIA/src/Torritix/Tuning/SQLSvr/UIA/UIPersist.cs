using System.Collections.Generic;

namespace ZenmeMex.SQLSvr.UIA
{
    /// <summary>
    /// define UI-Persist class
    /// </summary>
    public class UIPersist
    {
        /// <summary>
        /// Public member CurrentTab of UI-Persist class
        /// </summary>
        public UIATab CurrentTab;
        /// <summary>
        /// Public member CurrentPage
        /// </summary>
        public Dictionary<UIATab, UIAPageMidLvl> CurrentPage;
        /// <summary>
        /// Public member GenPageCurrentTab 
        /// </summary>
        public string GenPageCurrentTab;
        /// <summary>
        /// Public member GenPageCurrentGen 
        /// </summary>
        public Gen GenPageCurrentGen;
        /// <summary>
        /// Public member ChainCommand 
        /// </summary>
        public Queue<UIACommand> ChainCommand;
        /// <summary>
        /// Public member ProgressGraphSetting 
        /// </summary>
        public ZenmeMex.SQLWorkload.ProgressGraphSetting ProgressGraphSetting;
    }
}
