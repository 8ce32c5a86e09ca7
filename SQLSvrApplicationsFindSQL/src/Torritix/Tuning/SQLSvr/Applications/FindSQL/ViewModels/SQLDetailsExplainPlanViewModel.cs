/*
 * Backs the execution-plan workspace pane of the SQL details screen. MEF builds a new instance for
 * each import, together with its view, and the workspace base class calls CreateWorkspace to get
 * the pane's internal name and caption. The other members are plain bindable values that the
 * caller sets. Each setter raises change notification under its name constant only when the value
 * actually differs.
 */
using Torritix.Tuning.Common.Applications.DataModels;
using Torritix.Tuning.Common.Applications.ViewModels;
using System.ComponentModel.Composition;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Views;
using Torritix.Tuning.SQLSvr.Common.Translation.Resource;

namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.ViewModels
{
    [PartCreationPolicy(CreationPolicy.NonShared), Export]
    class SQLDetailsExplainPlanViewModel : WorkspaceViewModel<ISQLDetailsExplainPlanView>
    {
        #region Variables

        private const string C_Prop_Xml = "Xml";
        /// <summary>
        /// Starts as an empty string rather than null, so bindings read an empty graphic source
        /// until a plan is assigned.
        /// </summary>
        private string FXml = string.Empty;

        private const string C_Prop_AllowXMLPlan = "AllowXMLPlan";
        /// <summary>
        /// Defaults to true, so the XML plan option is allowed until a caller turns it off.
        /// </summary>
        private bool FAllowXMLPlan = true;

        private const string C_Prop_ExecutionPlanXML = "ExecutionPlanXML";
        private string FExecutionPlanXML = string.Empty;

        private const string C_Prop_HelpTopic = "HelpTopic";
        private string FHelpTopic = string.Empty;

        #endregion

        [ImportingConstructor]
        public SQLDetailsExplainPlanViewModel(ISQLDetailsExplainPlanView aView)
            : base(aView)
        {
        }

        /// <summary>
        /// Builds a fresh WorkspaceDataModel on each call; Name is a fixed identifier, while
        /// DisplayName comes from the rcString translation resource.
        /// </summary>
        protected override WorkspaceDataModel CreateWorkspace()
        {
            WorkspaceDataModel workspaceDataModel = new WorkspaceDataModel();
            workspaceDataModel.Name = "SQLDetailsExplainPlanViewModel";
            workspaceDataModel.DisplayName = rcString.SQLDetail_ExecutionPlan;

            return workspaceDataModel;
        }

        /// <summary>
        /// XML string for graphic.
        /// </summary>
        public string Xml
        {
            get { return FXml; }
            set
            {
                // String != compares by value, so assigning an equal string held in a different
                // instance raises no notification.
                if (FXml != value)
                {
                    FXml = value;
                    RaisePropertyChanged(C_Prop_Xml);
                }
            }
        }

        public bool AllowXMLPlan
        {
            get { return FAllowXMLPlan; }
            set 
            { 
                if(FAllowXMLPlan != value)
                {
                    FAllowXMLPlan = value;
                    RaisePropertyChanged(C_Prop_AllowXMLPlan);
                }
            }
        }

        /// <summary>
        /// The text of XML plan only.
        /// </summary>
        public string ExecutionPlanXML
        {
            get { return FExecutionPlanXML; }
            set 
            {
                if(FExecutionPlanXML != value)
                {
                    FExecutionPlanXML = value;
                    RaisePropertyChanged(C_Prop_ExecutionPlanXML);
                }
            }
        }

        /// <summary>
        /// Help topic for instruction
        /// </summary>
        public string HelpTopic
        {
            get { return FHelpTopic; }
            set 
            {
                if(FHelpTopic != value)
                {
                    FHelpTopic = value;
                    RaisePropertyChanged(C_Prop_HelpTopic);
                }
            }
        }
    }
}
