namespace ZenmeMex.SQLSvr.SQLWorkload
{
    partial class ucCriteriaPA
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            this.pnlPA = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lkEditInstance = new DevExpress.XtraEditors.LookUpEdit();
            this.lblPAInstance = new DevExpress.XtraEditors.LabelControl();
            this.picInstance = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.comboDatabase = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.picDatabase = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.comboDBUser = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblDBUser = new DevExpress.XtraEditors.LabelControl();
            this.picLogin = new System.Windows.Forms.PictureBox();
            this.flowLayoutPanelPA2 = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.cbbEdtPAProgram = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblPAProgram = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.cbbEdtPAClientInfo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblPAClientInfo = new DevExpress.XtraEditors.LabelControl();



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
            this.pnlPA.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lkEditInstance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInstance)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboDatabase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDatabase)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboDBUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogin)).BeginInit();
            this.flowLayoutPanelPA2.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbbEdtPAProgram.Properties)).BeginInit();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbbEdtPAClientInfo.Properties)).BeginInit();

            this.flowLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
            this.tableLayoutPanel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit3.Properties)).BeginInit();
            this.tableLayoutPanel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit2.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlPA
            // 
            this.pnlPA.AutoSize = true;
            this.pnlPA.BackColor = System.Drawing.Color.Transparent;
            this.pnlPA.ColumnCount = 1;
            this.pnlPA.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.pnlPA.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.pnlPA.Controls.Add(this.flowLayoutPanelPA2, 0, 1);
            this.pnlPA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPA.Location = new System.Drawing.Point(0, 0);
            this.pnlPA.Name = "pnlPA";
            this.pnlPA.Padding = new System.Windows.Forms.Padding(1, 3, 0, 0);
            this.pnlPA.RowCount = 2;
            this.pnlPA.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlPA.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlPA.Size = new System.Drawing.Size(867, 56);
            this.pnlPA.TabIndex = 2;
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
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(857, 24);
            this.flowLayoutPanel1.TabIndex = 49;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.Controls.Add(this.lkEditInstance, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblPAInstance, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.picInstance, 2, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(264, 24);
            this.tableLayoutPanel1.TabIndex = 57;
            // 
            // lkEditInstance
            // 
            this.lkEditInstance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lkEditInstance.Location = new System.Drawing.Point(55, 3);
            this.lkEditInstance.Name = "lkEditInstance";
            this.lkEditInstance.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lkEditInstance.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.lkEditInstance.Properties.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lkEditInstance.Properties.Appearance.Options.UseBackColor = true;
            this.lkEditInstance.Properties.Appearance.Options.UseFont = true;
            this.lkEditInstance.Properties.Appearance.Options.UseForeColor = true;
            this.lkEditInstance.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lkEditInstance.Properties.ImmediatePopup = true;
            this.lkEditInstance.Properties.NullText = "<Please Select>";
            this.lkEditInstance.Size = new System.Drawing.Size(180, 18);
            this.lkEditInstance.TabIndex = 61;
            this.lkEditInstance.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.cbbEdtPAInstance_QueryPopUp);
            this.lkEditInstance.EditValueChanged += new System.EventHandler(this.lkEditInstance_EditValueChanged);
            this.lkEditInstance.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.lkEditInstance_EditValueChanging);
            // 
            // lblPAInstance
            // 
            this.lblPAInstance.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            this.lblPAInstance.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblPAInstance.Location = new System.Drawing.Point(3, 5);
            this.lblPAInstance.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.lblPAInstance.Name = "lblPAInstance";
            this.lblPAInstance.Size = new System.Drawing.Size(46, 12);
            this.lblPAInstance.TabIndex = 50;
            this.lblPAInstance.Text = "Instance:";
            // 
            // picInstance
            // 
            this.picInstance.Image = global::ZenmeMex.SQLSvr.SQLWorkload.Properties.Resources.qso_warning_16;
            this.picInstance.Location = new System.Drawing.Point(241, 3);
            this.picInstance.Name = "picInstance";
            this.picInstance.Size = new System.Drawing.Size(18, 18);
            this.picInstance.TabIndex = 72;
            this.picInstance.TabStop = false;
            this.picInstance.Visible = false;
            this.picInstance.MouseHover += new System.EventHandler(this.picInstance_MouseHover);
            this.picInstance.MouseLeave += new System.EventHandler(this.picInstance_MouseLeave);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel2.Controls.Add(this.comboDatabase, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.labelControl1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.picDatabase, 2, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(279, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(282, 24);
            this.tableLayoutPanel2.TabIndex = 59;
            // 
            // comboDatabase
            // 
            this.comboDatabase.Location = new System.Drawing.Point(73, 3);
            this.comboDatabase.Name = "comboDatabase";
            this.comboDatabase.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.comboDatabase.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboDatabase.Properties.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.comboDatabase.Properties.Appearance.Options.UseBackColor = true;
            this.comboDatabase.Properties.Appearance.Options.UseFont = true;
            this.comboDatabase.Properties.Appearance.Options.UseForeColor = true;
            this.comboDatabase.Properties.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboDatabase.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Gray;
            this.comboDatabase.Properties.AppearanceDisabled.Options.UseFont = true;
            this.comboDatabase.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.comboDatabase.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.comboDatabase.Properties.NullText = "<Please Select>";
            this.comboDatabase.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboDatabase.Size = new System.Drawing.Size(180, 18);
            this.comboDatabase.TabIndex = 9;
            this.comboDatabase.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.comboDatabase_Popup);
            this.comboDatabase.EditValueChanged += new System.EventHandler(this.comboDatabase_EditValueChanged);
            this.comboDatabase.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.comboDatabase_EditValueChanging);
            this.comboDatabase.MouseLeave += new System.EventHandler(this.Combo_MouseLeave);
            this.comboDatabase.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Combo_MouseMove);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.Location = new System.Drawing.Point(3, 5);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(64, 13);
            this.labelControl1.TabIndex = 60;
            this.labelControl1.Text = "Database:";
            // 
            // picDatabase
            // 
            this.picDatabase.Image = global::ZenmeMex.SQLSvr.SQLWorkload.Properties.Resources.qso_warning_16;
            this.picDatabase.Location = new System.Drawing.Point(259, 3);
            this.picDatabase.Name = "picDatabase";
            this.picDatabase.Size = new System.Drawing.Size(18, 18);
            this.picDatabase.TabIndex = 73;
            this.picDatabase.TabStop = false;
            this.picDatabase.Visible = false;
            this.picDatabase.MouseHover += new System.EventHandler(this.picDatabase_MouseHover);
            this.picDatabase.MouseLeave += new System.EventHandler(this.picDatabase_MouseLeave);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel3.Controls.Add(this.comboDBUser, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblDBUser, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.picLogin, 2, 0);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(564, 0);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(281, 24);
            this.tableLayoutPanel3.TabIndex = 60;
            // 
            // comboDBUser
            // 
            this.comboDBUser.Location = new System.Drawing.Point(72, 3);
            this.comboDBUser.Name = "comboDBUser";
            this.comboDBUser.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.comboDBUser.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboDBUser.Properties.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.comboDBUser.Properties.Appearance.Options.UseBackColor = true;
            this.comboDBUser.Properties.Appearance.Options.UseFont = true;
            this.comboDBUser.Properties.Appearance.Options.UseForeColor = true;
            this.comboDBUser.Properties.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboDBUser.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Gray;
            this.comboDBUser.Properties.AppearanceDisabled.Options.UseFont = true;
            this.comboDBUser.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.comboDBUser.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.comboDBUser.Properties.NullText = "<Please Select>";
            this.comboDBUser.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboDBUser.Size = new System.Drawing.Size(180, 18);
            this.comboDBUser.TabIndex = 9;
            this.comboDBUser.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.cbbEdtPADBUser_QueryPopUp);
            this.comboDBUser.EditValueChanged += new System.EventHandler(this.comboDBUser_EditValueChanged);
            this.comboDBUser.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.comboDBUser_EditValueChanging);
            this.comboDBUser.MouseLeave += new System.EventHandler(this.Combo_MouseLeave);
            this.comboDBUser.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Combo_MouseMove);
            // 
            // lblDBUser
            // 
            this.lblDBUser.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            this.lblDBUser.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblDBUser.Location = new System.Drawing.Point(3, 5);
            this.lblDBUser.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.lblDBUser.Name = "lblDBUser";
            this.lblDBUser.Size = new System.Drawing.Size(63, 13);
            this.lblDBUser.TabIndex = 60;
            this.lblDBUser.Text = "Login Name:";
            // 
            // picLogin
            // 
            this.picLogin.Image = global::ZenmeMex.SQLSvr.SQLWorkload.Properties.Resources.qso_warning_16;
            this.picLogin.Location = new System.Drawing.Point(258, 3);
            this.picLogin.Name = "picLogin";
            this.picLogin.Size = new System.Drawing.Size(18, 18);
            this.picLogin.TabIndex = 74;
            this.picLogin.TabStop = false;
            this.picLogin.Visible = false;
            this.picLogin.MouseHover += new System.EventHandler(this.picLogin_MouseHover);
            this.picLogin.MouseLeave += new System.EventHandler(this.picLogin_MouseLeave);
            // 
            // flowLayoutPanelPA2
            // 
            this.flowLayoutPanelPA2.AutoSize = true;
            this.flowLayoutPanelPA2.Controls.Add(this.tableLayoutPanel7);
            this.flowLayoutPanelPA2.Controls.Add(this.tableLayoutPanel4);
            this.flowLayoutPanelPA2.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanelPA2.Location = new System.Drawing.Point(7, 27);
            this.flowLayoutPanelPA2.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
            this.flowLayoutPanelPA2.Name = "flowLayoutPanelPA2";
            this.flowLayoutPanelPA2.Size = new System.Drawing.Size(857, 24);
            this.flowLayoutPanelPA2.TabIndex = 48;
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.AutoSize = true;
            this.tableLayoutPanel7.ColumnCount = 2;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel7.Controls.Add(this.cbbEdtPAProgram, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.lblPAProgram, 0, 0);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel7.Location = new System.Drawing.Point(12, 0);
            this.tableLayoutPanel7.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 1;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.Size = new System.Drawing.Size(238, 24);
            this.tableLayoutPanel7.TabIndex = 58;
            // 
            // cbbEdtPAProgram
            // 
            this.cbbEdtPAProgram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbbEdtPAProgram.Location = new System.Drawing.Point(55, 3);
            this.cbbEdtPAProgram.Name = "cbbEdtPAProgram";
            this.cbbEdtPAProgram.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cbbEdtPAProgram.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbbEdtPAProgram.Properties.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.cbbEdtPAProgram.Properties.Appearance.Options.UseBackColor = true;
            this.cbbEdtPAProgram.Properties.Appearance.Options.UseFont = true;
            this.cbbEdtPAProgram.Properties.Appearance.Options.UseForeColor = true;
            this.cbbEdtPAProgram.Properties.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbbEdtPAProgram.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Gray;
            this.cbbEdtPAProgram.Properties.AppearanceDisabled.Options.UseFont = true;
            this.cbbEdtPAProgram.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cbbEdtPAProgram.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cbbEdtPAProgram.Properties.NullText = "<All>";
            this.cbbEdtPAProgram.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbbEdtPAProgram.Size = new System.Drawing.Size(180, 18);
            this.cbbEdtPAProgram.TabIndex = 9;
            this.cbbEdtPAProgram.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.cbbEdtPAProgram_QueryPopUp);
            this.cbbEdtPAProgram.EditValueChanged += new System.EventHandler(this.cbbEdtPAProgram_EditValueChanged);
            this.cbbEdtPAProgram.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.cbbEdtPAProgram_EditValueChanging);
            this.cbbEdtPAProgram.MouseLeave += new System.EventHandler(this.Combo_MouseLeave);
            this.cbbEdtPAProgram.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Combo_MouseMove);
            // 
            // lblPAProgram
            // 
            this.lblPAProgram.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            this.lblPAProgram.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblPAProgram.Location = new System.Drawing.Point(3, 5);
            this.lblPAProgram.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.lblPAProgram.Name = "lblPAProgram";
            this.lblPAProgram.Size = new System.Drawing.Size(46, 13);
            this.lblPAProgram.TabIndex = 60;
            this.lblPAProgram.Text = "Program:";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.Controls.Add(this.cbbEdtPAClientInfo, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.lblPAClientInfo, 0, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(279, 0);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(29, 0, 0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.Size = new System.Drawing.Size(244, 24);
            this.tableLayoutPanel4.TabIndex = 61;
            // 
            // cbbEdtPAClientInfo
            // 
            this.cbbEdtPAClientInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbbEdtPAClientInfo.Location = new System.Drawing.Point(61, 3);
            this.cbbEdtPAClientInfo.Name = "cbbEdtPAClientInfo";
            this.cbbEdtPAClientInfo.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cbbEdtPAClientInfo.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbbEdtPAClientInfo.Properties.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.cbbEdtPAClientInfo.Properties.Appearance.Options.UseBackColor = true;
            this.cbbEdtPAClientInfo.Properties.Appearance.Options.UseFont = true;
            this.cbbEdtPAClientInfo.Properties.Appearance.Options.UseForeColor = true;
            this.cbbEdtPAClientInfo.Properties.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbbEdtPAClientInfo.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Gray;
            this.cbbEdtPAClientInfo.Properties.AppearanceDisabled.Options.UseFont = true;
            this.cbbEdtPAClientInfo.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cbbEdtPAClientInfo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cbbEdtPAClientInfo.Properties.NullText = "<All>";
            this.cbbEdtPAClientInfo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbbEdtPAClientInfo.Size = new System.Drawing.Size(180, 18);
            this.cbbEdtPAClientInfo.TabIndex = 9;
            this.cbbEdtPAClientInfo.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.cbbEdtPAClientInfo_QueryPopUp);
            this.cbbEdtPAClientInfo.EditValueChanged += new System.EventHandler(this.cbbEdtPAClientInfo_EditValueChanged);
            this.cbbEdtPAClientInfo.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.cbbEdtPAClientInfo_EditValueChanging);
            this.cbbEdtPAClientInfo.MouseLeave += new System.EventHandler(this.Combo_MouseLeave);
            this.cbbEdtPAClientInfo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Combo_MouseMove);
            // 
            // lblPAClientInfo
            // 
            this.lblPAClientInfo.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            this.lblPAClientInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblPAClientInfo.Location = new System.Drawing.Point(3, 5);
            this.lblPAClientInfo.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.lblPAClientInfo.Name = "lblPAClientInfo";
            this.lblPAClientInfo.Size = new System.Drawing.Size(52, 13);
            this.lblPAClientInfo.TabIndex = 60;
            this.lblPAClientInfo.Text = "Client Info:";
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
            this.comboBoxEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEdit1.Size = new System.Drawing.Size(180, 18);
            this.comboBoxEdit1.TabIndex = 9;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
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
            this.comboBoxEdit3.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEdit3.Size = new System.Drawing.Size(180, 18);
            this.comboBoxEdit3.TabIndex = 9;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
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
            this.comboBoxEdit2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEdit2.Size = new System.Drawing.Size(180, 18);
            this.comboBoxEdit2.TabIndex = 9;
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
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
            // ucCriteriaPA
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.pnlPA);
            this.Name = "ucCriteriaPA";
            this.Size = new System.Drawing.Size(867, 56);
            this.pnlPA.ResumeLayout(false);
            this.pnlPA.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lkEditInstance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInstance)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboDatabase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDatabase)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboDBUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogin)).EndInit();
            this.flowLayoutPanelPA2.ResumeLayout(false);
            this.flowLayoutPanelPA2.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbbEdtPAProgram.Properties)).EndInit();
            this.tableLayoutPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbbEdtPAClientInfo.Properties)).EndInit();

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
        #region Private variable

        private System.Windows.Forms.TableLayoutPanel pnlPA;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelPA2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private DevExpress.XtraEditors.ComboBoxEdit cbbEdtPAProgram;
        private DevExpress.XtraEditors.LabelControl lblPAProgram;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private DevExpress.XtraEditors.ComboBoxEdit cbbEdtPAClientInfo;
        private DevExpress.XtraEditors.LabelControl lblPAClientInfo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.ComboBoxEdit comboDatabase;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private DevExpress.XtraEditors.ComboBoxEdit comboDBUser;
        private DevExpress.XtraEditors.LabelControl lblDBUser;

        #region Instance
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
        #endregion

        private DevExpress.XtraEditors.LookUpEdit lkEditInstance;
        private DevExpress.XtraEditors.LabelControl lblPAInstance;
        private System.Windows.Forms.PictureBox picInstance;
        private System.Windows.Forms.PictureBox picDatabase;
        private System.Windows.Forms.PictureBox picLogin;
        private DevExpress.Utils.ToolTipController toolTipController1;
        #endregion
    }
}
