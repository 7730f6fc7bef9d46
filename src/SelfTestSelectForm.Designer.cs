namespace evderix
{
    partial class SelfTestSelectForm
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
            this.mFromLesson = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.mLessonTo = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.mNumQuestions = new System.Windows.Forms.ComboBox();
            this.doCancel = new System.Windows.Forms.Button();
            this.doOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // mFromLesson
            // 
            this.mFromLesson.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mFromLesson.FormattingEnabled = true;
            this.mFromLesson.Location = new System.Drawing.Point(13, 22);
            this.mFromLesson.Margin = new System.Windows.Forms.Padding(4);
            this.mFromLesson.Name = "mFromLesson";
            this.mFromLesson.Size = new System.Drawing.Size(348, 24);
            this.mFromLesson.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(369, 25);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 17);
            this.label1.TabIndex = 5;
            this.label1.Text = "لە بابەتی";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(369, 70);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 17);
            this.label2.TabIndex = 5;
            this.label2.Text = "تا بابەتی";
            // 
            // mLessonTo
            // 
            this.mLessonTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mLessonTo.FormattingEnabled = true;
            this.mLessonTo.Location = new System.Drawing.Point(13, 67);
            this.mLessonTo.Margin = new System.Windows.Forms.Padding(4);
            this.mLessonTo.Name = "mLessonTo";
            this.mLessonTo.Size = new System.Drawing.Size(348, 24);
            this.mLessonTo.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(369, 115);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(98, 17);
            this.label3.TabIndex = 5;
            this.label3.Text = "ژمارەی پرسیارەکان";
            // 
            // mNumQuestions
            // 
            this.mNumQuestions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mNumQuestions.FormattingEnabled = true;
            this.mNumQuestions.Items.AddRange(new object[] {
            "10",
            "15",
            "20",
            "25",
            "30",
            "40",
            "50",
            "60",
            "70",
            "80",
            "90",
            "100"});
            this.mNumQuestions.Location = new System.Drawing.Point(13, 112);
            this.mNumQuestions.Margin = new System.Windows.Forms.Padding(4);
            this.mNumQuestions.Name = "mNumQuestions";
            this.mNumQuestions.Size = new System.Drawing.Size(348, 24);
            this.mNumQuestions.TabIndex = 2;
            // 
            // doCancel
            // 
            this.doCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.doCancel.Location = new System.Drawing.Point(13, 167);
            this.doCancel.Margin = new System.Windows.Forms.Padding(4);
            this.doCancel.Name = "doCancel";
            this.doCancel.Size = new System.Drawing.Size(119, 44);
            this.doCancel.TabIndex = 4;
            this.doCancel.Text = "وازهێنان";
            this.doCancel.UseVisualStyleBackColor = true;
            this.doCancel.Click += new System.EventHandler(this.doCancel_Click);
            // 
            // doOK
            // 
            this.doOK.Location = new System.Drawing.Point(140, 167);
            this.doOK.Margin = new System.Windows.Forms.Padding(4);
            this.doOK.Name = "doOK";
            this.doOK.Size = new System.Drawing.Size(119, 44);
            this.doOK.TabIndex = 3;
            this.doOK.Text = "دەست پێ بکە";
            this.doOK.UseVisualStyleBackColor = true;
            this.doOK.Click += new System.EventHandler(this.doOK_Click);
            // 
            // SelfTestSelectForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = global::evderix.Properties.Resources.popup_gradiant;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CancelButton = this.doCancel;
            this.ClientSize = new System.Drawing.Size(514, 228);
            this.Controls.Add(this.doCancel);
            this.Controls.Add(this.doOK);
            this.Controls.Add(this.mNumQuestions);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.mLessonTo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.mFromLesson);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelfTestSelectForm";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "خۆهەڵسەنگاندن";
            this.Load += new System.EventHandler(this.SelfTestSelectForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ComboBox mFromLesson;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox mLessonTo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox mNumQuestions;
        private System.Windows.Forms.Button doCancel;
        private System.Windows.Forms.Button doOK;
    }
}
