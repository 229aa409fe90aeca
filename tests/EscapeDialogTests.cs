/*
 * Drives the small Escape dialogs the way their callers do. Each dialog is built, opened modally,
 * answered by button presses, and then read back through its public properties. A dialog answered
 * through ShowDialog gets its answer from a WinForms timer running inside the modal message loop.
 * The lambda and config dialogs are answered by the form handler given to EscapeDesigner.Run,
 * which also supplies a designer whose Esc instance they use. The warning counts returned by
 * TestEnvironment.RunUi are compared with the number of refusals each test expects.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Escape;
using Xunit;

namespace Tests
{
    // 独自の規則を持つ小さな画面: 呼び出し元と同じく作ってﾓｰﾀﾞﾙで開き、ﾎﾞﾀﾝで操作する
    public class EscapeDialogTests
    {
        // ﾓｰﾀﾞﾙで開いた画面に answer で答える (ﾒｯｾｰｼﾞﾎﾞｯｸｽは RunUi が閉じる)
        private static void ShowDialog(Form dlg, Action answer)
        {
            // ShowDialog blocks until the dialog closes, so the answer has to come from a timer
            // that ticks on the UI thread once the modal loop pumps messages.
            var timer = new Timer { Interval = 200 };
            // The timer is stopped before answer runs, because answer may raise message boxes
            // whose own message loop would otherwise tick the timer and run answer again.
            timer.Tick += (s, e) => { timer.Stop(); answer(); };
            timer.Start();
            // Returns once answer, or a button it presses, closes the dialog.
            dlg.ShowDialog();
            // Stops the timer when the dialog closed before the first tick, so answer never runs
            // later against a disposed dialog.
            timer.Stop();
        }

        /// <summary>
        /// Finds a private button by its field name and raises its Click handler as a user click
        /// would.
        /// </summary>
        private static void Press(Form dlg, string name) => TestEnvironment.Field<Button>(dlg, name).PerformClick();

        [Fact]
        public void Item_RefusesANameAlreadyInTheListButAcceptsTheNameBeingRenamed()
        {
            // Each flag starts opposite to its expected value, so an answer that never ran fails
            // the asserts.
            bool openAfterDuplicate = false, addCancel = true, renameCancel = true;
            string added = null;
            int warnings = TestEnvironment.RunUi(() =>
            {
                using (var lbx = new ListBox())
                {
                    // frmItem takes this list in its constructor and checks new names against it.
                    lbx.Items.AddRange(new object[] { "外壁A", "外壁B" });
                    using (var dlg = new frmItem(lbx))
                    {
                        ShowDialog(dlg, () =>
                        {
                            // A name already in the list must be refused with one warning, leaving
                            // the dialog open and Cancel still true.
                            TestEnvironment.Field<TextBox>(dlg, "txtName").Text = "外壁B";
                            Press(dlg, "btnOk");
                            openAfterDuplicate = dlg.Visible && dlg.Cancel;
                            // A name that isn't in the list is accepted: the dialog closes with
                            // Cancel false and ItemName holding 外壁C.
                            TestEnvironment.Field<TextBox>(dlg, "txtName").Text = "外壁C";
                            Press(dlg, "btnOk");
                        });
                        addCancel = dlg.Cancel;
                        added = dlg.ItemName;
                    }
                    using (var dlg = new frmItem(lbx))
                    {
                        // A preset ItemName makes this a rename of 外壁A, so finding 外壁A in the list
                        // is not a duplicate and OK closes the dialog.
                        dlg.ItemName = "外壁A";
                        ShowDialog(dlg, () => Press(dlg, "btnOk"));
                        renameCancel = dlg.Cancel;
                    }
                }
            });

            Assert.True(openAfterDuplicate);
            // One warning over both dialogs, from the duplicate 外壁B alone; the rename must add
            // none.
            Assert.Equal(1, warnings);
            Assert.False(addCancel);
            Assert.Equal("外壁C", added);
            Assert.False(renameCancel);
        }

        [Fact]
        public void GenerateBaseLines_ReversedStartPastTheLastLetterIsRefusedAtOk()
        {
            string[] starts = null;
            bool cancel = false;
            int warnings = TestEnvironment.RunUi(() =>
            {
                // A fresh Esc is enough for this dialog.
                using (var dlg = new frmGenerateBaseLines(new Esc()))
                {
                    ShowDialog(dlg, () =>
                    {
                        // A～Z の26文字に26ｽﾊﾟﾝ (始まりは27番目)、いろは48文字に48ｽﾊﾟﾝを逆順で
                        TestEnvironment.Field<ComboBox>(dlg, "cboXName").SelectedIndex = 3;
                        // Spans and reverse flags are set before the start boxes are read, because
                        // a reversed start counts back from the span count.
                        TestEnvironment.Field<TextBox>(dlg, "txtXSpan").Text = "26";
                        TestEnvironment.Field<CheckBox>(dlg, "chkXReverse").Checked = true;
                        TestEnvironment.Field<ComboBox>(dlg, "cboYName").SelectedIndex = 4;
                        TestEnvironment.Field<TextBox>(dlg, "txtYSpan").Text = "48";
                        TestEnvironment.Field<CheckBox>(dlg, "chkYReverse").Checked = true;
                        // With 26 spans over 26 letters the reversed start would be the 27th name,
                        // which doesn't exist, and the same holds for 48 over the iroha; both
                        // boxes then show a dash.
                        starts = new[] { TestEnvironment.Field<TextBox>(dlg, "txtXStart").Text, TestEnvironment.Field<TextBox>(dlg, "txtYStart").Text };
                        // OK must refuse the dash starts with a warning and leave the dialog open.
                        Press(dlg, "btnOk");
                        // Closes the dialog only if OK left it open, so ShowDialog returns with
                        // Cancel still true.
                        if (dlg.Visible) dlg.Close();
                    });
                    cancel = dlg.Cancel;
                }
            });

            Assert.Equal(new[] { "-", "-" }, starts);
            Assert.Equal(1, warnings);
            Assert.True(cancel);
        }

        [Fact]
        public void FloorCopy_LeavesOutTheCurrentFloorAndReturnsTheIndexesOfTheFloorList()
        {
            string[] offered = null;
            bool openWithoutFloor = false, cancel = true;
            int[] selected = null;
            TestEnvironment.RunUi(() =>
            {
                using (var dlg = new frmFloorCopy())
                {
                    // The floor being edited, 2階, must be left out of the offered list.
                    dlg.CurrentFloor = "2階";
                    dlg.FloorList = new[] { "3階", "2階", "1階" };
                    ShowDialog(dlg, () =>
                    {
                        var clb = TestEnvironment.Field<CheckedListBox>(dlg, "clb");
                        offered = clb.Items.Cast<string>().ToArray();
                        // OK with nothing checked must keep the dialog open.
                        Press(dlg, "btnOk");
                        openWithoutFloor = dlg.Visible;
                        // Shown item 1 is 1階, which is index 2 in FloorList, so Selected must
                        // report 2 and not 1.
                        clb.SetItemChecked(1, true);
                        Press(dlg, "btnOk");
                    });
                    cancel = dlg.Cancel;
                    selected = dlg.Selected;
                }
            });

            Assert.Equal(new[] { "3階", "1階" }, offered);
            Assert.True(openWithoutFloor);
            Assert.False(cancel);
            Assert.Equal(new[] { 2 }, selected);
        }

        [Fact]
        public void Lambda_ReturnsTheLambdaOfTheMaterialPickedOrOfThePresetOne()
        {
            string picked = null, preset = null;
            float pickedValue = 0, presetValue = 0;
            // The first action gets the designer and its panel; the second is given each modal
            // form opened during the run.
            EscapeDesigner.Run((frm, dp) =>
            {
                var esc = TestEnvironment.Field<Esc>(frm, "m_Esc");
                using (var dlg = new frmLambda(esc))
                {
                    // No preset material here, so the handler below picks 合板 under 木質系.
                    dlg.ShowDialog();
                    picked = dlg.Cancel ? null : dlg.Material;
                    pickedValue = dlg.Value;
                }
                using (var dlg = new frmLambda(esc))
                {
                    dlg.Material = "モルタル";
                    dlg.ShowDialog();
                    preset = dlg.Cancel ? null : dlg.Material;
                    presetValue = dlg.Value;
                }
            }, f =>
            {
                // Any form other than frmLambda is closed so the run doesn't wait on it.
                if (!(f is frmLambda dlg)) { f.Close(); return; }
                // An empty Material marks the first dialog; the second arrives with モルタル preset
                // and is accepted unchanged.
                if (dlg.Material == string.Empty)
                {
                    TestEnvironment.Field<ComboBox>(dlg, "cboType").SelectedItem = "木質系";
                    TestEnvironment.Field<ListBox>(dlg, "lbxName").SelectedItem = "合板";
                }
                Press(dlg, "btnOk");
            });

            Assert.Equal("合板", picked);
            // Values compared to 3 decimal places: 0.16 for 合板 and 1.5 for モルタル.
            Assert.Equal(0.16f, pickedValue, 3);
            Assert.Equal("モルタル", preset);
            Assert.Equal(1.5f, presetValue, 3);
        }

        [Fact]
        public void Config_FromItsMenu_SavesWhatWasTypedAndCancelLeavesTheSettingsAlone()
        {
            string company = null, user = null, saved = null, afterCancel = null;
            bool openWithoutUser = false;
            EscapeDesigner.Run((frm, dp) =>
            {
                var esc = TestEnvironment.Field<Esc>(frm, "m_Esc");
                // The menu opens frmConfig modally; the handler's first visit finds CompanyName
                // empty and fills it in.
                EscapeDesigner.Press(frm, "mnuConfig");
                company = esc.MyCompanyName;
                user = esc.MyName;
                // A fresh Esc rereading the config shows that OK wrote the settings out, not only
                // into the open Esc.
                var reread = new Esc();
                reread.ReadConfig();
                saved = reread.MyCompanyName;

                // The second opening finds a company name, so the handler edits it and cancels,
                // and the open Esc must keep 試験設計.
                EscapeDesigner.Press(frm, "mnuConfig");
                afterCancel = esc.MyCompanyName;
            }, f =>
            {
                if (!(f is frmConfig dlg)) { f.Close(); return; }
                if (dlg.CompanyName == string.Empty)
                {
                    // A blank user name is refused at OK and the dialog stays open.
                    TestEnvironment.Field<TextBox>(dlg, "txtUser").Text = "";
                    Press(dlg, "btnOk");
                    openWithoutUser = dlg.Visible;
                    TestEnvironment.Field<TextBox>(dlg, "txtCompanyName").Text = "試験設計";
                    TestEnvironment.Field<TextBox>(dlg, "txtUser").Text = "設計太郎";
                    Press(dlg, "btnOk");
                }
                else
                {
                    TestEnvironment.Field<TextBox>(dlg, "txtCompanyName").Text = "別の会社";
                    Press(dlg, "btnCancel");
                }
            });

            Assert.True(openWithoutUser);
            Assert.Equal("試験設計", company);
            Assert.Equal("設計太郎", user);
            Assert.Equal("試験設計", saved);
            Assert.Equal("試験設計", afterCancel);
        }
    }
}
