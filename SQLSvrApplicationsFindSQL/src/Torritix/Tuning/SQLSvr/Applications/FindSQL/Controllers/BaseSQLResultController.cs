namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.Controllers
{
    #region Using Directives

    using Torritix.Tuning.SQLSvr.Applications.FindSQL.DataModels;

    #endregion

    /// <summary>
    /// This is the base Controller of all SQL result controllers.
    /// </summary>
    public class BaseSQLResultController : System.Waf.Applications.Controller
    {
        #region Fields.
        /// <summary>
        /// Holds the set that was current before the most recent change.
        /// </summary>
        private SetDataModel FPreviousSet;
        private SetDataModel FCurrentSet;
        #endregion

        #region Properties

        /// <summary>
        /// Get the Previous ResultSet, in case we navigate the ResultSet.
        /// </summary>
        protected SetDataModel PreviousSet
        {
            get { return this.FPreviousSet; }
        }

        /// <summary>
        /// Get or set the current ResultSet.
        /// </summary>
        public SetDataModel CurrentSet
        {
            get
            {
                return FCurrentSet;
            }
            protected set
            {
                // Setting the same instance again does nothing, so PreviousSet is not overwritten
                // and OnCurrentSetChanged does not fire.
                if (FCurrentSet != value)
                {
                    // PreviousSet is updated before the new value is stored so that overrides of
                    // OnCurrentSetChanged see both sets.
                    FPreviousSet = FCurrentSet;
                    FCurrentSet = value;
                    OnCurrentSetChanged();
                }
            }
        }

        /// <summary>
        /// Occurred when current set changed.
        /// </summary>
        protected virtual void OnCurrentSetChanged()
        {
        }

        #endregion
    }
}
