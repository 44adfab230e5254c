using System;
using System.Reflection;
using System.Windows.Forms;

using CommonHelpers;

namespace ScanWatcher
{
    public partial class FormAbout : Form
    {
        public FormAbout()
        {
            InitializeComponent();

            Assembly assembly = Assembly.GetExecutingAssembly();
            // A missing AssemblyProduct attribute gives null here, and reading Product then
            // throws.
            labelProductName.Text = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute))).Product;
            labelVersion.Text = AppHelpers.GetTranslation("Version") + " " + assembly.GetName().Version;
            labelCopyright.Text = ((AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute))).Copyright;

            AppHelpers.TranslateForm(this);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
