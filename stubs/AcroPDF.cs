// Stand-in for Adobe Reader: its PDF control (AxAcroPDFLib.AxAcroPDF), a plain control that shows
// which file it was given, and its COM class "AcroPDF.PDF", which answers GetVersions with this stand-in's version.
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AxAcroPDFLib
{
    public class AxAcroPDF : Control, ISupportInitialize
    {
        public string src
        {
            get { return Text; }
            set { Text = value; Invalidate(); }
        }

        public AxHost.State OcxState { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Color.Black, TextFormatFlags.WordBreak);
        }
    }

    [ProgId("AcroPDF.PDF")]
    public class AcroPDF
    {
        public string GetVersions()
        {
            return "StandIn=" + typeof(AcroPDF).Assembly.GetName().Version;
        }
    }
}
