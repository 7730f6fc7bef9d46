namespace evderix.Controls
{
    partial class QuestionControl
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
            this.mQuestion = new System.Windows.Forms.Label();
            this.mPicture = new System.Windows.Forms.PictureBox();
            this.mChoices = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.mPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // mQuestion
            // 
            this.mQuestion.Dock = System.Windows.Forms.DockStyle.Top;
            this.mQuestion.Location = new System.Drawing.Point(0, 0);
            this.mQuestion.Name = "mQuestion";
            this.mQuestion.Padding = new System.Windows.Forms.Padding(8);
            this.mQuestion.Size = new System.Drawing.Size(600, 60);
            this.mQuestion.TabIndex = 0;
            // 
            // mPicture
            // 
            this.mPicture.Dock = System.Windows.Forms.DockStyle.Left;
            this.mPicture.Location = new System.Drawing.Point(0, 60);
            this.mPicture.Name = "mPicture";
            this.mPicture.Size = new System.Drawing.Size(240, 240);
            this.mPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.mPicture.TabIndex = 1;
            this.mPicture.TabStop = false;
            // 
            // mChoices
            // 
            this.mChoices.AutoScroll = true;
            this.mChoices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mChoices.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.mChoices.Location = new System.Drawing.Point(240, 60);
            this.mChoices.Name = "mChoices";
            this.mChoices.Padding = new System.Windows.Forms.Padding(8);
            this.mChoices.Size = new System.Drawing.Size(360, 240);
            this.mChoices.TabIndex = 2;
            this.mChoices.WrapContents = false;
            // 
            // QuestionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mChoices);
            this.Controls.Add(this.mPicture);
            this.Controls.Add(this.mQuestion);
            this.Name = "QuestionControl";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Size = new System.Drawing.Size(600, 300);
            ((System.ComponentModel.ISupportInitialize)(this.mPicture)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label mQuestion;
        private System.Windows.Forms.PictureBox mPicture;
        private System.Windows.Forms.FlowLayoutPanel mChoices;
    }
}
