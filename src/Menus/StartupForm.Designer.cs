namespace evderix.Menus
{
    partial class StartupForm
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
            this.mUsername = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.mPassword = new System.Windows.Forms.TextBox();
            this.doLogin = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 17);
            this.label1.TabIndex = 3;
            this.label1.Text = "ناوی بەکارهێنەر";
            // 
            // mUsername
            // 
            this.mUsername.Location = new System.Drawing.Point(130, 22);
            this.mUsername.Name = "mUsername";
            this.mUsername.Size = new System.Drawing.Size(220, 22);
            this.mUsername.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 65);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 17);
            this.label2.TabIndex = 4;
            this.label2.Text = "وشەی نهێنی";
            // 
            // mPassword
            // 
            this.mPassword.Location = new System.Drawing.Point(130, 62);
            this.mPassword.Name = "mPassword";
            this.mPassword.Size = new System.Drawing.Size(220, 22);
            this.mPassword.TabIndex = 1;
            this.mPassword.UseSystemPasswordChar = true;
            // 
            // doLogin
            // 
            this.doLogin.Location = new System.Drawing.Point(130, 105);
            this.doLogin.Name = "doLogin";
            this.doLogin.Size = new System.Drawing.Size(120, 32);
            this.doLogin.TabIndex = 2;
            this.doLogin.Text = "چوونەژوورەوە";
            this.doLogin.UseVisualStyleBackColor = true;
            this.doLogin.Click += new System.EventHandler(this.doLogin_Click);
            // 
            // StartupForm
            // 
            this.AcceptButton = this.doLogin;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 160);
            this.Controls.Add(this.doLogin);
            this.Controls.Add(this.mPassword);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.mUsername);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "StartupForm";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "چوونەژوورەوە";
            this.Load += new System.EventHandler(this.StartupForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox mUsername;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox mPassword;
        private System.Windows.Forms.Button doLogin;
    }
}
