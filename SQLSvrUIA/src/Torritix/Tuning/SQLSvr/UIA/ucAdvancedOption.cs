/*
 * Edits three index-recommendation settings: the maximum columns in a composite index, the maximum
 * number of indexes, and whether clustered indexes are recommended. Edits are written into a bound
 * AdvancedOption. At runtime the constructor loads editor ranges and the checkbox state from
 * TConnectionManager parameters. Set binds an object, and the UserChanging flag stops the editors'
 * change events from writing back while Set loads values. After that, each user edit copies all
 * three values into the bound object and raises OnEditValueChanged. Clear unbinds the object, so
 * later edits are ignored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data.SqlTypes;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;

using Torritix.Tuning.SQLSvr.TraceReader;
using Torritix.Tuning.SQLSvr.Business.Common;
using Torritix.Tuning.SQLSvr.Domain.Common;
using Torritix.Tuning.SQLSvr.ConnectionPoolWrapper;
using Torritix.Tuning.Common;
using Torritix.Tuning.Preferences;


namespace Torritix.Tuning.SQLSvr.UIA
{
    public class ucAdvancedOption : XtraUserControl
    {
        /// <summary>
        /// Raised only after the editor values have been copied into the bound object.
        /// </summary>
        public event EventHandler OnEditValueChanged;
        /// <summary>
        /// While false, EditValueChanged ignores editor events, so values loaded by Set are neither
        /// written back nor announced.
        /// </summary>
        private bool UserChanging = true;
        /// <summary>
        /// Null before Set and after Clear; while null, edits change nothing.
        /// </summary>
        private AdvancedOption FAdvancedOption;
        public ucAdvancedOption()
        {                        
            InitializeComponent();            
            // In the designer no parameters are read, so the designer's ranges stay in place.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                // Runtime minimum and maximum limits from parameters replace the designer's
                // limits.
                spnEdtCompositeColumn.Properties.MinValue = TConnectionManager.GetIntParameterValue(TParaBase.SSParameterKey.IndexMinCompositeColNum);
                spnEdtCompositeColumn.Properties.MaxValue = TConnectionManager.GetIntParameterValue(TParaBase.SSParameterKey.IndexMaxCompositeColNum);
                spnEdtNumIndex.Properties.MinValue = TConnectionManager.GetIntParameterValue(TParaBase.SSParameterKey.IndexMinIndexNum);
                spnEdtNumIndex.Properties.MaxValue = TConnectionManager.GetIntParameterValue(TParaBase.SSParameterKey.IndexMaxIndexNum);
                cheRecomendClusteredIndexes.Checked = TConnectionManager.GetBolParameterValue(TParaBase.SSParameterKey.IndexRecommendClusterIndex);
            }
        }
        public void Clear()
        {
            // Only drops the reference; the previously bound object keeps its last values.
            FAdvancedOption = null;
        }
        /// <summary>
        /// Needs FAdvancedOption to be non-null, and Set assigns it before calling this. Each
        /// default goes into its editor first and is then read back from it, so the object holds
        /// what the editor holds.
        /// </summary>
        private void Default()
        {
            spnEdtCompositeColumn.Value = TConnectionManager.GetIntParameterValue(TParaBase.SSParameterKey.IndexDefaultCompositeColNum);
            // SpinEdit values are decimals; IsFloatValue is false, so the cast only changes the
            // type.
            FAdvancedOption.MaxLenCompositeIndex = (int)spnEdtCompositeColumn.Value;
            spnEdtNumIndex.Value = TConnectionManager.GetIntParameterValue(TParaBase.SSParameterKey.IndexDefaultIndexNum);
            FAdvancedOption.MaxNumIndex = (int)spnEdtNumIndex.Value;
            cheRecomendClusteredIndexes.Checked = TConnectionManager.GetBolParameterValue(TParaBase.SSParameterKey.IndexRecommendClusterIndex);
            FAdvancedOption.RecommendClusteredIndexes = cheRecomendClusteredIndexes.Checked;
        }
        /// <summary>
        /// Passed by ref so that when the argument is null, the caller receives the newly created
        /// object.
        /// </summary>
        public void Set(ref AdvancedOption aAdvancedOption)
        {
            UserChanging = false;
            if (aAdvancedOption == null)
            {
                aAdvancedOption = new AdvancedOption();
                FAdvancedOption = aAdvancedOption;
                // UserChanging is false here, so the editor events raised by Default do nothing.
                Default();
                // Briefly enabled so that EditValueChanged copies the values and raises
                // OnEditValueChanged once, with null sender and args.
                UserChanging = true;
                EditValueChanged(null, null);
                UserChanging = false;
            }
            else
            {
                // Only the editors are updated; their change events are ignored, so no
                // notification is raised.
                FAdvancedOption = aAdvancedOption;
                spnEdtCompositeColumn.Value = FAdvancedOption.MaxLenCompositeIndex;
                spnEdtNumIndex.Value = FAdvancedOption.MaxNumIndex;
                cheRecomendClusteredIndexes.Checked = FAdvancedOption.RecommendClusteredIndexes;
            }            
            // Re-enables user edits on both paths.
            UserChanging = true;
        }
        /// <summary>
        /// Shared by all three editors; it copies every value, not just the one that changed.
        /// </summary>
        private void EditValueChanged(object sender, EventArgs e)
        {
            if (FAdvancedOption != null && UserChanging)
            {
                FAdvancedOption.MaxLenCompositeIndex = (int)spnEdtCompositeColumn.Value;
                FAdvancedOption.MaxNumIndex = (int)spnEdtNumIndex.Value;
                FAdvancedOption.RecommendClusteredIndexes = cheRecomendClusteredIndexes.Checked;
                // The event is null when nobody has subscribed.
                if (OnEditValueChanged != null)
                {
                    OnEditValueChanged(this, e);
                }
            }
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.spnEdtCompositeColumn = new DevExpress.XtraEditors.SpinEdit();
            this.spnEdtNumIndex = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.cheRecomendClusteredIndexes = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.spnEdtCompositeColumn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnEdtNumIndex.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cheRecomendClusteredIndexes.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // spnEdtCompositeColumn
            // 
            this.spnEdtCompositeColumn.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spnEdtCompositeColumn.Location = new System.Drawing.Point(309, 7);
            this.spnEdtCompositeColumn.Name = "spnEdtCompositeColumn";
            this.spnEdtCompositeColumn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spnEdtCompositeColumn.Properties.IsFloatValue = false;
            this.spnEdtCompositeColumn.Properties.Mask.EditMask = "N00";
            this.spnEdtCompositeColumn.Properties.MaxValue = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.spnEdtCompositeColumn.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spnEdtCompositeColumn.Size = new System.Drawing.Size(56, 20);
            this.spnEdtCompositeColumn.TabIndex = 0;
            this.spnEdtCompositeColumn.EditValueChanged += new System.EventHandler(this.EditValueChanged);
            // 
            // spnEdtNumIndex
            // 
            this.spnEdtNumIndex.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spnEdtNumIndex.Location = new System.Drawing.Point(309, 34);
            this.spnEdtNumIndex.Name = "spnEdtNumIndex";
            this.spnEdtNumIndex.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spnEdtNumIndex.Properties.IsFloatValue = false;
            this.spnEdtNumIndex.Properties.Mask.EditMask = "N00";
            this.spnEdtNumIndex.Properties.MaxValue = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.spnEdtNumIndex.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spnEdtNumIndex.Size = new System.Drawing.Size(56, 20);
            this.spnEdtNumIndex.TabIndex = 1;
            this.spnEdtNumIndex.EditValueChanged += new System.EventHandler(this.EditValueChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(11, 10);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(243, 13);
            this.labelControl2.TabIndex = 23;
            this.labelControl2.Text = "Maximum number of columns in composite indexes:";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(11, 37);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(211, 13);
            this.labelControl3.TabIndex = 24;
            this.labelControl3.Text = "Maximum number of indexes to recommend:";
            // 
            // cheRecomendClusteredIndexes
            // 
            this.cheRecomendClusteredIndexes.Location = new System.Drawing.Point(9, 62);
            this.cheRecomendClusteredIndexes.Name = "cheRecomendClusteredIndexes";
            this.cheRecomendClusteredIndexes.Properties.Caption = "Recommend clustered indexes";
            this.cheRecomendClusteredIndexes.Size = new System.Drawing.Size(225, 19);
            this.cheRecomendClusteredIndexes.TabIndex = 25;
            this.cheRecomendClusteredIndexes.EditValueChanged += new System.EventHandler(this.EditValueChanged);
            // 
            // ucAdvancedOption
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cheRecomendClusteredIndexes);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.spnEdtNumIndex);
            this.Controls.Add(this.spnEdtCompositeColumn);
            this.Name = "ucAdvancedOption";
            this.Size = new System.Drawing.Size(375, 86);
            ((System.ComponentModel.ISupportInitialize)(this.spnEdtCompositeColumn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnEdtNumIndex.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cheRecomendClusteredIndexes.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Integer-only spin edit with an N00 mask.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit spnEdtCompositeColumn;
        private DevExpress.XtraEditors.SpinEdit spnEdtNumIndex;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.CheckEdit cheRecomendClusteredIndexes;
    }
}
