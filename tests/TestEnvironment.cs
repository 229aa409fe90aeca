/*
 * Shared test setup. It sends user settings to a temporary HOME, runs form code on an STA thread,
 * and auto-answers message boxes. It also removes registry keys a test creates and reads or calls
 * non-public members by reflection. Parallel runs are disabled because all tests share HOME, the
 * registry and the open-forms list.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // テスト用の環境: 利用者の設定 (HOME, AppData, レジストリ) は一時フォルダ (test.runsettings)、
    // フォームは専用の STA スレッドで動かし、モーダルなメッセージボックスは既定のボタンで閉じる
    static class TestEnvironment
    {
        public static readonly string Home;

        static TestEnvironment()
        {
            // HOME と XDG_CONFIG_HOME は test.runsettings が一時フォルダへ向ける
            Home = Environment.GetEnvironmentVariable("HOME");
            // Trimming '/' lets a temp path like "/tmp/" match both "/tmp" and anything under it.
            if (!Home.StartsWith(Path.GetTempPath().TrimEnd('/'))) throw new InvalidOperationException("HOME is not the test folder: run through test.runsettings");
            Directory.CreateDirectory(Home);
            // Registering the provider makes legacy code-page encodings available through
            // Encoding.GetEncoding.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        public static void Init() { }

        // フォームの処理を STA スレッドで実行する。開いたメッセージボックスは既定のボタンで閉じ、その数を返す
        public static int RunUi(Action action)
        {
            Init();
            int dialogs = 0;
            Exception error = null;
            var t = new Thread(() =>
            {
                // This Forms timer belongs to the new thread, so it only ticks while that thread
                // pumps messages, such as inside a modal box's own loop. That is how a blocking
                // dialog gets closed.
                var timer = new System.Windows.Forms.Timer { Interval = 300 };
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms)
                    {
                        if (f.Modal && f.GetType().Name.Contains("MessageBox"))
                        {
                            dialogs++;
                            // AcceptButton gives the default answer; otherwise the box is just
                            // closed. The break handles one dialog per tick.
                            if (f.AcceptButton != null) f.AcceptButton.PerformClick(); else f.Close();
                            break;
                        }
                    }
                };
                timer.Start();
                // The exception is kept and rethrown on the calling thread, since one left on this
                // thread would never reach the test.
                try { action(); }
                catch (Exception ex) { error = ex; }
                finally { timer.Stop(); }
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            // Waits up to 60 seconds; a dialog that is never closed ends in a timeout, not a hang.
            if (!t.Join(TimeSpan.FromSeconds(60))) throw new TimeoutException("UI thread did not finish");
            if (error != null) throw new Exception("UI action failed", error);
            return dialogs;
        }

        // 処理の間に HKCU\Software (と Software\Classes) に作られたキーを後で消す (ライセンス状態を残さない)
        public static void WithoutRegistryTrace(Action action)
        {
            string[] software = SubKeys(@"Software"), classes = SubKeys(@"Software\Classes");
            try { action(); }
            finally
            {
                // Only subkeys missing from the snapshot are deleted, whole tree included; keys
                // that already existed stay, even if the action changed them.
                foreach (var k in SubKeys(@"Software")) if (Array.IndexOf(software, k) < 0) Registry.CurrentUser.DeleteSubKeyTree(@"Software\" + k);
                foreach (var k in SubKeys(@"Software\Classes")) if (Array.IndexOf(classes, k) < 0) Registry.CurrentUser.DeleteSubKeyTree(@"Software\Classes\" + k);
            }
        }

        private static string[] SubKeys(string path)
        {
            using (var key = Registry.CurrentUser.OpenSubKey(path))
                return key == null ? new string[0] : key.GetSubKeyNames();
        }

        public static T Field<T>(object o, string name)
        {
            // Reads an instance field of any visibility by name and casts it to T.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        public static void Invoke(object o, string name, params object[] args)
        {
            // Calls an instance method of any visibility by name and discards its return value.
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }
    }
}
