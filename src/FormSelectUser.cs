/*
 * Lets the user pick a name from the [User] table and passes the choice to the owning FormWatcher.
 * Load fills the sorted drop-down list and selects its first entry, so Change has a selection to
 * send. Change and Cancel set DialogResult before closing, so the caller can tell them apart.
 */
using System;
using System.Data;
using System.Windows.Forms;

using CommonHelpers;

namespace ScanWatcher
{
    public partial class FormSelectUser : Form
    {
        private FormWatcher fw;

        public FormSelectUser(FormWatcher fw)
        {
            InitializeComponent();

            this.fw = fw;
        }

        private void FormSelectUser_Load(object sender, EventArgs e)
        {
            DataTable dt_users = SysHelpers.Select("SELECT * FROM [User]");
            foreach (DataRow dr in dt_users.Rows)
            {
                comboBoxUsers.Items.Add(dr["User_Name"]);
            }
            comboBoxUsers.SelectedItem = comboBoxUsers.Items[0];

            AppHelpers.TranslateForm(this);
        }

        private void buttonName_Click(object sender, EventArgs e)
        {
            fw.changeUser(comboBoxUsers.SelectedItem.ToString());

            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
