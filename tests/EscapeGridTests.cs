/*
 * Opens the fixture master grid and the job's fixture list from designer menus and drives them
 * through their FlexGridEx grids, menus and buttons. The DataTables left on Esc are then checked.
 * Once wraps each grid handler so it runs a single time and then closes the dialog, skipping the
 * calls it receives while a message box is open during that run. SmallFixtureMaster swaps in a
 * two-row master before the menu opens, so the grid starts with known content.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Escape;
using SYRALIO;
using Xunit;

namespace Tests
{
    // Escape のｸﾞﾘｯﾄﾞの仕事: ﾏｽﾀｰの建具表 (frmMaster) と物件の建具ﾘｽﾄ (frmFixtureList) を frmDesigner のﾒﾆｭｰから開き、
    // ｸﾞﾘｯﾄﾞ (FlexGridEx) の上で操作した結果を物件・ﾏｽﾀｰの表で確かめる
    public class EscapeGridTests
    {
        // 開いたﾓｰﾀﾞﾙ画面が T なら一度だけ act を実行して閉じる (ﾒｯｾｰｼﾞﾎﾞｯｸｽの間の再入は飛ばす)
        private static Action<Form> Once<T>(Action<T> act) where T : Form
        {
            // Each handler has its own flag. It is set before act runs, so a message box raised
            // inside act that calls the handler again returns at once.
            bool busy = false;
            return f =>
            {
                if (busy) return;
                busy = true;
                try
                {
                    // Forms of any other type are closed without act.
                    if (f is T t) act(t);
                }
                finally
                {
                    // Closing in finally ends the dialog even when act throws, unless act's own
                    // button has already disposed it.
                    if (!f.IsDisposed) f.Close();
                }
            };
        }

        // ﾏｽﾀｰの建具表を 2 行 (表示順 0001: A社, 0002: B社) にする
        private static void SmallFixtureMaster(Esc esc)
        {
            var t = new DataTable("Fixture");
            // Adds string columns named F_ plus each word, ending with the display order.
            foreach (string c in "Maker Series Type Style Material Glass Basis Ui Eta00 Eta01 Eta02 Eta10 Eta11 Eta12 Show Order".Split(' ')) t.Columns.Add("F_" + c);
            // Row values are in column order, and Show is True for both rows.
            t.Rows.Add("A社", "ｼﾘｰｽﾞA", "窓", "引違い", "ｱﾙﾐ樹脂", "複層", "JIS", "2.33", "0.51", "0.38", "0.30", "0.43", "0.32", "0.25", "True", "0001");
            t.Rows.Add("B社", "ｼﾘｰｽﾞB", "ﾄﾞｱ", "開き", "樹脂", "Low-E", "JIS", "1.90", "0.45", "0.33", "0.26", "0.38", "0.28", "0.22", "True", "0002");
            esc.MtFixture = t;
        }

        [Fact]
        public void MtFixture_ShowsTheTable_MovesARowUpAndSaves_AndCopiesTheSelectionAsTabText()
        {
            string[] captions = null, rows = null, copied = null;
            int count = 0;
            DataTable saved = null;
            EscapeDesigner.Run((frm, dp) =>
            {
                Esc esc = TestEnvironment.Field<Esc>(frm, "m_Esc");
                SmallFixtureMaster(esc);
                EscapeDesigner.Press(frm, "mnuMtFixture");
                // Read after the menu returns, once the dialog has closed and saved.
                saved = esc.MtFixture;
            }, Once<frmMaster>(m =>
            {
                var fg = TestEnvironment.Field<FlexGridEx>(m, "fg");
                // Rows 0 and 1 are headers: row 0 holds the group captions and row 1 the
                // sub-captions, with the solar gain groups starting at column 9.
                captions = new[] { fg[0, 1], fg[0, 9], fg[1, 9], fg[1, 12] }.Select(o => o.ToString()).ToArray();
                rows = new[] { fg[2, 1], fg[3, 1] }.Select(o => o.ToString()).ToArray();
                // 2 header rows, 2 data rows and 20 more rows.
                count = fg.Rows.Count;

                // 全て選択してｺﾋﾟｰ: 見出し 2 行と表示中の列 (表示順は隠れている)
                TestEnvironment.Field<ToolStripMenuItem>(m, "mnuSelectAll").PerformClick();
                TestEnvironment.Field<ToolStripMenuItem>(m, "mnuCopy").PerformClick();
                // Rows are split on CRLF and fields are tab separated; the hidden order column
                // isn't copied, so each row ends at 表示 or True.
                copied = Clipboard.GetText().Split(new[] { "\r\n" }, StringSplitOptions.None);

                // B社 (3 行目) を上へ移して更新 (保存して閉じる)
                fg.Row = 3;
                TestEnvironment.Field<Button>(m, "btnUp").PerformClick();
                // Update writes the swapped orders back into MtFixture and closes the dialog.
                TestEnvironment.Field<Button>(m, "btnUpdate").PerformClick();
            }));

            Assert.Equal(new[] { "ﾒｰｶｰ", "日射熱取得率(取得型)", "付属品無", "付属品無" }, captions);
            Assert.Equal(new[] { "A社", "B社" }, rows);
            Assert.Equal(2 + 2 + 20, count);

            Assert.Equal("ﾒｰｶｰ\tｼﾘｰｽﾞ名\t窓・ﾄﾞｱ区分\t開閉形式\t建具仕様\tｶﾞﾗｽ\t性能\tUi\t日射熱取得率(取得型)\t日射熱取得率(取得型)\t日射熱取得率(取得型)\t日射熱取得率(遮蔽型)\t日射熱取得率(遮蔽型)\t日射熱取得率(遮蔽型)\t表示", copied[0]);
            Assert.StartsWith("ﾒｰｶｰ\tｼﾘｰｽﾞ名\t窓・ﾄﾞｱ区分\t開閉形式\t建具仕様\tｶﾞﾗｽ\t性能\tUi\t付属品無\t紙障子", copied[1]);
            Assert.Equal("A社\tｼﾘｰｽﾞA\t窓\t引違い\tｱﾙﾐ樹脂\t複層\tJIS\t2.33\t0.51\t0.38\t0.30\t0.43\t0.32\t0.25\tTrue", copied[2]);
            Assert.StartsWith("B社\t", copied[3]);

            // 表示順が入れ替わり、ﾏｽﾀｰに戻る
            Assert.Equal("0001", saved.Select("F_Maker = 'B社'").Single()["F_Order"]);
            Assert.Equal("0002", saved.Select("F_Maker = 'A社'").Single()["F_Order"]);
        }

        [Fact]
        public void MtFixture_MoveUp_StopsAtTheFirstRowAndAtBlankRows()
        {
            string[] orders = null;
            EscapeDesigner.Run((frm, dp) =>
            {
                SmallFixtureMaster(TestEnvironment.Field<Esc>(frm, "m_Esc"));
                EscapeDesigner.Press(frm, "mnuMtFixture");
            }, Once<frmMaster>(m =>
            {
                var fg = TestEnvironment.Field<FlexGridEx>(m, "fg");
                var up = TestEnvironment.Field<Button>(m, "btnUp");
                // Row 2 is the first data row, so moving it up must change nothing.
                fg.Row = 2;
                up.PerformClick();
                // Row 4 is the first row after the data, with order 9000, and must not swap with
                // B社.
                fg.Row = 4;
                up.PerformClick();
                // Reads the orders of rows 2 to 4.
                orders = Enumerable.Range(2, 3).Select(r => fg[r, "F_Order"].ToString()).ToArray();
            }));

            Assert.Equal(new[] { "0001", "0002", "9000" }, orders);
        }

        [Fact]
        public void FixtureList_AnEditedRowReachesTheJob_OnlyOnceItChecksOut()
        {
            Esc esc = null;
            DataTable before = null;
            string error = null;
            EscapeDesigner.Run((frm, dp) =>
            {
                esc = TestEnvironment.Field<Esc>(frm, "m_Esc");
                EscapeDesigner.Press(frm, "mnuFixtureList");
            }, Once<frmFixtureList>(f =>
            {
                var fg = TestEnvironment.Field<FlexGridEx>(f, "fg");
                var ok = TestEnvironment.Field<Button>(f, "btnUpdate");
                // The first editable row comes straight after the fixed header rows.
                int r = fg.Rows.Fixed;
                fg[r, "F_Name"] = "WD1";
                fg[r, "F_Row"] = "1.69";    // m で入れた幅は mm の確認で止まる
                fg[r, "F_Roh"] = "1370";
                fg[r, "F_Eta"] = "0.51";
                fg[r, "F_UiOrigin"] = "4.65";
                fg[r, "F_Accessory"] = "障子"; // 付属部材で補正後の U を計算し直す
                // OK with 1.69 is refused, so Esc's FixtureList stays null and the error is set on
                // that row of the dialog's m_Table.
                ok.PerformClick();
                before = esc.FixtureList;
                error = TestEnvironment.Field<DataTable>(f, "m_Table").Select("F_Name = 'WD1'").Single().GetColumnError("F_Row");

                // With 1690 the row passes, and OK writes it into Esc's FixtureList.
                fg[r, "F_Row"] = "1690";
                ok.PerformClick();
            }));

            Assert.Null(before);
            Assert.Equal("mm単位で入力して下さい。", error);
            DataRow row = esc.FixtureList.Select("F_Name = 'WD1'").Single();
            // The saved values are floats, so they are compared as 1690f and 4.65f.
            Assert.Equal(1690f, row["F_Row"]);
            Assert.Equal(4.65f, row["F_UiOrigin"]);
            // F_Ui is recalculated from 4.65 with the 障子 accessory to 3.591, compared to 3 decimal
            // places.
            Assert.Equal(3.591f, Convert.ToSingle(row["F_Ui"]), 3);
            Assert.Equal("障子", row["F_Accessory"]);
        }
    }
}
