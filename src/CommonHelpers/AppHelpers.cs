/*
 * Helpers shared by the program's forms. TranslateForm walks a form's controls and tool strip
 * items recursively and passes each Text through GetTranslation, which hands it back unchanged.
 * The remaining methods format strings and numbers or look values up through SysHelpers. The ID
 * getters bind their arguments as @p0, @p1 in order and read the first cell of the first row, and
 * GetGlobalParm reads a counter and writes it back plus one as two separate statements.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace CommonHelpers
{
    public static class AppHelpers
    {
        /// <summary>
        /// English is the program's only language: the text itself.
        /// </summary>
        public static string GetTranslation(string text)
        {
            return text;
        }

        /// <summary>
        /// Starts at the form itself, so its title bar caption is passed through along with every
        /// nested control.
        /// </summary>
        public static void TranslateForm(Form form)
        {
            TranslateControl(form);
        }

        private static void TranslateControl(Control control)
        {
            control.Text = GetTranslation(control.Text);
            // ToolStrip items are not child controls, so they are reached only through Items.
            if (control is ToolStrip)
                TranslateToolStrip((ToolStrip)control);
            foreach (Control child in control.Controls)
                TranslateControl(child);
        }

        public static void TranslateToolStrip(ToolStrip toolStrip)
        {
            TranslateItems(toolStrip.Items);
        }

        private static void TranslateItems(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                item.Text = GetTranslation(item.Text);
                // Menus and drop-down buttons hold nested item collections, which are walked to
                // any depth.
                if (item is ToolStripDropDownItem)
                    TranslateItems(((ToolStripDropDownItem)item).DropDownItems);
            }
        }

        /// <summary>
        /// The drive letter of the program's folder ("C" for C:\...), or the root without its separators where there is no letter.
        /// </summary>
        public static string GetDrive()
        {
            string root = Path.GetPathRoot(AppDomain.CurrentDomain.BaseDirectory);
            // A base of C:\App\ has the root C:\, which loses the backslash and then the colon to
            // leave C.
            return root.TrimEnd('\\', '/').TrimEnd(':');
        }

        public static string Left(string text, int length)
        {
            return text.Length <= length ? text : text.Substring(0, length);
        }

        /// <summary>
        /// The two digits after the decimal point: 12.05 gives "05".
        /// </summary>
        public static string GetFractionDigits(decimal value)
        {
            // Truncates rather than rounds: -3.999 becomes 399.9, cast to 399, then 99, giving
            // "99".
            return ((int)(Math.Abs(value) * 100) % 100).ToString("00");
        }

        /// <summary>
        /// The next number of a counter column, stored back in its table.
        /// </summary>
        public static int GetGlobalParm(string column, string table)
        {
            // A table with no row makes Rows[0] throw, and a DBNull value makes Convert throw.
            int next = Convert.ToInt32(SysHelpers.Select("SELECT " + column + " FROM " + table).Rows[0][0]) + 1;
            object noTran = null;
            // With no WHERE clause, every row of the table gets the new value. Each of the two
            // statements opens and closes its own connection.
            SysHelpers.ExecuteNonQuery("UPDATE " + table + " SET " + column + " = @p0", false, ref noTran, next);
            return next;
        }

        public static int GetCaseCategoryID(int caseId)
        {
            return GetID("SELECT Case_Category_ID FROM Cases WHERE Case_ID = @p0", caseId);
        }

        public static int GetActivityStatusID(string status)
        {
            return GetID("SELECT ID FROM ItemList WHERE Item_Type = 'ActivityStatus' AND Item = @p0", status);
        }

        public static int GetActivityTypeID(string type)
        {
            return GetID("SELECT ID FROM ItemList WHERE Item_Type = 'ActivityType' AND Item = @p0", type);
        }

        public static int GetActivityGroupID(string name, int caseCategory)
        {
            return GetID("SELECT ID FROM Activity_Group WHERE Group_Name = @p0 AND Case_Category_ID = @p1", name, caseCategory);
        }

        private static int GetID(string sql, params object[] parameters)
        {
            DataTable table = SysHelpers.Select(sql, parameters);
            // No row throws IndexOutOfRangeException, and a DBNull cell throws
            // InvalidCastException.
            return Convert.ToInt32(table.Rows[0][0]);
        }
    }
}
