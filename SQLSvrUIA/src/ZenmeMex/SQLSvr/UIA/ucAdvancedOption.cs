using System;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using ZenmeMex.Preferences;
using System.ComponentModel;

namespace ZenmeMex.SQLSvr.UIA
{
    /// <summary>
    /// This class is used to show Advanced Option for the recommendation.
    /// </summary>
    public partial class ucAdvancedOption : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Stores reference to an AdvancedOption object
        /// </summary>
        private AdvancedOption FAdvancedOption;

        /// <summary>
        /// Event handler for when the EditValue of the control has been changed
        /// </summary>
        public event EventHandler OnEditValueChanged;

        /// <summary>
        /// Represents whether user changing values  on the control
        /// </summary>
        private bool UserChanging = true;

        /// <summary>
        /// Default constructor
        /// </summary>
        public ucAdvancedOption()
        {
            InitializeComponent();

            // Design time skips the connection parameter lookups and keeps the designer's bounds.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;
            spnEdtCompositeColumn.Properties.MinValue = TConnectionManager.GetIntParameterValue(TParaBase.SSParameterKey.SSUIAMinCompositeIndexSize);
            spnEdtCompositeColumn.Properties.MaxValue = TConnectionManager.GetIntParameterValue(TParaBase.SSParameterKey.SSUIAMaxCompositeIndexSize);

            spnEdtNumIndex.Properties.MinValue = TConnectionManager.GetIntParameterValue(TParaBase.SSParameterKey.MIN_RECOMMEND);
            spnEdtNumIndex.Properties.MaxValue = TConnectionManager.GetIntParameterValue(TParaBase.SSParameterKey.MAX_RECOMMEND);

            // Set later replaces this initial state.
            cheRecomendClusteredIndexes.Checked = TConnectionManager.GetBolParameterValue(TParaBase.SSParameterKey.SSUIARecomendClusteredIndexes);
        }

        /// <summary>
        /// Releases the reference to the AdvancedOption object
        /// </summary>
        public void Clear()
        {
            // Edits are ignored until Set is called again.
            FAdvancedOption = null;
        }

        /// <summary>
        /// This method will set default value for the options
        /// </summary>
        private void Default()
        {
            //Max columns in composite indexes
            spnEdtCompositeColumn.Value = TConnectionManager.GetIntParameterValue(TParaBase.SSParameterKey.SSUIADefaultCompositeIndexSize);
            // Written directly because UserChanging is false here and the handler would skip the
            // copy.
            FAdvancedOption.MaxLenCompositeIndex = (int)spnEdtCompositeColumn.Value;

            //Maximun numbers of indexes to recommend
            spnEdtNumIndex.Value = TConnectionManager.GetIntParameterValue(TParaBase.SSParameterKey.INI_MAX_RECOMMEND);
            FAdvancedOption.MaxNumIndex = (int)spnEdtNumIndex.Value;

            cheRecomendClusteredIndexes.Checked = TConnectionManager.GetBolParameterValue(TParaBase.SSParameterKey.SSUIARecomendClusteredIndexes);
            FAdvancedOption.RecommendClusteredIndexes = cheRecomendClusteredIndexes.Checked;
        }

        /// <summary>
        /// Set AdvancedOption object
        /// </summary>
        /// <param name="aAdvancedOption"></param>
        public void Set(ref AdvancedOption aAdvancedOption)
        {
            // Suppresses write-back while controls are filled from code, so those assignments
            // neither overwrite the object nor raise OnEditValueChanged.
            UserChanging = false;
            if (aAdvancedOption == null)//Set default value
            {
                // The new object is returned through the ref parameter, so the caller holds the
                // same instance this control edits.
                aAdvancedOption = new AdvancedOption();
                FAdvancedOption = aAdvancedOption;
                Default();
                // The flag is raised only for this call, so defaults are copied and listeners are
                // told once, with null sender and args, that a new object exists.
                UserChanging = true;
                EditValueChanged(null, null);
                UserChanging = false;
            }
            else
            {
                // Kept by reference; later user edits change the caller's object in place.
                FAdvancedOption = aAdvancedOption;

                //Max columns in composite indexes
                spnEdtCompositeColumn.Value = FAdvancedOption.MaxLenCompositeIndex;

                //Maximun numbers of indexes to recommend
                spnEdtNumIndex.Value = FAdvancedOption.MaxNumIndex;

                cheRecomendClusteredIndexes.Checked = FAdvancedOption.RecommendClusteredIndexes;
            }
            UserChanging = true;
        }

        /// <summary>
        /// Executed when the value of the advanced option edits has been changed
        /// </summary>
        /// <param name="sender">The triggering sender</param>
        /// <param name="e">Event parameters</param>
        private void EditValueChanged(object sender, EventArgs e)
        {
            // After Clear, or before the first Set, edits change only the controls.
            if (FAdvancedOption != null && UserChanging)
            {
                FAdvancedOption.MaxLenCompositeIndex = (int)spnEdtCompositeColumn.Value;
                FAdvancedOption.MaxNumIndex = (int)spnEdtNumIndex.Value;
                FAdvancedOption.RecommendClusteredIndexes = cheRecomendClusteredIndexes.Checked;

                if (OnEditValueChanged != null)
                    OnEditValueChanged(this, e);
            }
        }
    }
}
