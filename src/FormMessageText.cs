/*
 * Dialog that gathers a synopsis, date, status, type and group for a document to attach. On load
 * it fills the three drop-downs from the database, with the groups filtered by the case category
 * of the case whose ID the caller stored in Tag. OK calls attachAndActualize on the FormWatcher
 * given to the constructor while the fields still hold their values. The get methods expose those
 * values as text.
 */
using System;
using System.Data;
using System.Windows.Forms;

using CommonHelpers;

namespace ScanWatcher
{
    public partial class FormMessageText : Form
    {
        private FormWatcher fw;

        public FormMessageText(FormWatcher fw)
        {
            InitializeComponent();

            this.fw = fw;
            dateTimePicker.Value = DateTime.Now;
        }

        private void FormMessageText_Load(object sender, EventArgs e)
        {
            importList(comboBoxStatus, "SELECT Item FROM ItemList WHERE Item_Type = 'ActivityStatus' ORDER BY Item");
            importList(comboBoxType, "SELECT Item FROM ItemList WHERE Item_Type = 'ActivityType' ORDER BY Item");
            // Throws unless Tag holds a boxed int by the time the form loads.
            importList(comboBoxGroup, "SELECT Group_Name FROM Activity_Group WHERE Case_Category_ID = @p0 ORDER BY Group_Name",
                       AppHelpers.GetCaseCategoryID((int)Tag));

            AppHelpers.TranslateForm(this);
        }

        private static void importList(ComboBox comboBox, string sql, params object[] parameters)
        {
            foreach (DataRow dr in SysHelpers.Select(sql, parameters).Rows)
            {
                comboBox.Items.Add(dr[0]);
            }
            // Preselecting the first entry means a list with rows starts with a value; an empty
            // list leaves Text empty.
            if (comboBox.Items.Count > 0)
                comboBox.SelectedItem = comboBox.Items[0];
        }

        public string getText()
        {
            return textBoxSynopsis.Text;
        }

        /// <summary>
        /// The chosen date in a form that SQL Server's CONVERT(DATETIME, '...') reads in any language setting.
        /// </summary>
        public string getDate()
        {
            return dateTimePicker.Value.ToString("yyyyMMdd HH:mm:ss");
        }

        public string getStatus()
        {
            return comboBoxStatus.Text;
        }

        public string getType()
        {
            return comboBoxType.Text;
        }

        public string getGroup()
        {
            return comboBoxGroup.Text;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                fw.attachAndActualize();
            }
            catch (Exception exc)
            {
                SysHelpers.LogException(exc);
                MessageBox.Show(AppHelpers.GetTranslation("Failed to attach document. System error:") + " " + exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Reached after either outcome of the attach, so the dialog closes with OK in both
            // cases.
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
