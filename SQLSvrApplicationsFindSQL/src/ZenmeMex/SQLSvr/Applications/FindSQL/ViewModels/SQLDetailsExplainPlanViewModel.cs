/*
 * Holds the state behind the execution-plan tab of the SQL details area: the plan XML text, a
 * second XML string, a flag for the XML plan and a help topic name. Each setter stores a new value
 * only when it differs from the current one and then raises a change notification by name, so
 * bound view controls update; assigning the same value does nothing. MEF creates a fresh instance
 * for each import and hands the view to the constructor.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels
{
    using System.ComponentModel.Composition;

    using ZenmeMex.Common.Applications.DataModels;
    using ZenmeMex.Common.Applications.ViewModels;

    using ZenmeMex.SQLSvr.Applications.FindSQL.Views;

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    internal class SQLDetailsExplainPlanViewModel : WorkspaceViewModel<ISQLDetailsExplainPlanView>
    {
        #region Consts
        /// <summary>
        /// Each name here must match its property exactly, since the setter passes it as the
        /// changed property name; a mismatch leaves bindings stale without any compile error.
        /// </summary>
        private const string C_Prop_Xml = "Xml";
        private const string C_Prop_AllowXMLPlan = "AllowXMLPlan";
        private const string C_Prop_ExecutionPlanXML = "ExecutionPlanXML";
        private const string C_Prop_HelpTopic = "HelpTopic";
        #endregion

        #region Data members
        private string FXml = string.Empty;
        /// <summary>
        /// Starts true, unlike the other fields, so AllowXMLPlan reads true until a caller sets it
        /// to false.
        /// </summary>
        private bool FAllowXMLPlan = true;
        private string FExecutionPlanXML = string.Empty;
        private string FHelpTopic = string.Empty;
        #endregion

        #region Constructors
        [ImportingConstructor]
        public SQLDetailsExplainPlanViewModel(ISQLDetailsExplainPlanView aView) : base(aView) { }
        #endregion

        #region Method Overrides
        protected override WorkspaceDataModel CreateWorkspace()
        {
            // Name is a fixed string equal to the class name; DisplayName is read from the
            // rcString resources.
            return new WorkspaceDataModel() { Name = "SQLDetailsExplainPlanViewModel", DisplayName = rcString.SQLDetail_ExecutionPlan };
        }
        #endregion

        #region Properties
        public string Xml
        {
            get { return this.FXml; }
            set
            {
                if (this.FXml != value)
                {
                    this.FXml = value;
                    this.RaisePropertyChanged(C_Prop_Xml);
                }
            }
        }

        public bool AllowXMLPlan
        {
            get { return this.FAllowXMLPlan; }
            set
            {
                if (this.FAllowXMLPlan != value)
                {
                    this.FAllowXMLPlan = value;
                    this.RaisePropertyChanged(C_Prop_AllowXMLPlan);
                }
            }
        }

        public string ExecutionPlanXML
        {
            get { return this.FExecutionPlanXML; }
            set
            {
                if (this.FExecutionPlanXML != value)
                {
                    this.FExecutionPlanXML = value;
                    this.RaisePropertyChanged(C_Prop_ExecutionPlanXML);
                }
            }
        }

        public string HelpTopic
        {
            get { return this.FHelpTopic; }
            set
            {
                if (this.FHelpTopic != value)
                {
                    this.FHelpTopic = value;
                    this.RaisePropertyChanged(C_Prop_HelpTopic);
                }
            }
        }
        #endregion
    }
}
