#pragma warning disable 1591

namespace Quaroza
{
    partial class PreSetup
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
            label1 = new System.Windows.Forms.Label();
            simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 9);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(281, 52);
            label1.TabIndex = 5;
            label1.Text = "This is the first time the Quaroza software has run on this\r\nmachine, and a configuration file needs to be created.  \r\nDo you wish to create a file using a wizard, or create one\r\npond to start?\r\n";
            // 
            // simpleButton1
            // 
            simpleButton1.Location = new System.Drawing.Point(15, 80);
            simpleButton1.Name = "simpleButton1";
            simpleButton1.Size = new System.Drawing.Size(130, 30);
            simpleButton1.TabIndex = 6;
            simpleButton1.Text = "One pond";
            simpleButton1.Click += new System.EventHandler(button1_Click);
            // 
            // simpleButton2
            // 
            simpleButton2.Location = new System.Drawing.Point(170, 80);
            simpleButton2.Name = "simpleButton2";
            simpleButton2.Size = new System.Drawing.Size(130, 30);
            simpleButton2.TabIndex = 7;
            simpleButton2.Text = "Use Wizard";
            simpleButton2.Click += new System.EventHandler(simpleButton2_Click);
            // 
            // simpleButton3
            // 
            simpleButton3.Location = new System.Drawing.Point(15, 121);
            simpleButton3.Name = "simpleButton3";
            simpleButton3.Size = new System.Drawing.Size(130, 30);
            simpleButton3.TabIndex = 8;
            simpleButton3.Text = "Import config";
            simpleButton3.Click += new System.EventHandler(simpleButton3_Click);
            // 
            // PreSetup
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(317, 163);
            Controls.Add(simpleButton3);
            Controls.Add(simpleButton2);
            Controls.Add(simpleButton1);
            Controls.Add(label1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            HelpButton = true;
            IconOptions.Image = Properties.Resources.favicon;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PreSetup";
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "First time setup";
            HelpButtonClicked += new System.ComponentModel.CancelEventHandler(PreSetup_HelpButtonClicked);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
    }
}
