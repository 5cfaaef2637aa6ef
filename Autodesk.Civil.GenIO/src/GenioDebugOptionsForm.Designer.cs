namespace Autodesk.Civil.GenIO
{
    partial class GenioDebugOptionsForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GenioDebugOptionsForm));
            this.cbDebug = new System.Windows.Forms.CheckBox();
            this.cbKeepDataInMemory = new System.Windows.Forms.CheckBox();
            this.cbBuildGeometry = new System.Windows.Forms.CheckBox();
            this.cbSkipNullTriangles = new System.Windows.Forms.CheckBox();
            this.cbSkipAdjoiningTriangleData = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // cbDebug
            // 
            this.cbDebug.AutoSize = true;
            this.cbDebug.Location = new System.Drawing.Point(12, 12);
            this.cbDebug.Name = "cbDebug";
            this.cbDebug.Size = new System.Drawing.Size(124, 17);
            this.cbDebug.TabIndex = 0;
            this.cbDebug.Text = "Enable Debug Mode";
            this.cbDebug.UseVisualStyleBackColor = true;
            // 
            // cbKeepDataInMemory
            // 
            this.cbKeepDataInMemory.AutoSize = true;
            this.cbKeepDataInMemory.Location = new System.Drawing.Point(12, 35);
            this.cbKeepDataInMemory.Name = "cbKeepDataInMemory";
            this.cbKeepDataInMemory.Size = new System.Drawing.Size(129, 17);
            this.cbKeepDataInMemory.TabIndex = 1;
            this.cbKeepDataInMemory.Text = "Keep Data In Memory";
            this.cbKeepDataInMemory.UseVisualStyleBackColor = true;
            // 
            // cbBuildGeometry
            // 
            this.cbBuildGeometry.AutoSize = true;
            this.cbBuildGeometry.Location = new System.Drawing.Point(12, 58);
            this.cbBuildGeometry.Name = "cbBuildGeometry";
            this.cbBuildGeometry.Size = new System.Drawing.Size(97, 17);
            this.cbBuildGeometry.TabIndex = 2;
            this.cbBuildGeometry.Text = "Build Geometry";
            this.cbBuildGeometry.UseVisualStyleBackColor = true;
            // 
            // cbSkipNullTriangles
            // 
            this.cbSkipNullTriangles.AutoSize = true;
            this.cbSkipNullTriangles.Location = new System.Drawing.Point(12, 81);
            this.cbSkipNullTriangles.Name = "cbSkipNullTriangles";
            this.cbSkipNullTriangles.Size = new System.Drawing.Size(114, 17);
            this.cbSkipNullTriangles.TabIndex = 3;
            this.cbSkipNullTriangles.Text = "Skip Null Triangles";
            this.cbSkipNullTriangles.UseVisualStyleBackColor = true;
            // 
            // cbSkipAdjoiningTriangleData
            // 
            this.cbSkipAdjoiningTriangleData.AutoSize = true;
            this.cbSkipAdjoiningTriangleData.Location = new System.Drawing.Point(12, 104);
            this.cbSkipAdjoiningTriangleData.Name = "cbSkipAdjoiningTriangleData";
            this.cbSkipAdjoiningTriangleData.Size = new System.Drawing.Size(160, 17);
            this.cbSkipAdjoiningTriangleData.TabIndex = 4;
            this.cbSkipAdjoiningTriangleData.Text = "Skip Adjoining Triangle Data";
            this.cbSkipAdjoiningTriangleData.UseVisualStyleBackColor = true;
            // 
            // GenioDebugOptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(198, 136);
            this.Controls.Add(this.cbSkipAdjoiningTriangleData);
            this.Controls.Add(this.cbSkipNullTriangles);
            this.Controls.Add(this.cbBuildGeometry);
            this.Controls.Add(this.cbKeepDataInMemory);
            this.Controls.Add(this.cbDebug);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GenioDebugOptionsForm";
            this.Text = "GENIO Debug Options";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GenioDebugOptionsForm_FormClosing);
            this.Load += new System.EventHandler(this.GenioDebugOptionsForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox cbDebug;
        private System.Windows.Forms.CheckBox cbKeepDataInMemory;
        private System.Windows.Forms.CheckBox cbBuildGeometry;
        private System.Windows.Forms.CheckBox cbSkipNullTriangles;
        private System.Windows.Forms.CheckBox cbSkipAdjoiningTriangleData;
    }
}
