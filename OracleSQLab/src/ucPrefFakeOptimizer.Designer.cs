namespace ZenmeMex.Oracle.SQLab
{
    partial class ucPrefFakeOptimizer
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.labViewoptimization = new System.Windows.Forms.Label();
            this.hpOptions = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.grpContent)).BeginInit();
            this.grpContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSpace)).BeginInit();
            this.SuspendLayout();
            // 
            // grpContent
            // 
            this.grpContent.Controls.Add(this.labViewoptimization);
            this.grpContent.Controls.Add(this.label1);
            this.grpContent.Text = "Optimizer";
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(12, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(444, 55);
            this.label1.TabIndex = 0;
            this.label1.Text = "The options for the SQL optimization process are shared between the SQL Optimizer in the Optimize SQL and the Batch Optimize SQL. The optimization settings are found under the Batch Optimize SQL options.";
            // 
            // labViewoptimization
            // 
            this.labViewoptimization.AutoSize = true;
            this.labViewoptimization.Dock = System.Windows.Forms.DockStyle.Top;
            this.labViewoptimization.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labViewoptimization.ForeColor = System.Drawing.Color.Blue;
            this.labViewoptimization.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labViewoptimization.Location = new System.Drawing.Point(12, 80);
            this.labViewoptimization.Name = "labViewoptimization";
            this.labViewoptimization.Size = new System.Drawing.Size(133, 13);
            this.labViewoptimization.TabIndex = 2;
            this.labViewoptimization.Text = "View Optimization Settings";
            this.labViewoptimization.MouseLeave += new System.EventHandler(this.labViewoptimization_MouseLeave);
            this.labViewoptimization.Click += new System.EventHandler(this.labViewoptimization_Click);
            this.labViewoptimization.MouseHover += new System.EventHandler(this.labViewoptimization_MouseHover);
            // 
            // ucPrefFakeOptimizer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ucPrefFakeOptimizer";
            ((System.ComponentModel.ISupportInitialize)(this.grpContent)).EndInit();
            this.grpContent.ResumeLayout(false);
            this.grpContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSpace)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labViewoptimization;
        private System.Windows.Forms.HelpProvider hpOptions;
    }
}
