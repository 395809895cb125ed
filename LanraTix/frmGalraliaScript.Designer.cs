namespace LanraTix
{
    partial class frmGalraliaScript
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

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGalraliaScript));
            this.lblCustomerNr = new System.Windows.Forms.Label();
            this.txtCustomerNr = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.lblSelectScript = new System.Windows.Forms.Label();
            this.lblFolderSaveFile = new System.Windows.Forms.Label();
            this.txtFolderSaveFile = new System.Windows.Forms.TextBox();
            this.btnFileExportBrowse = new System.Windows.Forms.Button();
            this.chkboxOpenFile = new System.Windows.Forms.CheckBox();
            this.lblExportFormat = new System.Windows.Forms.Label();
            this.panelExportFormat = new System.Windows.Forms.Panel();
            this.radExportFormatExcel = new System.Windows.Forms.RadioButton();
            this.radExportFormatCsvText = new System.Windows.Forms.RadioButton();
            this.lblFieldSeperator = new System.Windows.Forms.Label();
            this.txtFieldSeperator = new System.Windows.Forms.TextBox();
            this.lblSystemDbNumberText = new System.Windows.Forms.Label();
            this.lblSystemDbNumberDigit = new System.Windows.Forms.Label();
            this.lblSelectCompanyDb = new System.Windows.Forms.Label();
            this.cmbboxClientDatabase = new System.Windows.Forms.ComboBox();
            this.btnRun = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.btnLogIn = new System.Windows.Forms.Button();
            this.lblServer = new System.Windows.Forms.Label();
            this.lblInstans = new System.Windows.Forms.Label();
            this.lblServername = new System.Windows.Forms.Label();
            this.lblInstansName = new System.Windows.Forms.Label();
            this.ofdGalraliaIni = new System.Windows.Forms.OpenFileDialog();
            this.btnGetScripts = new System.Windows.Forms.Button();
            this.ofdBRANELIAAssc = new System.Windows.Forms.OpenFileDialog();
            this.chkboxUseSQLlogin = new System.Windows.Forms.CheckBox();
            this.lblSqlLoginName = new System.Windows.Forms.Label();
            this.lblSqlLoginPassword = new System.Windows.Forms.Label();
            this.txtSqlLoginName = new System.Windows.Forms.TextBox();
            this.txtSqlLoginPassword = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnMultiSelect = new System.Windows.Forms.Button();
            this.lstBoxMultiSelect = new System.Windows.Forms.ListBox();
            this.chkboxMultiSelectBases = new System.Windows.Forms.CheckBox();
            this.lblMultiSelectDescription = new System.Windows.Forms.Label();
            this.radUTF8 = new System.Windows.Forms.RadioButton();
            this.radAnsi = new System.Windows.Forms.RadioButton();
            this.chkboxUseWinLogin = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panelExportFormat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCustomerNr
            // 
            this.lblCustomerNr.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblCustomerNr.AutoSize = true;
            this.lblCustomerNr.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCustomerNr.Location = new System.Drawing.Point(435, 55);
            this.lblCustomerNr.Name = "lblCustomerNr";
            this.lblCustomerNr.Size = new System.Drawing.Size(92, 18);
            this.lblCustomerNr.TabIndex = 25;
            this.lblCustomerNr.Text = "Customer #:";
            // 
            // txtCustomerNr
            // 
            this.txtCustomerNr.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.txtCustomerNr.Location = new System.Drawing.Point(528, 52);
            this.txtCustomerNr.Name = "txtCustomerNr";
            this.txtCustomerNr.Size = new System.Drawing.Size(81, 20);
            this.txtCustomerNr.TabIndex = 26;
            this.txtCustomerNr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCustomerNr_KeyPress);
            // 
            // lblPassword
            // 
            this.lblPassword.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblPassword.AutoSize = true;
            this.lblPassword.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPassword.Location = new System.Drawing.Point(435, 80);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(90, 18);
            this.lblPassword.TabIndex = 27;
            this.lblPassword.Text = "Password #:";
            // 
            // txtPassword
            // 
            this.txtPassword.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.txtPassword.Location = new System.Drawing.Point(528, 77);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(81, 20);
            this.txtPassword.TabIndex = 28;
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPassword_KeyPress);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Cursor = System.Windows.Forms.Cursors.Default;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.dataGridView1.Location = new System.Drawing.Point(30, 176);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridView1.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.dataGridView1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.ShowEditingIcon = false;
            this.dataGridView1.Size = new System.Drawing.Size(1016, 185);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.Visible = false;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.CellClickCheckScript);
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.SelectionChanged);
            // 
            // lblSelectScript
            // 
            this.lblSelectScript.AutoSize = true;
            this.lblSelectScript.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectScript.Location = new System.Drawing.Point(30, 158);
            this.lblSelectScript.Name = "lblSelectScript";
            this.lblSelectScript.Size = new System.Drawing.Size(90, 18);
            this.lblSelectScript.TabIndex = 30;
            this.lblSelectScript.Text = "Select script:";
            this.lblSelectScript.Visible = false;
            // 
            // lblFolderSaveFile
            // 
            this.lblFolderSaveFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFolderSaveFile.AutoSize = true;
            this.lblFolderSaveFile.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFolderSaveFile.Location = new System.Drawing.Point(415, 379);
            this.lblFolderSaveFile.Name = "lblFolderSaveFile";
            this.lblFolderSaveFile.Size = new System.Drawing.Size(190, 18);
            this.lblFolderSaveFile.TabIndex = 31;
            this.lblFolderSaveFile.Text = "Folder for saving export file:";
            this.lblFolderSaveFile.Visible = false;
            // 
            // txtFolderSaveFile
            // 
            this.txtFolderSaveFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFolderSaveFile.Location = new System.Drawing.Point(607, 379);
            this.txtFolderSaveFile.Name = "txtFolderSaveFile";
            this.txtFolderSaveFile.Size = new System.Drawing.Size(394, 20);
            this.txtFolderSaveFile.TabIndex = 32;
            this.txtFolderSaveFile.Visible = false;
            // 
            // btnFileExportBrowse
            // 
            this.btnFileExportBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFileExportBrowse.Location = new System.Drawing.Point(1007, 378);
            this.btnFileExportBrowse.Name = "btnFileExportBrowse";
            this.btnFileExportBrowse.Size = new System.Drawing.Size(36, 22);
            this.btnFileExportBrowse.TabIndex = 33;
            this.btnFileExportBrowse.Text = "...";
            this.btnFileExportBrowse.UseVisualStyleBackColor = true;
            this.btnFileExportBrowse.Visible = false;
            this.btnFileExportBrowse.Click += new System.EventHandler(this.btnFileExportBrowse_Click);
            // 
            // chkboxOpenFile
            // 
            this.chkboxOpenFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkboxOpenFile.AutoSize = true;
            this.chkboxOpenFile.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkboxOpenFile.Location = new System.Drawing.Point(607, 440);
            this.chkboxOpenFile.Name = "chkboxOpenFile";
            this.chkboxOpenFile.Size = new System.Drawing.Size(84, 22);
            this.chkboxOpenFile.TabIndex = 34;
            this.chkboxOpenFile.Text = "Open file";
            this.chkboxOpenFile.UseVisualStyleBackColor = true;
            this.chkboxOpenFile.Visible = false;
            // 
            // lblExportFormat
            // 
            this.lblExportFormat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblExportFormat.AutoSize = true;
            this.lblExportFormat.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExportFormat.Location = new System.Drawing.Point(501, 412);
            this.lblExportFormat.Name = "lblExportFormat";
            this.lblExportFormat.Size = new System.Drawing.Size(104, 18);
            this.lblExportFormat.TabIndex = 36;
            this.lblExportFormat.Text = "Export format:";
            this.lblExportFormat.Visible = false;
            // 
            // panelExportFormat
            // 
            this.panelExportFormat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelExportFormat.Controls.Add(this.radExportFormatExcel);
            this.panelExportFormat.Controls.Add(this.radExportFormatCsvText);
            this.panelExportFormat.Location = new System.Drawing.Point(607, 405);
            this.panelExportFormat.Name = "panelExportFormat";
            this.panelExportFormat.Size = new System.Drawing.Size(167, 29);
            this.panelExportFormat.TabIndex = 100;
            this.panelExportFormat.Visible = false;
            // 
            // radExportFormatExcel
            // 
            this.radExportFormatExcel.AutoSize = true;
            this.radExportFormatExcel.Checked = true;
            this.radExportFormatExcel.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radExportFormatExcel.Location = new System.Drawing.Point(3, 5);
            this.radExportFormatExcel.Name = "radExportFormatExcel";
            this.radExportFormatExcel.Size = new System.Drawing.Size(59, 22);
            this.radExportFormatExcel.TabIndex = 18;
            this.radExportFormatExcel.TabStop = true;
            this.radExportFormatExcel.Text = "Excel";
            this.radExportFormatExcel.UseVisualStyleBackColor = true;
            // 
            // radExportFormatCsvText
            // 
            this.radExportFormatCsvText.AutoSize = true;
            this.radExportFormatCsvText.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radExportFormatCsvText.Location = new System.Drawing.Point(65, 5);
            this.radExportFormatCsvText.Name = "radExportFormatCsvText";
            this.radExportFormatCsvText.Size = new System.Drawing.Size(99, 22);
            this.radExportFormatCsvText.TabIndex = 17;
            this.radExportFormatCsvText.TabStop = true;
            this.radExportFormatCsvText.Text = "CSV / Text";
            this.radExportFormatCsvText.UseVisualStyleBackColor = true;
            this.radExportFormatCsvText.CheckedChanged += new System.EventHandler(this.radExportFormatCsvText_CheckedChanged);
            // 
            // lblFieldSeperator
            // 
            this.lblFieldSeperator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFieldSeperator.AutoSize = true;
            this.lblFieldSeperator.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFieldSeperator.Location = new System.Drawing.Point(784, 410);
            this.lblFieldSeperator.Name = "lblFieldSeperator";
            this.lblFieldSeperator.Size = new System.Drawing.Size(192, 18);
            this.lblFieldSeperator.TabIndex = 101;
            this.lblFieldSeperator.Text = "User defined field seperator:";
            this.lblFieldSeperator.Visible = false;
            // 
            // txtFieldSeperator
            // 
            this.txtFieldSeperator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFieldSeperator.Enabled = false;
            this.txtFieldSeperator.Location = new System.Drawing.Point(980, 410);
            this.txtFieldSeperator.Name = "txtFieldSeperator";
            this.txtFieldSeperator.Size = new System.Drawing.Size(60, 20);
            this.txtFieldSeperator.TabIndex = 102;
            this.txtFieldSeperator.Visible = false;
            // 
            // lblSystemDbNumberText
            // 
            this.lblSystemDbNumberText.AutoSize = true;
            this.lblSystemDbNumberText.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSystemDbNumberText.Location = new System.Drawing.Point(30, 79);
            this.lblSystemDbNumberText.Name = "lblSystemDbNumberText";
            this.lblSystemDbNumberText.Size = new System.Drawing.Size(122, 18);
            this.lblSystemDbNumberText.TabIndex = 103;
            this.lblSystemDbNumberText.Text = "Systemdatabase:";
            this.lblSystemDbNumberText.Visible = false;
            // 
            // lblSystemDbNumberDigit
            // 
            this.lblSystemDbNumberDigit.AutoSize = true;
            this.lblSystemDbNumberDigit.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSystemDbNumberDigit.Location = new System.Drawing.Point(161, 79);
            this.lblSystemDbNumberDigit.Name = "lblSystemDbNumberDigit";
            this.lblSystemDbNumberDigit.Size = new System.Drawing.Size(40, 18);
            this.lblSystemDbNumberDigit.TabIndex = 104;
            this.lblSystemDbNumberDigit.Text = "0000";
            this.lblSystemDbNumberDigit.Visible = false;
            // 
            // lblSelectCompanyDb
            // 
            this.lblSelectCompanyDb.AutoSize = true;
            this.lblSelectCompanyDb.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectCompanyDb.Location = new System.Drawing.Point(320, 39);
            this.lblSelectCompanyDb.Name = "lblSelectCompanyDb";
            this.lblSelectCompanyDb.Size = new System.Drawing.Size(181, 18);
            this.lblSelectCompanyDb.TabIndex = 105;
            this.lblSelectCompanyDb.Text = "Select company database:";
            this.lblSelectCompanyDb.Visible = false;
            // 
            // cmbboxClientDatabase
            // 
            this.cmbboxClientDatabase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbboxClientDatabase.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbboxClientDatabase.FormattingEnabled = true;
            this.cmbboxClientDatabase.Location = new System.Drawing.Point(320, 62);
            this.cmbboxClientDatabase.MaxDropDownItems = 20;
            this.cmbboxClientDatabase.Name = "cmbboxClientDatabase";
            this.cmbboxClientDatabase.Size = new System.Drawing.Size(281, 26);
            this.cmbboxClientDatabase.TabIndex = 106;
            this.cmbboxClientDatabase.Visible = false;
            this.cmbboxClientDatabase.SelectedIndexChanged += new System.EventHandler(this.cmbboxClientDatabase_SelectedIndexChanged);
            // 
            // btnRun
            // 
            this.btnRun.Enabled = false;
            this.btnRun.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRun.Location = new System.Drawing.Point(30, 374);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(95, 28);
            this.btnRun.TabIndex = 107;
            this.btnRun.Text = "Run";
            this.btnRun.UseVisualStyleBackColor = true;
            this.btnRun.Visible = false;
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // btnLogIn
            // 
            this.btnLogIn.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnLogIn.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLogIn.Location = new System.Drawing.Point(615, 62);
            this.btnLogIn.Name = "btnLogIn";
            this.btnLogIn.Size = new System.Drawing.Size(80, 28);
            this.btnLogIn.TabIndex = 108;
            this.btnLogIn.Text = "Log in";
            this.btnLogIn.UseVisualStyleBackColor = true;
            this.btnLogIn.Click += new System.EventHandler(this.btnLogIn_Click);
            // 
            // lblServer
            // 
            this.lblServer.AutoSize = true;
            this.lblServer.BackColor = System.Drawing.Color.Transparent;
            this.lblServer.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServer.Location = new System.Drawing.Point(30, 39);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size(92, 18);
            this.lblServer.TabIndex = 109;
            this.lblServer.Text = "Servername:";
            this.lblServer.Visible = false;
            // 
            // lblInstans
            // 
            this.lblInstans.AutoSize = true;
            this.lblInstans.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInstans.Location = new System.Drawing.Point(30, 59);
            this.lblInstans.Name = "lblInstans";
            this.lblInstans.Size = new System.Drawing.Size(62, 18);
            this.lblInstans.TabIndex = 110;
            this.lblInstans.Text = "Instans:";
            this.lblInstans.Visible = false;
            // 
            // lblServername
            // 
            this.lblServername.AutoSize = true;
            this.lblServername.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServername.Location = new System.Drawing.Point(161, 39);
            this.lblServername.Name = "lblServername";
            this.lblServername.Size = new System.Drawing.Size(40, 18);
            this.lblServername.TabIndex = 111;
            this.lblServername.Text = "0000";
            this.lblServername.Visible = false;
            // 
            // lblInstansName
            // 
            this.lblInstansName.AutoSize = true;
            this.lblInstansName.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInstansName.Location = new System.Drawing.Point(161, 59);
            this.lblInstansName.Name = "lblInstansName";
            this.lblInstansName.Size = new System.Drawing.Size(40, 18);
            this.lblInstansName.TabIndex = 112;
            this.lblInstansName.Text = "0000";
            this.lblInstansName.Visible = false;
            // 
            // ofdGalraliaIni
            // 
            this.ofdGalraliaIni.DefaultExt = "*.ini";
            this.ofdGalraliaIni.FileName = "*.ini";
            this.ofdGalraliaIni.InitialDirectory = "C:\\Users\\Public\\Public Galralia\\Galralia";
            this.ofdGalraliaIni.Title = "Open Galralia.ini";
            this.ofdGalraliaIni.FileOk += new System.ComponentModel.CancelEventHandler(this.openGalraliaIni);
            // 
            // btnGetScripts
            // 
            this.btnGetScripts.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGetScripts.Location = new System.Drawing.Point(30, 105);
            this.btnGetScripts.Name = "btnGetScripts";
            this.btnGetScripts.Size = new System.Drawing.Size(90, 28);
            this.btnGetScripts.TabIndex = 113;
            this.btnGetScripts.Text = "Get scripts";
            this.btnGetScripts.UseVisualStyleBackColor = true;
            this.btnGetScripts.Visible = false;
            this.btnGetScripts.Click += new System.EventHandler(this.btnGetScripts_Click);
            // 
            // ofdBRANELIAAssc
            // 
            this.ofdBRANELIAAssc.DefaultExt = "ssc";
            this.ofdBRANELIAAssc.FileName = ".ssc";
            this.ofdBRANELIAAssc.InitialDirectory = "C:\\ProgramData\\Galbemex\\Avendo\\Config";
            this.ofdBRANELIAAssc.Title = "Open SPCSA.ssc";
            // 
            // chkboxUseSQLlogin
            // 
            this.chkboxUseSQLlogin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkboxUseSQLlogin.AutoSize = true;
            this.chkboxUseSQLlogin.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkboxUseSQLlogin.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkboxUseSQLlogin.Location = new System.Drawing.Point(811, 22);
            this.chkboxUseSQLlogin.Name = "chkboxUseSQLlogin";
            this.chkboxUseSQLlogin.Size = new System.Drawing.Size(91, 17);
            this.chkboxUseSQLlogin.TabIndex = 114;
            this.chkboxUseSQLlogin.Text = "Use SQL login";
            this.chkboxUseSQLlogin.UseVisualStyleBackColor = true;
            this.chkboxUseSQLlogin.CheckedChanged += new System.EventHandler(this.chkboxUseSQLlogin_CheckedChanged);
            // 
            // lblSqlLoginName
            // 
            this.lblSqlLoginName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSqlLoginName.AutoSize = true;
            this.lblSqlLoginName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSqlLoginName.Location = new System.Drawing.Point(811, 52);
            this.lblSqlLoginName.Name = "lblSqlLoginName";
            this.lblSqlLoginName.Size = new System.Drawing.Size(55, 13);
            this.lblSqlLoginName.TabIndex = 115;
            this.lblSqlLoginName.Text = "SQL login:";
            this.lblSqlLoginName.Visible = false;
            // 
            // lblSqlLoginPassword
            // 
            this.lblSqlLoginPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSqlLoginPassword.AutoSize = true;
            this.lblSqlLoginPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSqlLoginPassword.Location = new System.Drawing.Point(811, 92);
            this.lblSqlLoginPassword.Name = "lblSqlLoginPassword";
            this.lblSqlLoginPassword.Size = new System.Drawing.Size(79, 13);
            this.lblSqlLoginPassword.TabIndex = 116;
            this.lblSqlLoginPassword.Text = "SQL password:";
            this.lblSqlLoginPassword.Visible = false;
            // 
            // txtSqlLoginName
            // 
            this.txtSqlLoginName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSqlLoginName.Location = new System.Drawing.Point(811, 65);
            this.txtSqlLoginName.Name = "txtSqlLoginName";
            this.txtSqlLoginName.Size = new System.Drawing.Size(176, 20);
            this.txtSqlLoginName.TabIndex = 117;
            this.txtSqlLoginName.Visible = false;
            // 
            // txtSqlLoginPassword
            // 
            this.txtSqlLoginPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSqlLoginPassword.Location = new System.Drawing.Point(811, 105);
            this.txtSqlLoginPassword.Name = "txtSqlLoginPassword";
            this.txtSqlLoginPassword.PasswordChar = '*';
            this.txtSqlLoginPassword.Size = new System.Drawing.Size(176, 20);
            this.txtSqlLoginPassword.TabIndex = 118;
            this.txtSqlLoginPassword.UseSystemPasswordChar = true;
            this.txtSqlLoginPassword.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(106, 27);
            this.pictureBox1.TabIndex = 119;
            this.pictureBox1.TabStop = false;
            // 
            // btnMultiSelect
            // 
            this.btnMultiSelect.Location = new System.Drawing.Point(30, 375);
            this.btnMultiSelect.Name = "btnMultiSelect";
            this.btnMultiSelect.Size = new System.Drawing.Size(195, 28);
            this.btnMultiSelect.TabIndex = 120;
            this.btnMultiSelect.Text = "Run script on selected databases";
            this.btnMultiSelect.UseVisualStyleBackColor = true;
            this.btnMultiSelect.Visible = false;
            this.btnMultiSelect.Click += new System.EventHandler(this.btnMultiSelect_Click);
            // 
            // lstBoxMultiSelect
            // 
            this.lstBoxMultiSelect.FormattingEnabled = true;
            this.lstBoxMultiSelect.Location = new System.Drawing.Point(320, 84);
            this.lstBoxMultiSelect.Name = "lstBoxMultiSelect";
            this.lstBoxMultiSelect.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstBoxMultiSelect.Size = new System.Drawing.Size(278, 69);
            this.lstBoxMultiSelect.TabIndex = 122;
            this.lstBoxMultiSelect.Visible = false;
            // 
            // chkboxMultiSelectBases
            // 
            this.chkboxMultiSelectBases.AutoSize = true;
            this.chkboxMultiSelectBases.Location = new System.Drawing.Point(607, 60);
            this.chkboxMultiSelectBases.Name = "chkboxMultiSelectBases";
            this.chkboxMultiSelectBases.Size = new System.Drawing.Size(142, 30);
            this.chkboxMultiSelectBases.TabIndex = 123;
            this.chkboxMultiSelectBases.Text = "More than one database\r\n(not export scripts)";
            this.chkboxMultiSelectBases.UseVisualStyleBackColor = true;
            this.chkboxMultiSelectBases.Visible = false;
            this.chkboxMultiSelectBases.CheckedChanged += new System.EventHandler(this.chkboxMultiSelectBases_CheckedChanged);
            // 
            // lblMultiSelectDescription
            // 
            this.lblMultiSelectDescription.AutoSize = true;
            this.lblMultiSelectDescription.Location = new System.Drawing.Point(322, 68);
            this.lblMultiSelectDescription.Name = "lblMultiSelectDescription";
            this.lblMultiSelectDescription.Size = new System.Drawing.Size(210, 13);
            this.lblMultiSelectDescription.TabIndex = 124;
            this.lblMultiSelectDescription.Text = "Click and use shift/ctrl to select databases:";
            this.lblMultiSelectDescription.Visible = false;
            // 
            // radUTF8
            // 
            this.radUTF8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radUTF8.AutoSize = true;
            this.radUTF8.Checked = true;
            this.radUTF8.Location = new System.Drawing.Point(906, 436);
            this.radUTF8.Name = "radUTF8";
            this.radUTF8.Size = new System.Drawing.Size(55, 17);
            this.radUTF8.TabIndex = 125;
            this.radUTF8.TabStop = true;
            this.radUTF8.Text = "UTF-8";
            this.radUTF8.UseVisualStyleBackColor = true;
            this.radUTF8.Visible = false;
            this.radUTF8.CheckedChanged += new System.EventHandler(this.radUTF8_CheckedChanged);
            // 
            // radAnsi
            // 
            this.radAnsi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radAnsi.AutoSize = true;
            this.radAnsi.Location = new System.Drawing.Point(964, 436);
            this.radAnsi.Name = "radAnsi";
            this.radAnsi.Size = new System.Drawing.Size(77, 17);
            this.radAnsi.TabIndex = 126;
            this.radAnsi.Text = "ANSI 1252";
            this.radAnsi.UseVisualStyleBackColor = true;
            this.radAnsi.Visible = false;
            this.radAnsi.CheckedChanged += new System.EventHandler(this.radAnsi_CheckedChanged);
            // 
            // chkboxUseWinLogin
            // 
            this.chkboxUseWinLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkboxUseWinLogin.AutoSize = true;
            this.chkboxUseWinLogin.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkboxUseWinLogin.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkboxUseWinLogin.Location = new System.Drawing.Point(909, 22);
            this.chkboxUseWinLogin.Name = "chkboxUseWinLogin";
            this.chkboxUseWinLogin.Size = new System.Drawing.Size(137, 17);
            this.chkboxUseWinLogin.TabIndex = 128;
            this.chkboxUseWinLogin.Text = "Use Win authentication";
            this.chkboxUseWinLogin.UseVisualStyleBackColor = true;
            this.chkboxUseWinLogin.CheckedChanged += new System.EventHandler(this.chkboxUseWinLogin_CheckedChanged);
            // 
            // frmGalraliaScript
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.ClientSize = new System.Drawing.Size(1076, 655);
            this.Controls.Add(this.chkboxUseWinLogin);
            this.Controls.Add(this.radAnsi);
            this.Controls.Add(this.radUTF8);
            this.Controls.Add(this.lblMultiSelectDescription);
            this.Controls.Add(this.chkboxMultiSelectBases);
            this.Controls.Add(this.lstBoxMultiSelect);
            this.Controls.Add(this.btnMultiSelect);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblServer);
            this.Controls.Add(this.txtSqlLoginPassword);
            this.Controls.Add(this.txtSqlLoginName);
            this.Controls.Add(this.lblSqlLoginPassword);
            this.Controls.Add(this.lblSqlLoginName);
            this.Controls.Add(this.chkboxUseSQLlogin);
            this.Controls.Add(this.btnGetScripts);
            this.Controls.Add(this.lblInstansName);
            this.Controls.Add(this.lblServername);
            this.Controls.Add(this.lblInstans);
            this.Controls.Add(this.btnLogIn);
            this.Controls.Add(this.btnRun);
            this.Controls.Add(this.cmbboxClientDatabase);
            this.Controls.Add(this.lblSelectCompanyDb);
            this.Controls.Add(this.lblSystemDbNumberDigit);
            this.Controls.Add(this.lblSystemDbNumberText);
            this.Controls.Add(this.txtFieldSeperator);
            this.Controls.Add(this.lblFieldSeperator);
            this.Controls.Add(this.panelExportFormat);
            this.Controls.Add(this.lblExportFormat);
            this.Controls.Add(this.chkboxOpenFile);
            this.Controls.Add(this.btnFileExportBrowse);
            this.Controls.Add(this.txtFolderSaveFile);
            this.Controls.Add(this.lblFolderSaveFile);
            this.Controls.Add(this.lblSelectScript);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.lblCustomerNr);
            this.Controls.Add(this.txtCustomerNr);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1092, 694);
            this.Name = "frmGalraliaScript";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Galbemex Galralia Script Tool (2018.1)";
            this.Load += new System.EventHandler(this.frmGalraliaScript_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panelExportFormat.ResumeLayout(false);
            this.panelExportFormat.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblCustomerNr;
        private System.Windows.Forms.TextBox txtCustomerNr;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label lblSelectScript;
        private System.Windows.Forms.Label lblFolderSaveFile;
        private System.Windows.Forms.TextBox txtFolderSaveFile;
        private System.Windows.Forms.Button btnFileExportBrowse;
        private System.Windows.Forms.CheckBox chkboxOpenFile;
        private System.Windows.Forms.Label lblExportFormat;
        private System.Windows.Forms.Panel panelExportFormat;
        private System.Windows.Forms.RadioButton radExportFormatExcel;
        private System.Windows.Forms.RadioButton radExportFormatCsvText;
        private System.Windows.Forms.Label lblFieldSeperator;
        private System.Windows.Forms.TextBox txtFieldSeperator;
        private System.Windows.Forms.Label lblSystemDbNumberText;
        private System.Windows.Forms.Label lblSystemDbNumberDigit;
        private System.Windows.Forms.Label lblSelectCompanyDb;
        private System.Windows.Forms.ComboBox cmbboxClientDatabase;
        private System.Windows.Forms.Button btnRun;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Button btnLogIn;
        private System.Windows.Forms.Label lblServer;
        private System.Windows.Forms.Label lblInstans;
        private System.Windows.Forms.Label lblServername;
        private System.Windows.Forms.Label lblInstansName;
        private System.Windows.Forms.OpenFileDialog ofdGalraliaIni;
        private System.Windows.Forms.Button btnGetScripts;
        private System.Windows.Forms.OpenFileDialog ofdBRANELIAAssc;
        private System.Windows.Forms.CheckBox chkboxUseSQLlogin;
        private System.Windows.Forms.Label lblSqlLoginName;
        private System.Windows.Forms.Label lblSqlLoginPassword;
        private System.Windows.Forms.TextBox txtSqlLoginName;
        private System.Windows.Forms.TextBox txtSqlLoginPassword;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btnMultiSelect;
        private System.Windows.Forms.ListBox lstBoxMultiSelect;
        private System.Windows.Forms.CheckBox chkboxMultiSelectBases;
        private System.Windows.Forms.Label lblMultiSelectDescription;
        private System.Windows.Forms.RadioButton radUTF8;
        private System.Windows.Forms.RadioButton radAnsi;
        private System.Windows.Forms.CheckBox chkboxUseWinLogin;
    }
}
