namespace JalvoFen.Revit.RAS.Forms
{
    partial class ConfigurationPlaceRoomSpaceForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridViewParameters = new System.Windows.Forms.DataGridView();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonSelectInsertionLimitByElement = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelGotoSetBy = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxGotoViewbyLevel = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelSuper = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewParameters)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanelGotoSetBy.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanelSuper.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewParameters
            // 
            this.dataGridViewParameters.AllowUserToAddRows = false;
            this.dataGridViewParameters.AllowUserToDeleteRows = false;
            this.dataGridViewParameters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewParameters.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewParameters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewParameters.Location = new System.Drawing.Point(3, 3);
            this.dataGridViewParameters.Name = "dataGridViewParameters";
            this.dataGridViewParameters.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewParameters.Size = new System.Drawing.Size(325, 171);
            this.dataGridViewParameters.TabIndex = 0;
            this.dataGridViewParameters.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewParameters_CellEndEdit);
            this.dataGridViewParameters.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewParameters_CellValueChanged);
            this.dataGridViewParameters.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewParameters_CurrentCellDirtyStateChanged_1);
            this.dataGridViewParameters.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewParameters_DataError);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonOk.AutoSize = true;
            this.buttonOk.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonOk.Location = new System.Drawing.Point(3, 3);
            this.buttonOk.MinimumSize = new System.Drawing.Size(80, 23);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(80, 23);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(89, 3);
            this.buttonCancel.MinimumSize = new System.Drawing.Size(80, 23);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(80, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.buttonOk, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonCancel, 1, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(297, 186);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(172, 29);
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // buttonSelectInsertionLimitByElement
            // 
            this.buttonSelectInsertionLimitByElement.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonSelectInsertionLimitByElement.AutoSize = true;
            this.buttonSelectInsertionLimitByElement.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonSelectInsertionLimitByElement.Location = new System.Drawing.Point(3, 3);
            this.buttonSelectInsertionLimitByElement.MinimumSize = new System.Drawing.Size(80, 23);
            this.buttonSelectInsertionLimitByElement.Name = "buttonSelectInsertionLimitByElement";
            this.buttonSelectInsertionLimitByElement.Size = new System.Drawing.Size(117, 23);
            this.buttonSelectInsertionLimitByElement.TabIndex = 0;
            this.buttonSelectInsertionLimitByElement.Text = "Set Level by Element";
            this.buttonSelectInsertionLimitByElement.UseVisualStyleBackColor = true;
            this.buttonSelectInsertionLimitByElement.Click += new System.EventHandler(this.buttonSelectInsertionLimitByElement_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanelGotoSetBy, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.dataGridViewParameters, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(466, 177);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // tableLayoutPanelGotoSetBy
            // 
            this.tableLayoutPanelGotoSetBy.AutoSize = true;
            this.tableLayoutPanelGotoSetBy.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelGotoSetBy.ColumnCount = 1;
            this.tableLayoutPanelGotoSetBy.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelGotoSetBy.Controls.Add(this.checkBoxGotoViewbyLevel, 0, 1);
            this.tableLayoutPanelGotoSetBy.Controls.Add(this.buttonSelectInsertionLimitByElement, 0, 0);
            this.tableLayoutPanelGotoSetBy.Location = new System.Drawing.Point(334, 20);
            this.tableLayoutPanelGotoSetBy.Margin = new System.Windows.Forms.Padding(3, 20, 3, 3);
            this.tableLayoutPanelGotoSetBy.Name = "tableLayoutPanelGotoSetBy";
            this.tableLayoutPanelGotoSetBy.RowCount = 2;
            this.tableLayoutPanelGotoSetBy.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelGotoSetBy.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelGotoSetBy.Size = new System.Drawing.Size(127, 52);
            this.tableLayoutPanelGotoSetBy.TabIndex = 5;
            // 
            // checkBoxGotoViewbyLevel
            // 
            this.checkBoxGotoViewbyLevel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxGotoViewbyLevel.AutoSize = true;
            this.checkBoxGotoViewbyLevel.Location = new System.Drawing.Point(3, 32);
            this.checkBoxGotoViewbyLevel.Name = "checkBoxGotoViewbyLevel";
            this.checkBoxGotoViewbyLevel.Size = new System.Drawing.Size(121, 17);
            this.checkBoxGotoViewbyLevel.TabIndex = 4;
            this.checkBoxGotoViewbyLevel.Text = "Go to View by Level";
            this.checkBoxGotoViewbyLevel.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel1, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(11, 11);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(472, 218);
            this.tableLayoutPanel3.TabIndex = 4;
            // 
            // tableLayoutPanelSuper
            // 
            this.tableLayoutPanelSuper.AutoSize = true;
            this.tableLayoutPanelSuper.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelSuper.ColumnCount = 1;
            this.tableLayoutPanelSuper.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSuper.Controls.Add(this.tableLayoutPanel3, 0, 0);
            this.tableLayoutPanelSuper.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelSuper.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelSuper.Name = "tableLayoutPanelSuper";
            this.tableLayoutPanelSuper.Padding = new System.Windows.Forms.Padding(8, 8, 8, 4);
            this.tableLayoutPanelSuper.RowCount = 1;
            this.tableLayoutPanelSuper.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSuper.Size = new System.Drawing.Size(494, 234);
            this.tableLayoutPanelSuper.TabIndex = 5;
            // 
            // ConfigurationPlaceRoomSpaceForm
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(494, 234);
            this.Controls.Add(this.tableLayoutPanelSuper);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ConfigurationPlaceRoomSpaceForm";
            this.ShowIcon = false;
            this.Text = "Configuration";
            this.Load += new System.EventHandler(this.RoomSpaceInsertionConfigurationForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewParameters)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanelGotoSetBy.ResumeLayout(false);
            this.tableLayoutPanelGotoSetBy.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanelSuper.ResumeLayout(false);
            this.tableLayoutPanelSuper.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridViewParameters;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        public System.Windows.Forms.Button buttonSelectInsertionLimitByElement;
        public System.Windows.Forms.CheckBox checkBoxGotoViewbyLevel;
        public System.Windows.Forms.TableLayoutPanel tableLayoutPanelGotoSetBy;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSuper;
    }
}
