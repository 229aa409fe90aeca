/*
 * Hosts Escape's designer form for tests without going through Program.Main. Run backs up five
 * settings and master files in the per-user Esc folder, writes a minimal Config.xml and copies the
 * masters from beside the Esc assembly. It then opens the form and hands the test the form and its
 * panel field, and afterwards restores or deletes those files. While the test body runs, a timer
 * answers modal windows other than message boxes. Click and Press drive the panel and named
 * buttons or menu items, pumping messages after each.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Escape;
using SYRALIO;

namespace Tests
{
    // Escape のﾃｽﾄ: frmDesigner をﾗｲｾﾝｽ確認の後ろ (Program.Main の先) で直接作り、ﾏｳｽ・ﾎﾞﾀﾝを操作する
    static class EscapeDesigner
    {
        /// <summary>
        /// OnMouseDown and OnMouseUp are protected on Control, so they are looked up once with
        /// NonPublic and invoked by reflection.
        /// </summary>
        private static readonly MethodInfo s_MouseDown = typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic);
        private static readonly MethodInfo s_MouseUp = typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic);

        // frmDesigner を開いて body を実行する。ﾒｯｾｰｼﾞﾎﾞｯｸｽ以外のﾓｰﾀﾞﾙ画面は answer が答える (なければ閉じる)
        internal static void Run(Action<frmDesigner, DrawingPanel> body, Action<Form> answer = null)
        {
            // 個人設定ﾌｫﾙﾀﾞに利用者名のある設定とﾏｽﾀｰを置く (初期設定画面を開かず、ﾃｽﾄﾎｽﾄの起動ﾌｫﾙﾀﾞにないﾏｽﾀｰを読む)。元の状態は後で戻す
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "/Esc/";
            // CodeBase gives the location of the assembly as a URI, and LocalPath turns it into a
            // file path.
            string bin = Path.GetDirectoryName(new Uri(typeof(Esc).Assembly.CodeBase).LocalPath) + "/";
            string[] names = { "Config.xml", "Palette.xml", "GeneralMaster.xml", "SkinMaster.xml", "FixtureMaster.xml" };
            // Null marks a file that did not exist, so the finally block deletes it instead of
            // writing it back.
            byte[][] saved = names.Select(n => File.Exists(folder + n) ? File.ReadAllBytes(folder + n) : null).ToArray();
            Directory.CreateDirectory(folder);
            File.WriteAllText(folder + names[0], "<?xml version=\"1.0\" encoding=\"utf-8\"?><Esc><Config><F_User>test</F_User><F_TextSize>3</F_TextSize></Config></Esc>", new UTF8Encoding(false));
            // Index 0 is Config.xml, written above, so the loop copies only the four masters.
            for (int i = 1; i < names.Length; i++) File.Copy(bin + names[i], folder + names[i], true);
            try
            {
                TestEnvironment.WithoutRegistryTrace(() => TestEnvironment.RunUi(() =>
                {
                    var timer = new Timer { Interval = 200 };
                    timer.Tick += (s, e) =>
                    {
                        foreach (Form f in Application.OpenForms)
                        {
                            // The designer itself and message boxes are skipped; only one other
                            // modal form per tick is answered or closed.
                            if (!f.Modal || f is frmDesigner || f.GetType().Name.Contains("MessageBox")) continue;
                            // 答えている間 (ﾒｯｾｰｼﾞﾎﾞｯｸｽなどの入れ子のﾙｰﾌﾟ) に同じ画面へ二度答えない
                            timer.Stop();
                            if (answer != null) answer(f); else f.Close();
                            timer.Start();
                            break;
                        }
                    };
                    var frm = new frmDesigner(new Esc(), "");
                    try
                    {
                        frm.Show();
                        Application.DoEvents();
                        timer.Start();
                        body(frm, TestEnvironment.Field<DrawingPanel>(frm, "dp"));
                    }
                    finally
                    {
                        timer.Stop();
                        frm.Dispose();
                    }
                }));
            }
            finally
            {
                for (int i = 0; i < names.Length; i++)
                {
                    if (saved[i] != null) File.WriteAllBytes(folder + names[i], saved[i]); else File.Delete(folder + names[i]);
                }
            }
        }

        // 世界座標の点をﾊﾟﾈﾙ上でｸﾘｯｸする
        internal static void Click(DrawingPanel dp, float x, float y, MouseButtons button = MouseButtons.Left)
        {
            Point p = dp.ConvertToUcs(new PointF(x, y));
            var e = new MouseEventArgs(button, 1, p.X, p.Y, 0);
            // No move event is sent before the press, unlike MousePanel.Press.
            s_MouseDown.Invoke(dp, new object[] { e });
            s_MouseUp.Invoke(dp, new object[] { e });
            Application.DoEvents();
        }

        internal static void Press(frmDesigner frm, string name)
        {
            // The field must exist and be a ToolStripItem or a Button; otherwise the lookup or the
            // cast throws.
            object o = frm.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frm);
            if (o is ToolStripItem item) item.PerformClick();
            else ((Button)o).PerformClick();
            Application.DoEvents();
        }
    }
}
