namespace evderix
{
    partial class SelfQuizForm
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
            this.mTabs = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.doClose = new System.Windows.Forms.Button();
            this.doNext = new System.Windows.Forms.Button();
            this.doPre = new System.Windows.Forms.Button();
            this.doSendToExcel = new System.Windows.Forms.Button();
            this.mTabs.SuspendLayout();
            this.SuspendLayout();
            // 
            // mTabs
            // 
            this.mTabs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mTabs.Controls.Add(this.tabPage1);
            this.mTabs.Controls.Add(this.tabPage2);
            this.mTabs.Location = new System.Drawing.Point(10, 4);
            this.mTabs.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.mTabs.Name = "mTabs";
            this.mTabs.RightToLeftLayout = true;
            this.mTabs.SelectedIndex = 0;
            this.mTabs.Size = new System.Drawing.Size(709, 317);
            this.mTabs.TabIndex = 0;
            this.mTabs.SelectedIndexChanged += new System.EventHandler(this.mTabs_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPage1.Size = new System.Drawing.Size(701, 288);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Location = new System.Drawing.Point(4, 38);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPage2.Size = new System.Drawing.Size(701, 293);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // doClose
            // 
            this.doClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.doClose.Location = new System.Drawing.Point(616, 329);
            this.doClose.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.doClose.Name = "doClose";
            this.doClose.Size = new System.Drawing.Size(103, 35);
            this.doClose.TabIndex = 3;
            this.doClose.Text = "بەستن";
            this.doClose.UseVisualStyleBackColor = true;
            this.doClose.Click += new System.EventHandler(this.doClose_Click);
            // 
            // doNext
            // 
            this.doNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.doNext.Location = new System.Drawing.Point(505, 329);
            this.doNext.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.doNext.Name = "doNext";
            this.doNext.Size = new System.Drawing.Size(103, 35);
            this.doNext.TabIndex = 2;
            this.doNext.Text = "دواتر";
            this.doNext.UseVisualStyleBackColor = true;
            this.doNext.Click += new System.EventHandler(this.doNext_Click);
            // 
            // doPre
            // 
            this.doPre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.doPre.Location = new System.Drawing.Point(394, 329);
            this.doPre.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.doPre.Name = "doPre";
            this.doPre.Size = new System.Drawing.Size(103, 35);
            this.doPre.TabIndex = 1;
            this.doPre.Text = "پێشوو";
            this.doPre.UseVisualStyleBackColor = true;
            this.doPre.Click += new System.EventHandler(this.doPre_Click);
            // 
            // doSendToExcel
            // 
            this.doSendToExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.doSendToExcel.Location = new System.Drawing.Point(283, 329);
            this.doSendToExcel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.doSendToExcel.Name = "doSendToExcel";
            this.doSendToExcel.Size = new System.Drawing.Size(103, 35);
            this.doSendToExcel.TabIndex = 1;
            this.doSendToExcel.Text = "ناردن بۆ Excel";
            this.doSendToExcel.UseVisualStyleBackColor = true;
            this.doSendToExcel.Click += new System.EventHandler(this.doSendToExcel_Click);
            // 
            // SelfQuizForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(729, 366);
            this.Controls.Add(this.mTabs);
            this.Controls.Add(this.doClose);
            this.Controls.Add(this.doNext);
            this.Controls.Add(this.doSendToExcel);
            this.Controls.Add(this.doPre);
            this.MinimizeBox = false;
            this.Name = "SelfQuizForm";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.Text = "a";
            this.Load += new System.EventHandler(this.SelfQuizForm_Load);
            this.mTabs.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TabControl mTabs;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button doClose;
        private System.Windows.Forms.Button doNext;
        private System.Windows.Forms.Button doPre;
        private System.Windows.Forms.Button doSendToExcel;
    }
}
