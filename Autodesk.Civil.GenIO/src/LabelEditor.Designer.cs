namespace Autodesk.Civil.GenIO
{
    partial class LabelEditor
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
            this.tbStringLabel = new System.Windows.Forms.TextBox();
            this.lbStringLabel = new System.Windows.Forms.Label();
            this.lbModelName = new System.Windows.Forms.Label();
            this.tbModelName = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.cbxStationInterval = new System.Windows.Forms.CheckBox();
            this.nudStationInterval = new System.Windows.Forms.NumericUpDown();
            this.nudStationIntervalSpirals = new System.Windows.Forms.NumericUpDown();
            this.lblStationInterval = new System.Windows.Forms.Label();
            this.lblStationIntervalSpirals = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudStationInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStationIntervalSpirals)).BeginInit();
            this.SuspendLayout();
            // 
            // tbStringLabel
            // 
            this.tbStringLabel.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbStringLabel.Location = new System.Drawing.Point(12, 28);
            this.tbStringLabel.Name = "tbStringLabel";
            this.tbStringLabel.Size = new System.Drawing.Size(81, 20);
            this.tbStringLabel.TabIndex = 0;
            this.tbStringLabel.TextChanged += new System.EventHandler(this.tbStringLabel_TextChanged);
            // 
            // lbStringLabel
            // 
            this.lbStringLabel.AutoSize = true;
            this.lbStringLabel.Location = new System.Drawing.Point(9, 9);
            this.lbStringLabel.Margin = new System.Windows.Forms.Padding(3);
            this.lbStringLabel.Name = "lbStringLabel";
            this.lbStringLabel.Size = new System.Drawing.Size(57, 13);
            this.lbStringLabel.TabIndex = 1;
            this.lbStringLabel.Text = "string label";
            // 
            // lbModelName
            // 
            this.lbModelName.AutoSize = true;
            this.lbModelName.Location = new System.Drawing.Point(9, 57);
            this.lbModelName.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.lbModelName.Name = "lbModelName";
            this.lbModelName.Size = new System.Drawing.Size(64, 13);
            this.lbModelName.TabIndex = 2;
            this.lbModelName.Text = "model name";
            // 
            // tbModelName
            // 
            this.tbModelName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbModelName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbModelName.Location = new System.Drawing.Point(12, 76);
            this.tbModelName.Name = "tbModelName";
            this.tbModelName.Size = new System.Drawing.Size(304, 20);
            this.tbModelName.TabIndex = 3;
            this.tbModelName.TextChanged += new System.EventHandler(this.tbModelName_TextChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(241, 195);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(160, 195);
            this.btnOk.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // cbxStationInterval
            // 
            this.cbxStationInterval.AutoSize = true;
            this.cbxStationInterval.Location = new System.Drawing.Point(12, 111);
            this.cbxStationInterval.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
            this.cbxStationInterval.Name = "cbxStationInterval";
            this.cbxStationInterval.Size = new System.Drawing.Size(157, 17);
            this.cbxStationInterval.TabIndex = 6;
            this.cbxStationInterval.Text = "Use station interval override";
            this.cbxStationInterval.UseVisualStyleBackColor = true;
            this.cbxStationInterval.CheckedChanged += new System.EventHandler(this.cbxStationInterval_CheckedChanged);
            // 
            // nudStationInterval
            // 
            this.nudStationInterval.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nudStationInterval.DecimalPlaces = 1;
            this.nudStationInterval.Location = new System.Drawing.Point(196, 134);
            this.nudStationInterval.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudStationInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudStationInterval.Name = "nudStationInterval";
            this.nudStationInterval.Size = new System.Drawing.Size(120, 20);
            this.nudStationInterval.TabIndex = 7;
            this.nudStationInterval.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // nudStationIntervalSpirals
            // 
            this.nudStationIntervalSpirals.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nudStationIntervalSpirals.DecimalPlaces = 1;
            this.nudStationIntervalSpirals.Location = new System.Drawing.Point(196, 160);
            this.nudStationIntervalSpirals.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudStationIntervalSpirals.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudStationIntervalSpirals.Name = "nudStationIntervalSpirals";
            this.nudStationIntervalSpirals.Size = new System.Drawing.Size(120, 20);
            this.nudStationIntervalSpirals.TabIndex = 8;
            this.nudStationIntervalSpirals.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // lblStationInterval
            // 
            this.lblStationInterval.AutoSize = true;
            this.lblStationInterval.Location = new System.Drawing.Point(9, 136);
            this.lblStationInterval.Name = "lblStationInterval";
            this.lblStationInterval.Size = new System.Drawing.Size(151, 13);
            this.lblStationInterval.TabIndex = 9;
            this.lblStationInterval.Text = "station interval for lines/curves";
            // 
            // lblStationIntervalSpirals
            // 
            this.lblStationIntervalSpirals.AutoSize = true;
            this.lblStationIntervalSpirals.Location = new System.Drawing.Point(9, 162);
            this.lblStationIntervalSpirals.Name = "lblStationIntervalSpirals";
            this.lblStationIntervalSpirals.Size = new System.Drawing.Size(122, 13);
            this.lblStationIntervalSpirals.TabIndex = 10;
            this.lblStationIntervalSpirals.Text = "station interval for spirals";
            // 
            // LabelEditor
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(328, 230);
            this.Controls.Add(this.lblStationIntervalSpirals);
            this.Controls.Add(this.lblStationInterval);
            this.Controls.Add(this.nudStationIntervalSpirals);
            this.Controls.Add(this.nudStationInterval);
            this.Controls.Add(this.cbxStationInterval);
            this.Controls.Add(this.tbModelName);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lbModelName);
            this.Controls.Add(this.lbStringLabel);
            this.Controls.Add(this.tbStringLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "LabelEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "LabelEditor";
            ((System.ComponentModel.ISupportInitialize)(this.nudStationInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStationIntervalSpirals)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbStringLabel;
        private System.Windows.Forms.Label lbModelName;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        internal System.Windows.Forms.TextBox tbStringLabel;
        internal System.Windows.Forms.TextBox tbModelName;
        private System.Windows.Forms.Label lblStationInterval;
        private System.Windows.Forms.Label lblStationIntervalSpirals;
        internal System.Windows.Forms.CheckBox cbxStationInterval;
        internal System.Windows.Forms.NumericUpDown nudStationInterval;
        internal System.Windows.Forms.NumericUpDown nudStationIntervalSpirals;
    }
}
