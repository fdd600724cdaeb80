namespace JalvoFen.Revit.RAS.Forms
{
  partial class AreasInsertConfigurationForm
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
      this.dgData = new System.Windows.Forms.DataGridView();
      this.TableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.buttonClose = new System.Windows.Forms.Button();
      this.buttonInsertArea = new System.Windows.Forms.Button();
      this.buttonDefault = new System.Windows.Forms.Button();
      this.groupBoxConfiguration = new System.Windows.Forms.GroupBox();
      this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
      this.buttonDelete = new System.Windows.Forms.Button();
      this.dimensionPresetComboBox = new System.Windows.Forms.ComboBox();
      this.buttonSave = new System.Windows.Forms.Button();
      this.buttonSaveAs = new System.Windows.Forms.Button();
      this.buttonRename = new System.Windows.Forms.Button();
      this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
      this.textBox1 = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
      this.textBox2 = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.dgData)).BeginInit();
      this.TableLayoutPanel1.SuspendLayout();
      this.groupBoxConfiguration.SuspendLayout();
      this.tableLayoutPanel3.SuspendLayout();
      this.tableLayoutPanel4.SuspendLayout();
      this.tableLayoutPanel6.SuspendLayout();
      this.SuspendLayout();
      // 
      // dgData
      // 
      this.dgData.AllowUserToAddRows = false;
      this.dgData.AllowUserToDeleteRows = false;
      this.dgData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
      dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dgData.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
      this.dgData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
      dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Transparent;
      dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dgData.DefaultCellStyle = dataGridViewCellStyle2;
      this.dgData.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
      this.dgData.Location = new System.Drawing.Point(12, 69);
      this.dgData.MultiSelect = false;
      this.dgData.Name = "dgData";
      dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
      dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dgData.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
      this.dgData.RowHeadersWidth = 51;
      this.dgData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
      this.dgData.Size = new System.Drawing.Size(528, 184);
      this.dgData.TabIndex = 4;
      this.dgData.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgData_CellClick);
      this.dgData.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgData_CellValueChanged);
      this.dgData.ColumnAdded += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgData_ColumnAdded);
      this.dgData.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgData_CurrentCellDirtyStateChanged);
      this.dgData.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgData_MouseDown);
      // 
      // TableLayoutPanel1
      // 
      this.TableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.TableLayoutPanel1.AutoSize = true;
      this.TableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.TableLayoutPanel1.ColumnCount = 5;
      this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.TableLayoutPanel1.Controls.Add(this.buttonClose, 0, 0);
      this.TableLayoutPanel1.Controls.Add(this.buttonInsertArea, 1, 0);
      this.TableLayoutPanel1.Controls.Add(this.buttonDefault, 2, 0);
      this.TableLayoutPanel1.Location = new System.Drawing.Point(262, 257);
      this.TableLayoutPanel1.Name = "TableLayoutPanel1";
      this.TableLayoutPanel1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
      this.TableLayoutPanel1.RowCount = 1;
      this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.TableLayoutPanel1.Size = new System.Drawing.Size(278, 31);
      this.TableLayoutPanel1.TabIndex = 5;
      // 
      // buttonClose
      // 
      this.buttonClose.AutoSize = true;
      this.buttonClose.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonClose.Location = new System.Drawing.Point(195, 3);
      this.buttonClose.MinimumSize = new System.Drawing.Size(80, 23);
      this.buttonClose.Name = "buttonClose";
      this.buttonClose.Size = new System.Drawing.Size(80, 25);
      this.buttonClose.TabIndex = 1;
      this.buttonClose.Text = "Close";
      this.buttonClose.UseVisualStyleBackColor = true;
      this.buttonClose.Click += new System.EventHandler(this.buttonCancel_Click);
      // 
      // buttonInsertArea
      // 
      this.buttonInsertArea.AutoSize = true;
      this.buttonInsertArea.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.buttonInsertArea.Location = new System.Drawing.Point(102, 3);
      this.buttonInsertArea.MinimumSize = new System.Drawing.Size(80, 23);
      this.buttonInsertArea.Name = "buttonInsertArea";
      this.buttonInsertArea.Size = new System.Drawing.Size(87, 25);
      this.buttonInsertArea.TabIndex = 1;
      this.buttonInsertArea.Text = "Create Areas";
      this.buttonInsertArea.UseVisualStyleBackColor = true;
      this.buttonInsertArea.Click += new System.EventHandler(this.buttonOK_Click);
      // 
      // buttonDefault
      // 
      this.buttonDefault.AutoSize = true;
      this.buttonDefault.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.buttonDefault.Location = new System.Drawing.Point(3, 3);
      this.buttonDefault.MinimumSize = new System.Drawing.Size(80, 23);
      this.buttonDefault.Name = "buttonDefault";
      this.buttonDefault.Size = new System.Drawing.Size(93, 25);
      this.buttonDefault.TabIndex = 4;
      this.buttonDefault.Text = "Set as Default";
      this.buttonDefault.UseVisualStyleBackColor = true;
      this.buttonDefault.Visible = false;
      this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
      // 
      // groupBoxConfiguration
      // 
      this.groupBoxConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBoxConfiguration.Controls.Add(this.tableLayoutPanel3);
      this.groupBoxConfiguration.Location = new System.Drawing.Point(12, 12);
      this.groupBoxConfiguration.Name = "groupBoxConfiguration";
      this.groupBoxConfiguration.Size = new System.Drawing.Size(528, 51);
      this.groupBoxConfiguration.TabIndex = 8;
      this.groupBoxConfiguration.TabStop = false;
      this.groupBoxConfiguration.Text = "Configuration";
      // 
      // tableLayoutPanel3
      // 
      this.tableLayoutPanel3.AutoSize = true;
      this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanel3.ColumnCount = 7;
      this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel3.Controls.Add(this.buttonDelete, 2, 0);
      this.tableLayoutPanel3.Controls.Add(this.dimensionPresetComboBox, 6, 0);
      this.tableLayoutPanel3.Controls.Add(this.buttonSave, 4, 0);
      this.tableLayoutPanel3.Controls.Add(this.buttonSaveAs, 5, 0);
      this.tableLayoutPanel3.Controls.Add(this.buttonRename, 3, 0);
      this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
      this.tableLayoutPanel3.Name = "tableLayoutPanel3";
      this.tableLayoutPanel3.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
      this.tableLayoutPanel3.RowCount = 1;
      this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel3.Size = new System.Drawing.Size(522, 32);
      this.tableLayoutPanel3.TabIndex = 7;
      // 
      // buttonDelete
      // 
      this.buttonDelete.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.buttonDelete.AutoSize = true;
      this.buttonDelete.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.buttonDelete.Location = new System.Drawing.Point(439, 3);
      this.buttonDelete.MinimumSize = new System.Drawing.Size(80, 23);
      this.buttonDelete.Name = "buttonDelete";
      this.buttonDelete.Size = new System.Drawing.Size(80, 25);
      this.buttonDelete.TabIndex = 1;
      this.buttonDelete.Text = "Delete";
      this.buttonDelete.UseVisualStyleBackColor = true;
      this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
      // 
      // dimensionPresetComboBox
      // 
      this.dimensionPresetComboBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.dimensionPresetComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.dimensionPresetComboBox.FormattingEnabled = true;
      this.dimensionPresetComboBox.Location = new System.Drawing.Point(6, 4);
      this.dimensionPresetComboBox.Name = "dimensionPresetComboBox";
      this.dimensionPresetComboBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.dimensionPresetComboBox.Size = new System.Drawing.Size(169, 21);
      this.dimensionPresetComboBox.TabIndex = 6;
      this.dimensionPresetComboBox.SelectedIndexChanged += new System.EventHandler(this.dimensionPresetComboBox_SelectedIndexChanged);
      // 
      // buttonSave
      // 
      this.buttonSave.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.buttonSave.AutoSize = true;
      this.buttonSave.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.buttonSave.Location = new System.Drawing.Point(267, 3);
      this.buttonSave.MinimumSize = new System.Drawing.Size(80, 23);
      this.buttonSave.Name = "buttonSave";
      this.buttonSave.Size = new System.Drawing.Size(80, 25);
      this.buttonSave.TabIndex = 3;
      this.buttonSave.Text = "Save";
      this.buttonSave.UseVisualStyleBackColor = true;
      this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
      // 
      // buttonSaveAs
      // 
      this.buttonSaveAs.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.buttonSaveAs.AutoSize = true;
      this.buttonSaveAs.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.buttonSaveAs.Location = new System.Drawing.Point(181, 3);
      this.buttonSaveAs.MinimumSize = new System.Drawing.Size(80, 23);
      this.buttonSaveAs.Name = "buttonSaveAs";
      this.buttonSaveAs.Size = new System.Drawing.Size(80, 25);
      this.buttonSaveAs.TabIndex = 2;
      this.buttonSaveAs.Text = "Save As";
      this.buttonSaveAs.UseVisualStyleBackColor = true;
      this.buttonSaveAs.Click += new System.EventHandler(this.buttonSaveAs_Click);
      // 
      // buttonRename
      // 
      this.buttonRename.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.buttonRename.AutoSize = true;
      this.buttonRename.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.buttonRename.Location = new System.Drawing.Point(353, 3);
      this.buttonRename.MinimumSize = new System.Drawing.Size(80, 23);
      this.buttonRename.Name = "buttonRename";
      this.buttonRename.Size = new System.Drawing.Size(80, 25);
      this.buttonRename.TabIndex = 3;
      this.buttonRename.Text = "Rename";
      this.buttonRename.UseVisualStyleBackColor = true;
      this.buttonRename.Click += new System.EventHandler(this.buttonRename_Click);
      // 
      // tableLayoutPanel4
      // 
      this.tableLayoutPanel4.AutoSize = true;
      this.tableLayoutPanel4.ColumnCount = 2;
      this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel4.Controls.Add(this.textBox1, 1, 0);
      this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanel4.Name = "tableLayoutPanel4";
      this.tableLayoutPanel4.RowCount = 1;
      this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanel4.Size = new System.Drawing.Size(200, 100);
      this.tableLayoutPanel4.TabIndex = 0;
      // 
      // textBox1
      // 
      this.textBox1.Location = new System.Drawing.Point(3, 3);
      this.textBox1.Name = "textBox1";
      this.textBox1.Size = new System.Drawing.Size(129, 20);
      this.textBox1.TabIndex = 8;
      // 
      // label1
      // 
      this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.label1.Location = new System.Drawing.Point(0, 3);
      this.label1.Margin = new System.Windows.Forms.Padding(0);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(96, 19);
      this.label1.TabIndex = 9;
      this.label1.Text = "Measuring Height:";
      this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      // 
      // tableLayoutPanel6
      // 
      this.tableLayoutPanel6.AutoSize = true;
      this.tableLayoutPanel6.ColumnCount = 2;
      this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel6.Controls.Add(this.textBox2, 1, 0);
      this.tableLayoutPanel6.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanel6.Name = "tableLayoutPanel6";
      this.tableLayoutPanel6.RowCount = 1;
      this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanel6.Size = new System.Drawing.Size(200, 100);
      this.tableLayoutPanel6.TabIndex = 0;
      // 
      // textBox2
      // 
      this.textBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.textBox2.Location = new System.Drawing.Point(84, 3);
      this.textBox2.Name = "textBox2";
      this.textBox2.Size = new System.Drawing.Size(113, 20);
      this.textBox2.TabIndex = 8;
      // 
      // label2
      // 
      this.label2.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.label2.Location = new System.Drawing.Point(0, 3);
      this.label2.Margin = new System.Windows.Forms.Padding(0);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(112, 19);
      this.label2.TabIndex = 9;
      this.label2.Text = "Wall Selecting Depth:";
      this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      // 
      // AreasInsertConfigurationForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(552, 300);
      this.Controls.Add(this.groupBoxConfiguration);
      this.Controls.Add(this.TableLayoutPanel1);
      this.Controls.Add(this.dgData);
      this.MinimumSize = new System.Drawing.Size(560, 47);
      this.Name = "AreasInsertConfigurationForm";
      this.ShowIcon = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Configuration";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AreasInsertConfigurationForm_FormClosing);
      this.Load += new System.EventHandler(this.AreasInsertConfigurationForm_Load);
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OpenHelp);
      ((System.ComponentModel.ISupportInitialize)(this.dgData)).EndInit();
      this.TableLayoutPanel1.ResumeLayout(false);
      this.TableLayoutPanel1.PerformLayout();
      this.groupBoxConfiguration.ResumeLayout(false);
      this.groupBoxConfiguration.PerformLayout();
      this.tableLayoutPanel3.ResumeLayout(false);
      this.tableLayoutPanel3.PerformLayout();
      this.tableLayoutPanel4.ResumeLayout(false);
      this.tableLayoutPanel4.PerformLayout();
      this.tableLayoutPanel6.ResumeLayout(false);
      this.tableLayoutPanel6.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    public System.Windows.Forms.DataGridView dgData;
    internal System.Windows.Forms.TableLayoutPanel TableLayoutPanel1;
    internal System.Windows.Forms.Button buttonClose;
    internal System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
    private System.Windows.Forms.TextBox textBox1;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
    private System.Windows.Forms.TextBox textBox2;
    private System.Windows.Forms.Label label2;
    public System.Windows.Forms.Button buttonInsertArea;
    public System.Windows.Forms.Button buttonSave;
    public System.Windows.Forms.Button buttonRename;
    public System.Windows.Forms.Button buttonDefault;
    public System.Windows.Forms.Button buttonDelete;
    public System.Windows.Forms.ComboBox dimensionPresetComboBox;
    public System.Windows.Forms.GroupBox groupBoxConfiguration;
    public System.Windows.Forms.Button buttonSaveAs;
  }
}
