namespace ZenmeMex.SQLSvr.SQLWorkload
{
    partial class ucCriteriaSoSSE
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlSoSSE = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.picDatabase = new System.Windows.Forms.PictureBox();
            this.comboBoxDatabase = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.picInstance = new System.Windows.Forms.PictureBox();
            this.comboBoxInstance = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblMonInstance = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.picDate = new System.Windows.Forms.PictureBox();
            this.comboxCollected = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.picTime = new System.Windows.Forms.PictureBox();
            this.comboxSnapshotTime = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblDBUser = new DevExpress.XtraEditors.LabelControl();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxEdit3 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxEdit2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.pnlSoSSE.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDatabase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxDatabase.Properties)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picInstance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxInstance.Properties)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboxCollected.Properties)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboxSnapshotTime.Properties)).BeginInit();
            this.flowLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
            this.tableLayoutPanel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit3.Properties)).BeginInit();
            this.tableLayoutPanel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit2.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlSoSSE
            // 
            this.pnlSoSSE.AutoSize = true;
            this.pnlSoSSE.BackColor = System.Drawing.Color.Transparent;
            this.pnlSoSSE.ColumnCount = 1;
            this.pnlSoSSE.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlSoSSE.Controls.Add(this.flowLayoutPanel2, 0, 1);
            this.pnlSoSSE.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.pnlSoSSE.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSoSSE.Location = new System.Drawing.Point(0, 0);
            this.pnlSoSSE.Name = "pnlSoSSE";
            this.pnlSoSSE.Padding = new System.Windows.Forms.Padding(1, 3, 0, 0);
            this.pnlSoSSE.RowCount = 3;
            this.pnlSoSSE.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlSoSSE.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlSoSSE.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.pnlSoSSE.Size = new System.Drawing.Size(947, 63);
            this.pnlSoSSE.TabIndex = 2;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel2.AutoSize = true;
            this.flowLayoutPanel2.Controls.Add(this.tableLayoutPanel4);
            this.flowLayoutPanel2.Location = new System.Drawing.Point(7, 27);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(6, 0, 12, 0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(928, 24);
            this.flowLayoutPanel2.TabIndex = 50;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.ColumnCount = 3;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel4.Controls.Add(this.picDatabase, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.comboBoxDatabase, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.labelControl3, 0, 0);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(12, 0);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.Size = new System.Drawing.Size(315, 24);
            this.tableLayoutPanel4.TabIndex = 57;
            // 
            // picDatabase
            // 
            this.picDatabase.Image = global::ZenmeMex.SQLSvr.SQLWorkload.Properties.Resources.qso_warning_16;
            this.picDatabase.Location = new System.Drawing.Point(292, 3);
            this.picDatabase.Name = "picDatabase";
            this.picDatabase.Size = new System.Drawing.Size(18, 18);
            this.picDatabase.TabIndex = 73;
            this.picDatabase.TabStop = false;
            this.picDatabase.Visible = false;
            this.picDatabase.MouseLeave += new System.EventHandler(this.picDatabase_MouseLeave);
            this.picDatabase.MouseHover += new System.EventHandler(this.picDatabase_MouseHover);
            // 
            // comboBoxDatabase
            // 
            this.comboBoxDatabase.Cursor = System.Windows.Forms.Cursors.Hand;
            this.comboBoxDatabase.Location = new System.Drawing.Point(106, 3);
            this.comboBoxDatabase.Name = "comboBoxDatabase";
            this.comboBoxDatabase.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.comboBoxDatabase.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxDatabase.Properties.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.comboBoxDatabase.Properties.Appearance.Options.UseBackColor = true;
            this.comboBoxDatabase.Properties.Appearance.Options.UseFont = true;
            this.comboBoxDatabase.Properties.Appearance.Options.UseForeColor = true;
            this.comboBoxDatabase.Properties.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxDatabase.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Gray;
            this.comboBoxDatabase.Properties.AppearanceDisabled.Options.UseFont = true;
            this.comboBoxDatabase.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.comboBoxDatabase.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.comboBoxDatabase.Properties.NullText = "<Please Select>";
            this.comboBoxDatabase.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBoxDatabase.Size = new System.Drawing.Size(180, 18);
            this.comboBoxDatabase.TabIndex = 52;
            this.comboBoxDatabase.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.cbbEdtDatabase_QueryPopUp);
            this.comboBoxDatabase.EditValueChanged += new System.EventHandler(this.comboBoxDatabase_EditValueChanged);
            this.comboBoxDatabase.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.comboBoxDatabase_EditValueChanging);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.FromArgb(1, 1, 1);
            this.labelControl3.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl3.Location = new System.Drawing.Point(3, 5);
            this.labelControl3.Margin = new System.Windows.Forms.Padding(3, 5, 2, 3);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(98, 13);
            this.labelControl3.TabIndex = 50;
            this.labelControl3.Text = "Database:                ";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.tableLayoutPanel1);
            this.flowLayoutPanel1.Controls.Add(this.tableLayoutPanel2);
            this.flowLayoutPanel1.Controls.Add(this.tableLayoutPanel3);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(7, 3);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(6, 0, 12, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(928, 24);
            this.flowLayoutPanel1.TabIndex = 49;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.Controls.Add(this.picInstance, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxInstance, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblMonInstance, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(315, 24);
            this.tableLayoutPanel1.TabIndex = 57;
            // 
            // picInstance
            // 
            this.picInstance.Image = global::ZenmeMex.SQLSvr.SQLWorkload.Properties.Resources.qso_warning_16;
            this.picInstance.Location = new System.Drawing.Point(292, 3);
            this.picInstance.Name = "picInstance";
            this.picInstance.Size = new System.Drawing.Size(18, 18);
            this.picInstance.TabIndex = 73;
            this.picInstance.TabStop = false;
            this.picInstance.Visible = false;
            this.picInstance.MouseLeave += new System.EventHandler(this.picInstance_MouseLeave);
            this.picInstance.MouseHover += new System.EventHandler(this.picInstance_MouseHover);
            // 
            // comboBoxInstance
            // 
            this.comboBoxInstance.Cursor = System.Windows.Forms.Cursors.Hand;
            this.comboBoxInstance.Location = new System.Drawing.Point(106, 3);
            this.comboBoxInstance.Name = "comboBoxInstance";
            this.comboBoxInstance.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.comboBoxInstance.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxInstance.Properties.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.comboBoxInstance.Properties.Appearance.Options.UseBackColor = true;
            this.comboBoxInstance.Properties.Appearance.Options.UseFont = true;
            this.comboBoxInstance.Properties.Appearance.Options.UseForeColor = true;
            this.comboBoxInstance.Properties.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxInstance.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Gray;
            this.comboBoxInstance.Properties.AppearanceDisabled.Options.UseFont = true;
            this.comboBoxInstance.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.comboBoxInstance.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.comboBoxInstance.Properties.NullText = "<Please Select>";
            this.comboBoxInstance.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBoxInstance.Size = new System.Drawing.Size(180, 18);
            this.comboBoxInstance.TabIndex = 51;
            this.comboBoxInstance.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.comboInstance_Popup);
            this.comboBoxInstance.EditValueChanged += new System.EventHandler(this.comboBoxInstance_EditValueChanged);
            this.comboBoxInstance.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.comboBoxInstance_EditValueChanging);
            // 
            // lblMonInstance
            // 
            this.lblMonInstance.Appearance.ForeColor = System.Drawing.Color.FromArgb(1, 1, 1);
            this.lblMonInstance.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblMonInstance.Location = new System.Drawing.Point(3, 5);
            this.lblMonInstance.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.lblMonInstance.Name = "lblMonInstance";
            this.lblMonInstance.Size = new System.Drawing.Size(97, 13);
            this.lblMonInstance.TabIndex = 50;
            this.lblMonInstance.Text = "Monitored Instance:";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel2.Controls.Add(this.picDate, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.comboxCollected, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.labelControl1, 0, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(339, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(289, 24);
            this.tableLayoutPanel2.TabIndex = 59;
            // 
            // picDate
            // 
            this.picDate.Image = global::ZenmeMex.SQLSvr.SQLWorkload.Properties.Resources.qso_warning_16;
            this.picDate.Location = new System.Drawing.Point(266, 3);
            this.picDate.Name = "picDate";
            this.picDate.Size = new System.Drawing.Size(18, 18);
            this.picDate.TabIndex = 73;
            this.picDate.TabStop = false;
            this.picDate.Visible = false;
            this.picDate.MouseLeave += new System.EventHandler(this.picDate_MouseLeave);
            this.picDate.MouseHover += new System.EventHandler(this.picDate_MouseHover);
            // 
            // comboxCollected
            // 
            this.comboxCollected.Cursor = System.Windows.Forms.Cursors.Hand;
            this.comboxCollected.Location = new System.Drawing.Point(83, 3);
            this.comboxCollected.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.comboxCollected.Name = "comboxCollected";
            this.comboxCollected.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.comboxCollected.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.comboxCollected.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboxCollected.Properties.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.comboxCollected.Properties.Appearance.Options.UseBackColor = true;
            this.comboxCollected.Properties.Appearance.Options.UseFont = true;
            this.comboxCollected.Properties.Appearance.Options.UseForeColor = true;
            this.comboxCollected.Properties.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboxCollected.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Gray;
            this.comboxCollected.Properties.AppearanceDisabled.Options.UseFont = true;
            this.comboxCollected.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.comboxCollected.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.comboxCollected.Properties.DisplayFormat.FormatString = "D";
            this.comboxCollected.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.comboxCollected.Properties.EditFormat.FormatString = "d";
            this.comboxCollected.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.comboxCollected.Properties.NullText = "<Please Select>";
            this.comboxCollected.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboxCollected.Size = new System.Drawing.Size(180, 18);
            this.comboxCollected.TabIndex = 61;
            this.comboxCollected.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.comboxCollected_QueryPopUp);
            this.comboxCollected.EditValueChanged += new System.EventHandler(this.dateEditCollected_EditValueChanged);
            this.comboxCollected.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.dateEditCollected_EditValueChanging);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(1, 1, 1);
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl1.Location = new System.Drawing.Point(3, 5);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(74, 13);
            this.labelControl1.TabIndex = 60;
            this.labelControl1.Text = "Date Collected:";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel3.Controls.Add(this.picTime, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.comboxSnapshotTime, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblDBUser, 0, 0);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(640, 0);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(288, 24);
            this.tableLayoutPanel3.TabIndex = 60;
            // 
            // picTime
            // 
            this.picTime.Image = global::ZenmeMex.SQLSvr.SQLWorkload.Properties.Resources.qso_warning_16;
            this.picTime.Location = new System.Drawing.Point(265, 3);
            this.picTime.Name = "picTime";
            this.picTime.Size = new System.Drawing.Size(18, 18);
            this.picTime.TabIndex = 73;
            this.picTime.TabStop = false;
            this.picTime.Visible = false;
            this.picTime.MouseLeave += new System.EventHandler(this.picTime_MouseLeave);
            this.picTime.MouseHover += new System.EventHandler(this.picTime_MouseHover);
            // 
            // comboxSnapshotTime
            // 
            this.comboxSnapshotTime.Cursor = System.Windows.Forms.Cursors.Hand;
            this.comboxSnapshotTime.Location = new System.Drawing.Point(82, 3);
            this.comboxSnapshotTime.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.comboxSnapshotTime.Name = "comboxSnapshotTime";
            this.comboxSnapshotTime.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.comboxSnapshotTime.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.comboxSnapshotTime.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboxSnapshotTime.Properties.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.comboxSnapshotTime.Properties.Appearance.Options.UseBackColor = true;
            this.comboxSnapshotTime.Properties.Appearance.Options.UseFont = true;
            this.comboxSnapshotTime.Properties.Appearance.Options.UseForeColor = true;
            this.comboxSnapshotTime.Properties.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboxSnapshotTime.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Gray;
            this.comboxSnapshotTime.Properties.AppearanceDisabled.Options.UseFont = true;
            this.comboxSnapshotTime.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.comboxSnapshotTime.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.comboxSnapshotTime.Properties.DisplayFormat.FormatString = "D";
            this.comboxSnapshotTime.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.comboxSnapshotTime.Properties.EditFormat.FormatString = "d";
            this.comboxSnapshotTime.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.comboxSnapshotTime.Properties.NullText = "<Please Select>";
            this.comboxSnapshotTime.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboxSnapshotTime.Size = new System.Drawing.Size(180, 18);
            this.comboxSnapshotTime.TabIndex = 62;
            this.comboxSnapshotTime.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.cbbEdtSnapshotTime_QueryPopUp);
            this.comboxSnapshotTime.EditValueChanged += new System.EventHandler(this.dateEditSnapshotTime_EditValueChanged);
            this.comboxSnapshotTime.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.dateEditSnapshotTime_EditValueChanging);
            // 
            // lblDBUser
            // 
            this.lblDBUser.Appearance.ForeColor = System.Drawing.Color.FromArgb(1, 1, 1);
            this.lblDBUser.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblDBUser.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDBUser.Location = new System.Drawing.Point(3, 5);
            this.lblDBUser.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.lblDBUser.Name = "lblDBUser";
            this.lblDBUser.Size = new System.Drawing.Size(73, 13);
            this.lblDBUser.TabIndex = 60;
            this.lblDBUser.Text = "Time Collected:";
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel3.AutoSize = true;
            this.flowLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel3.Controls.Add(this.tableLayoutPanel5);
            this.flowLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(200, 100);
            this.flowLayoutPanel3.TabIndex = 0;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.AutoSize = true;
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.Controls.Add(this.comboBoxEdit1, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.labelControl2, 0, 0);
            this.tableLayoutPanel5.Location = new System.Drawing.Point(12, 0);
            this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(238, 24);
            this.tableLayoutPanel5.TabIndex = 58;
            // 
            // comboBoxEdit1
            // 
            this.comboBoxEdit1.Location = new System.Drawing.Point(3, 3);
            this.comboBoxEdit1.Name = "comboBoxEdit1";
            this.comboBoxEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.comboBoxEdit1.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxEdit1.Properties.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.comboBoxEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.comboBoxEdit1.Properties.Appearance.Options.UseFont = true;
            this.comboBoxEdit1.Properties.Appearance.Options.UseForeColor = true;
            this.comboBoxEdit1.Properties.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxEdit1.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Gray;
            this.comboBoxEdit1.Properties.AppearanceDisabled.Options.UseFont = true;
            this.comboBoxEdit1.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.comboBoxEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.comboBoxEdit1.Properties.NullText = "<All>";
            this.comboBoxEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBoxEdit1.Size = new System.Drawing.Size(180, 18);
            this.comboBoxEdit1.TabIndex = 9;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(1, 1, 1);
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl2.Location = new System.Drawing.Point(189, 5);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(46, 13);
            this.labelControl2.TabIndex = 60;
            this.labelControl2.Text = "Program:";
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.AutoSize = true;
            this.tableLayoutPanel8.ColumnCount = 2;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel8.Controls.Add(this.comboBoxEdit3, 0, 0);
            this.tableLayoutPanel8.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel8.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 1;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel8.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel8.TabIndex = 0;
            // 
            // comboBoxEdit3
            // 
            this.comboBoxEdit3.Location = new System.Drawing.Point(3, 3);
            this.comboBoxEdit3.Name = "comboBoxEdit3";
            this.comboBoxEdit3.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.comboBoxEdit3.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxEdit3.Properties.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.comboBoxEdit3.Properties.Appearance.Options.UseBackColor = true;
            this.comboBoxEdit3.Properties.Appearance.Options.UseFont = true;
            this.comboBoxEdit3.Properties.Appearance.Options.UseForeColor = true;
            this.comboBoxEdit3.Properties.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxEdit3.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Gray;
            this.comboBoxEdit3.Properties.AppearanceDisabled.Options.UseFont = true;
            this.comboBoxEdit3.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.comboBoxEdit3.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.comboBoxEdit3.Properties.NullText = "<All>";
            this.comboBoxEdit3.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBoxEdit3.Size = new System.Drawing.Size(180, 18);
            this.comboBoxEdit3.TabIndex = 9;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.ForeColor = System.Drawing.Color.FromArgb(1, 1, 1);
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl4.Location = new System.Drawing.Point(3, 5);
            this.labelControl4.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(52, 13);
            this.labelControl4.TabIndex = 60;
            this.labelControl4.Text = "Client Info:";
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.AutoSize = true;
            this.tableLayoutPanel9.ColumnCount = 2;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel9.Controls.Add(this.comboBoxEdit2, 0, 0);
            this.tableLayoutPanel9.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel9.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.RowCount = 1;
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel9.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel9.TabIndex = 0;
            // 
            // comboBoxEdit2
            // 
            this.comboBoxEdit2.Location = new System.Drawing.Point(3, 3);
            this.comboBoxEdit2.Name = "comboBoxEdit2";
            this.comboBoxEdit2.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.comboBoxEdit2.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxEdit2.Properties.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.comboBoxEdit2.Properties.Appearance.Options.UseBackColor = true;
            this.comboBoxEdit2.Properties.Appearance.Options.UseFont = true;
            this.comboBoxEdit2.Properties.Appearance.Options.UseForeColor = true;
            this.comboBoxEdit2.Properties.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxEdit2.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Gray;
            this.comboBoxEdit2.Properties.AppearanceDisabled.Options.UseFont = true;
            this.comboBoxEdit2.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.comboBoxEdit2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.comboBoxEdit2.Properties.NullText = "<All>";
            this.comboBoxEdit2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBoxEdit2.Size = new System.Drawing.Size(180, 18);
            this.comboBoxEdit2.TabIndex = 9;
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.ForeColor = System.Drawing.Color.FromArgb(1, 1, 1);
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl5.Location = new System.Drawing.Point(3, 5);
            this.labelControl5.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(52, 13);
            this.labelControl5.TabIndex = 60;
            this.labelControl5.Text = "Client Info:";
            // 
            // toolTipController1
            // 
            this.toolTipController1.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // ucCriteriaSoSSE
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.pnlSoSSE);
            this.Name = "ucCriteriaSoSSE";
            this.Size = new System.Drawing.Size(947, 63);
            this.pnlSoSSE.ResumeLayout(false);
            this.pnlSoSSE.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDatabase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxDatabase.Properties)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picInstance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxInstance.Properties)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboxCollected.Properties)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboxSnapshotTime.Properties)).EndInit();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
            this.tableLayoutPanel8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit3.Properties)).EndInit();
            this.tableLayoutPanel9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit2.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel pnlSoSSE;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private DevExpress.XtraEditors.LabelControl lblDBUser;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit2;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl lblMonInstance;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxInstance;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxDatabase;
        private DevExpress.XtraEditors.ComboBoxEdit comboxSnapshotTime;
        private DevExpress.XtraEditors.ComboBoxEdit comboxCollected;
        private System.Windows.Forms.PictureBox picDatabase;
        private System.Windows.Forms.PictureBox picInstance;
        private System.Windows.Forms.PictureBox picDate;
        private System.Windows.Forms.PictureBox picTime;
        private DevExpress.Utils.ToolTipController toolTipController1;
    }
}
