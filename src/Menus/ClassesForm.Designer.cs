namespace evderix.Menus
{
    partial class ClassesForm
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
            this.mClassList = new System.Windows.Forms.ListBox();
            this.mClassImage = new System.Windows.Forms.PictureBox();
            this.mLessons = new System.Windows.Forms.DataGridView();
            this.colVideo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBookPages = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPPT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPlan = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDegree = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colQuiz = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.doDownload = new System.Windows.Forms.Button();
            this.doSelfTest = new System.Windows.Forms.Button();
            this.doSignOut = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.mClassImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLessons)).BeginInit();
            this.SuspendLayout();
            // 
            // mClassList
            // 
            this.mClassList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.mClassList.FormattingEnabled = true;
            this.mClassList.ItemHeight = 16;
            this.mClassList.Location = new System.Drawing.Point(12, 170);
            this.mClassList.Name = "mClassList";
            this.mClassList.Size = new System.Drawing.Size(200, 324);
            this.mClassList.TabIndex = 0;
            this.mClassList.SelectedIndexChanged += new System.EventHandler(this.mClassList_SelectedIndexChanged);
            // 
            // mClassImage
            // 
            this.mClassImage.Location = new System.Drawing.Point(12, 12);
            this.mClassImage.Name = "mClassImage";
            this.mClassImage.Size = new System.Drawing.Size(200, 150);
            this.mClassImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.mClassImage.TabIndex = 1;
            this.mClassImage.TabStop = false;
            // 
            // mLessons
            // 
            this.mLessons.AllowUserToAddRows = false;
            this.mLessons.AllowUserToDeleteRows = false;
            this.mLessons.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mLessons.AutoGenerateColumns = false;
            this.mLessons.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.mLessons.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colVideo,
            this.colBookPages,
            this.colPPT,
            this.colPlan,
            this.colDegree,
            this.colQuiz});
            this.mLessons.Location = new System.Drawing.Point(220, 12);
            this.mLessons.Name = "mLessons";
            this.mLessons.ReadOnly = true;
            this.mLessons.RowHeadersVisible = false;
            this.mLessons.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.mLessons.Size = new System.Drawing.Size(660, 482);
            this.mLessons.TabIndex = 2;
            this.mLessons.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.mLessons_CellClick);
            // 
            // colVideo
            // 
            this.colVideo.DataPropertyName = "VideoDisplay";
            this.colVideo.FillWeight = 200F;
            this.colVideo.HeaderText = "وانە";
            this.colVideo.Name = "colVideo";
            this.colVideo.ReadOnly = true;
            // 
            // colBookPages
            // 
            this.colBookPages.DataPropertyName = "BookPagesDisplay";
            this.colBookPages.HeaderText = "لاپەڕەکانی کتێب";
            this.colBookPages.Name = "colBookPages";
            this.colBookPages.ReadOnly = true;
            // 
            // colPPT
            // 
            this.colPPT.DataPropertyName = "PPTDisplay";
            this.colPPT.HeaderText = "دیدەکاری";
            this.colPPT.Name = "colPPT";
            this.colPPT.ReadOnly = true;
            // 
            // colPlan
            // 
            this.colPlan.DataPropertyName = "ImplmentPlanFileDisplay";
            this.colPlan.HeaderText = "پلانی پیادەکردنی وانە";
            this.colPlan.Name = "colPlan";
            this.colPlan.ReadOnly = true;
            // 
            // colDegree
            // 
            this.colDegree.DataPropertyName = "DegreeDisplay";
            this.colDegree.FillWeight = 60F;
            this.colDegree.HeaderText = "نمرە";
            this.colDegree.Name = "colDegree";
            this.colDegree.ReadOnly = true;
            // 
            // colQuiz
            // 
            this.colQuiz.DataPropertyName = "QuizDisplay";
            this.colQuiz.FillWeight = 70F;
            this.colQuiz.HeaderText = "هەڵسەنگاندن";
            this.colQuiz.Name = "colQuiz";
            this.colQuiz.ReadOnly = true;
            // 
            // doDownload
            // 
            this.doDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.doDownload.Location = new System.Drawing.Point(760, 505);
            this.doDownload.Name = "doDownload";
            this.doDownload.Size = new System.Drawing.Size(120, 32);
            this.doDownload.TabIndex = 3;
            this.doDownload.Text = "داگرتنی وانەکان";
            this.doDownload.UseVisualStyleBackColor = true;
            this.doDownload.Click += new System.EventHandler(this.doDownload_Click);
            // 
            // doSelfTest
            // 
            this.doSelfTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.doSelfTest.Location = new System.Drawing.Point(632, 505);
            this.doSelfTest.Name = "doSelfTest";
            this.doSelfTest.Size = new System.Drawing.Size(120, 32);
            this.doSelfTest.TabIndex = 4;
            this.doSelfTest.Text = "خۆهەڵسەنگاندن";
            this.doSelfTest.UseVisualStyleBackColor = true;
            this.doSelfTest.Click += new System.EventHandler(this.doSelfTest_Click);
            // 
            // doSignOut
            // 
            this.doSignOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.doSignOut.Location = new System.Drawing.Point(12, 505);
            this.doSignOut.Name = "doSignOut";
            this.doSignOut.Size = new System.Drawing.Size(120, 32);
            this.doSignOut.TabIndex = 5;
            this.doSignOut.Text = "چوونەدەرەوە";
            this.doSignOut.UseVisualStyleBackColor = true;
            this.doSignOut.Click += new System.EventHandler(this.doSignOut_Click);
            // 
            // ClassesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(892, 549);
            this.Controls.Add(this.doSignOut);
            this.Controls.Add(this.doSelfTest);
            this.Controls.Add(this.doDownload);
            this.Controls.Add(this.mLessons);
            this.Controls.Add(this.mClassImage);
            this.Controls.Add(this.mClassList);
            this.Name = "ClassesForm";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "وانەکان";
            this.Load += new System.EventHandler(this.ClassesForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.mClassImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLessons)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ListBox mClassList;
        private System.Windows.Forms.PictureBox mClassImage;
        private System.Windows.Forms.DataGridView mLessons;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVideo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBookPages;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPPT;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPlan;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDegree;
        private System.Windows.Forms.DataGridViewTextBoxColumn colQuiz;
        private System.Windows.Forms.Button doDownload;
        private System.Windows.Forms.Button doSelfTest;
        private System.Windows.Forms.Button doSignOut;
    }
}
