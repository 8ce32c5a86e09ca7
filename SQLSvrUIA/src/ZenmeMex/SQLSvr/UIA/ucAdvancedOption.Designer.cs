namespace ZenmeMex.SQLSvr.UIA
{
    partial class ucAdvancedOption
    {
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

        #region Component Designer generated code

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

        #endregion

        private DevExpress.XtraEditors.SpinEdit spnEdtCompositeColumn;
        private DevExpress.XtraEditors.SpinEdit spnEdtNumIndex;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.CheckEdit cheRecomendClusteredIndexes;
    }
}
