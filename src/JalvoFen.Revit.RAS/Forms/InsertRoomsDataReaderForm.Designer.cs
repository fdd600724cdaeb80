namespace JalvoFen.Revit.RAS.Forms
{
    partial class InsertRoomsDataReaderForm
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
            this.tableLayoutPanelSuper = new System.Windows.Forms.TableLayoutPanel();
            this.dataReader = new JalvoFen.Revit.Extentions.Common.Controls.DataReaderControl();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tableLayoutPanelOKCancel = new System.Windows.Forms.TableLayoutPanel();
            this.buttonCreateProjectParameters = new System.Windows.Forms.Button();
            this.checkBoxOpenConfigurationWindow = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanelOKCancel.SuspendLayout();
            this.tableLayoutPanelSuper.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelSuper
            // 
            this.tableLayoutPanelSuper.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelSuper.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tableLayoutPanelSuper.AutoSize = true;
            this.tableLayoutPanelSuper.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelSuper.ColumnCount = 1;
            this.tableLayoutPanelSuper.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSuper.Controls.Add(this.dataReader, 0, 0);
            this.tableLayoutPanelSuper.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelSuper.Name = "tableLayoutPanelSuper";
            this.tableLayoutPanelSuper.RowCount = 1;
            this.tableLayoutPanelSuper.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSuper.Size = new System.Drawing.Size(1192, 427);
            this.tableLayoutPanelSuper.TabIndex = 10;
            // 
            // dataReader
            // 
            this.dataReader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataReader.Margin = new System.Windows.Forms.Padding(0);
            this.dataReader.UiApp = null;
            this.dataReader.Location = new System.Drawing.Point(0, -1);
            this.dataReader.bidBrowser.tableLayoutPanel4.Controls.Add(this.tableLayoutPanelOKCancel, 4, 0);
            this.dataReader.MustContainWord = null;
            this.dataReader.Name = "dataReader";
            this.dataReader.Size = new System.Drawing.Size(1200, 433);
            this.dataReader.TabIndex = 0;
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonOk.AutoSize = true;
            this.buttonOk.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonOk.Location = new System.Drawing.Point(254, 3);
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
            this.buttonCancel.Location = new System.Drawing.Point(340, 3);
            this.buttonCancel.MinimumSize = new System.Drawing.Size(80, 23);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(80, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // tableLayoutPanelOKCancel
            // 
            this.tableLayoutPanelOKCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelOKCancel.AutoSize = true;
            this.tableLayoutPanelOKCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelOKCancel.ColumnCount = 4;
            this.tableLayoutPanelOKCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOKCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOKCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOKCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOKCancel.Controls.Add(this.buttonCancel, 3, 0);
            this.tableLayoutPanelOKCancel.Controls.Add(this.buttonOk, 2, 0);
            this.tableLayoutPanelOKCancel.Controls.Add(this.buttonCreateProjectParameters, 1, 0);
            this.tableLayoutPanelOKCancel.Controls.Add(this.checkBoxOpenConfigurationWindow, 0, 0);
            this.tableLayoutPanelOKCancel.Location = new System.Drawing.Point(761, 397);
            this.tableLayoutPanelOKCancel.Name = "tableLayoutPanel2";
            this.tableLayoutPanelOKCancel.RowCount = 1;
            this.tableLayoutPanelOKCancel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOKCancel.Size = new System.Drawing.Size(423, 29);
            this.tableLayoutPanelOKCancel.TabIndex = 10;
            // 
            // buttonCreateProjectParameters
            // 
            this.buttonCreateProjectParameters.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonCreateProjectParameters.AutoSize = true;
            this.buttonCreateProjectParameters.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonCreateProjectParameters.Location = new System.Drawing.Point(168, 3);
            this.buttonCreateProjectParameters.MinimumSize = new System.Drawing.Size(80, 23);
            this.buttonCreateProjectParameters.Name = "buttonCreateProjectParameters";
            this.buttonCreateProjectParameters.Size = new System.Drawing.Size(80, 23);
            this.buttonCreateProjectParameters.TabIndex = 2;
            this.buttonCreateProjectParameters.Text = "Insert";
            this.buttonCreateProjectParameters.UseVisualStyleBackColor = true;
            this.buttonCreateProjectParameters.Click += new System.EventHandler(this.buttonCreateProjectParameters_Click);
            // 
            // checkBoxOpenConfigurationWindow
            // 
            this.checkBoxOpenConfigurationWindow.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxOpenConfigurationWindow.AutoSize = true;
            this.checkBoxOpenConfigurationWindow.Location = new System.Drawing.Point(3, 6);
            this.checkBoxOpenConfigurationWindow.Name = "checkBoxOpenConfigurationWindow";
            this.checkBoxOpenConfigurationWindow.Size = new System.Drawing.Size(159, 17);
            this.checkBoxOpenConfigurationWindow.TabIndex = 3;
            this.checkBoxOpenConfigurationWindow.Text = "Open Configuration Window";
            this.checkBoxOpenConfigurationWindow.UseVisualStyleBackColor = true;
            this.checkBoxOpenConfigurationWindow.Visible = false;
            // 
            // InsertRoomsDataReaderForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1192, 427);
            this.Controls.Add(this.tableLayoutPanelSuper);
            this.Name = "InsertRoomsDataReaderForm";
            this.ShowIcon = false;
            this.Text = "RoomsDataReaderForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DataReaderForm_FormClosing);
            this.Load += new System.EventHandler(this.DataReaderForm_Load);
            this.tableLayoutPanelOKCancel.ResumeLayout(false);
            this.tableLayoutPanelOKCancel.PerformLayout();
            this.tableLayoutPanelSuper.ResumeLayout(false);
            this.tableLayoutPanelSuper.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSuper;
        private JalvoFen.Revit.Extentions.Common.Controls.DataReaderControl dataReader;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOKCancel;
        private System.Windows.Forms.Button buttonCreateProjectParameters;
        private System.Windows.Forms.CheckBox checkBoxOpenConfigurationWindow;
    }
}
