/*
 * Checks that both boxes hold text before asking BasicsController.Login, so an empty field never
 * reaches the server, and shows the returned message when no user comes back. A signed-in user is
 * saved through Options, then this form hides, shows ClassesForm modally and closes once that
 * dialog returns.
 */
using System;
using System.Windows.Forms;
using evderix.Controllers;
using evderix.Entities;

namespace evderix.Menus
{
    /// <summary>
    /// Sign in. On success the user is kept in the settings and the classes screen opens.
    /// </summary>
    public partial class StartupForm : Form
    {
        public StartupForm()
        {
            InitializeComponent();
        }

        private void doLogin_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(mUsername.Text) || string.IsNullOrWhiteSpace(mPassword.Text))
            {
                MessageBox.Show("تکایە ناوی بەکارهێنەر و وشەی نهێنی بنووسە", "چوونەژوورەوە", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string message;
            // Only the name is trimmed; the password is sent exactly as typed.
            UserInfo user = BasicsController.Login(mUsername.Text.Trim(), mPassword.Text, out message);
            if (user == null)
            {
                MessageBox.Show(message, "چوونەژوورەوە", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Options.User = user;
            Options.SaveOptions();
            this.Hide();
            using (ClassesForm form = new ClassesForm())
                form.ShowDialog();
            this.Close();
        }

        private void StartupForm_Load(object sender, EventArgs e)
        {
            Options.ApplyFont(this);
        }
    }
}
