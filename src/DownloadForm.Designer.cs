namespace evderix
{
    partial class DownloadForm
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
            this.label1 = new System.Windows.Forms.Label();
            this.mClass = new System.Windows.Forms.ComboBox();
            this.mVideo = new System.Windows.Forms.CheckBox();
            this.mPdf = new System.Windows.Forms.CheckBox();
            this.mPpt = new System.Windows.Forms.CheckBox();
            this.mPlan = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.doStart = new System.Windows.Forms.Button();
            this.doCancel = new System.Windows.Forms.Button();
            this.mProgressBar = new System.Windows.Forms.ProgressBar();
            this.mMsg = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "وانە:";
            // 
            // mClass
            // 
            this.mClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mClass.FormattingEnabled = true;
            this.mClass.Location = new System.Drawing.Point(54, 12);
            this.mClass.Name = "mClass";
            this.mClass.Size = new System.Drawing.Size(276, 24);
            this.mClass.TabIndex = 0;
            // 
            // mVideo
            // 
            this.mVideo.Checked = true;
            this.mVideo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mVideo.Location = new System.Drawing.Point(77, 34);
            this.mVideo.Name = "mVideo";
            this.mVideo.Size = new System.Drawing.Size(167, 21);
            this.mVideo.TabIndex = 0;
            this.mVideo.Text = "ڤیدیۆکان";
            this.mVideo.UseVisualStyleBackColor = true;
            // 
            // mPdf
            // 
            this.mPdf.Checked = true;
            this.mPdf.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mPdf.Location = new System.Drawing.Point(41, 61);
            this.mPdf.Name = "mPdf";
            this.mPdf.Size = new System.Drawing.Size(203, 21);
            this.mPdf.TabIndex = 1;
            this.mPdf.Text = "لاپەڕەکانی کتێب";
            this.mPdf.UseVisualStyleBackColor = true;
            // 
            // mPpt
            // 
            this.mPpt.Location = new System.Drawing.Point(72, 88);
            this.mPpt.Name = "mPpt";
            this.mPpt.Size = new System.Drawing.Size(172, 21);
            this.mPpt.TabIndex = 2;
            this.mPpt.Text = "دیدەکاری";
            this.mPpt.UseVisualStyleBackColor = true;
            // 
            // mPlan
            // 
            this.mPlan.Location = new System.Drawing.Point(20, 115);
            this.mPlan.Name = "mPlan";
            this.mPlan.Size = new System.Drawing.Size(224, 21);
            this.mPlan.TabIndex = 3;
            this.mPlan.Text = "پلانی پیادەکردنی وانە";
            this.mPlan.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.mVideo);
            this.groupBox1.Controls.Add(this.mPlan);
            this.groupBox1.Controls.Add(this.mPdf);
            this.groupBox1.Controls.Add(this.mPpt);
            this.groupBox1.Location = new System.Drawing.Point(54, 42);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(276, 154);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "داگرتنی:";
            // 
            // doStart
            // 
            this.doStart.Location = new System.Drawing.Point(166, 279);
            this.doStart.Name = "doStart";
            this.doStart.Size = new System.Drawing.Size(114, 30);
            this.doStart.TabIndex = 2;
            this.doStart.Text = "دەست پێ بکە";
            this.doStart.UseVisualStyleBackColor = true;
            this.doStart.Click += new System.EventHandler(this.doStart_Click);
            // 
            // doCancel
            // 
            this.doCancel.Location = new System.Drawing.Point(286, 279);
            this.doCancel.Name = "doCancel";
            this.doCancel.Size = new System.Drawing.Size(114, 30);
            this.doCancel.TabIndex = 3;
            this.doCancel.Text = "وازهێنان";
            this.doCancel.UseVisualStyleBackColor = true;
            this.doCancel.Click += new System.EventHandler(this.doCancel_Click);
            // 
            // mProgressBar
            // 
            this.mProgressBar.Location = new System.Drawing.Point(54, 203);
            this.mProgressBar.Name = "mProgressBar";
            this.mProgressBar.Size = new System.Drawing.Size(276, 23);
            this.mProgressBar.TabIndex = 1;
            // 
            // mMsg
            // 
            this.mMsg.AutoSize = true;
            this.mMsg.Location = new System.Drawing.Point(55, 233);
            this.mMsg.Name = "mMsg";
            this.mMsg.Size = new System.Drawing.Size(20, 17);
            this.mMsg.TabIndex = 6;
            this.mMsg.Text = "...";
            // 
            // DownloadForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(412, 321);
            this.Controls.Add(this.mMsg);
            this.Controls.Add(this.mProgressBar);
            this.Controls.Add(this.doCancel);
            this.Controls.Add(this.doStart);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.mClass);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloadForm";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.Text = "داگرتنی وانەکان";
            this.Load += new System.EventHandler(this.DownloadForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DownloadForm_FormClosed);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox mClass;
        private System.Windows.Forms.CheckBox mVideo;
        private System.Windows.Forms.CheckBox mPdf;
        private System.Windows.Forms.CheckBox mPpt;
        private System.Windows.Forms.CheckBox mPlan;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button doStart;
        private System.Windows.Forms.Button doCancel;
        private System.Windows.Forms.ProgressBar mProgressBar;
        private System.Windows.Forms.Label mMsg;
    }
}
