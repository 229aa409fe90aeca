/*
 * Registers legacy code-page encodings, enables visual styles, then runs the main form's message
 * loop until that form closes.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace ComponentManager
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // Code-page encodings become available only after this registration, so it must come
            // before any text that uses them is read or written.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            Application.EnableVisualStyles();
            Application.Run(new frmMain());
        }
    }
}
