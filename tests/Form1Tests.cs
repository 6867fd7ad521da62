/*
 * Drives Form1 the way a user would, but in-process. Each test builds a fresh form with the
 * program's output folder as working directory, feeds it files through its drop handler, sets the
 * save path and extension, and clicks buttons. A WinForms timer closes and counts every other open
 * form, so refusal and error dialogs neither block a test nor go unnoticed. A conversion is
 * treated as finished when the convert button is enabled again, while the test pumps messages.
 * Results are checked through the file list, the status label, the progress bar and the written
 * workbook, which is read back with ExcelPackage.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CsvToExcelEtc;
using OfficeOpenXml;
using Xunit;

namespace CsvToExcelEtc.Tests
{
    // フォームをプログラムと同じようにつないで操作する。plugin フォルダはプログラムの出力フォルダにあるので、
    // そこを作業ディレクトリにする（Form1_Load は作業ディレクトリから plugin を探す）。
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// Goes up four levels from the test output folder to the repository root, then into the
        /// program's build folder. The configuration folder name is taken from the test output
        /// folder's parent, so R/tests/bin/Debug/net48/ leads to
        /// R/002_CsvToExcelEtc/bin/Debug/net48.
        /// </summary>
        private static readonly string s_appDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "..", "..", "..", "..", "002_CsvToExcelEtc", "bin",
            new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/')).Parent.Name, "net48"));

        /// <summary>
        /// A unique temporary folder per test instance; Dispose deletes it together with its
        /// contents.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "csvtest" + Guid.NewGuid().ToString("N"));
        private readonly Form1 m_form;
        private readonly System.Windows.Forms.Timer m_timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Number of dialogs the timer has closed; tests assert on it to prove that exactly one
        /// refusal or error was shown.
        /// </summary>
        private int m_closedMessageBoxes;

        public Form1Tests()
        {
            Directory.CreateDirectory(m_dir);
            // This must happen before Show, because Show raises the form's Load event.
            Directory.SetCurrentDirectory(s_appDir);
            m_form = new Form1();
            m_form.Show();

            // 拒否やエラーのメッセージボックスはテストを止めるので、開いたら閉じて数える
            m_timer.Interval = 50;
            m_timer.Tick += (s, e) =>
            {
                // ToArray takes a snapshot, because closing a form removes it from OpenForms
                // during the loop. Any form other than Form1 counts as a dialog.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => !(f is Form1)).ToArray())
                {
                    box.Close();
                    ++m_closedMessageBoxes;
                }
            };
            // The timer only fires while messages are being pumped, either by DoEvents in the
            // tests or by a modal dialog's own loop.
            m_timer.Start();
        }

        public void Dispose()
        {
            m_timer.Dispose();
            m_form.Dispose();
            Directory.Delete(m_dir, true);
        }

        private T Get<T>(string name) where T : Control
        {
            // The lookup searches only the form's direct children by Name.
            return (T)m_form.Controls[name];
        }

        private string[] ListedFiles()
        {
            return Get<ListView>("listView_csvList").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        private void Drop(params string[] files)
        {
            // Builds a FileDrop payload holding the given paths, then calls the form's private
            // drop handler through reflection with the form as sender.
            DragEventArgs args = new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, 0, 0,
                DragDropEffects.All, DragDropEffects.All);
            typeof(Form1).GetMethod("Form1_DragDrop", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(m_form, new object[] { m_form, args });
        }

        private string WriteCsv(string name, string text)
        {
            string path = Path.Combine(m_dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        // 保存先と拡張子を選んで 変換する を押す
        private string StartConversion()
        {
            string saveFile = Path.Combine(m_dir, "out.xlsx");
            Get<TextBox>("TextBox_SaveDir").Text = saveFile;
            ComboBox extension = Get<ComboBox>("comboBox_extension");
            // IndexOf returns -1 if the extension list has no ".xlsx", and setting -1 clears the
            // selection.
            extension.SelectedIndex = extension.Items.IndexOf(".xlsx");
            Get<Button>("button_csvChange").PerformClick();
            return saveFile;
        }

        // 変換を始めて、ボタンが戻るまで待つ
        private string Convert()
        {
            string saveFile = StartConversion();
            // Waits up to 60 seconds, because the button stays disabled while a conversion runs.
            // DoEvents lets the form process its updates and lets the timer close dialogs.
            DateTime limit = DateTime.Now.AddSeconds(60);
            while (!Get<Button>("button_csvChange").Enabled && DateTime.Now < limit)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // Fails the test if the time limit ran out first.
            Assert.True(Get<Button>("button_csvChange").Enabled, "変換が終わらない");
            return saveFile;
        }

        [Fact]
        public void DroppedFiles_OnlyNewCsvFilesAreListed()
        {
            // The non-CSV file and the repeated path are skipped within one drop and across drops,
            // and the first-seen order is kept.
            Drop("/d/a.csv", "/d/b.txt", "/d/a.csv");
            Drop("/d/a.csv", "/d/c.csv");

            Assert.Equal(new[] { "/d/a.csv", "/d/c.csv" }, ListedFiles());
        }

        [Fact]
        public void DeleteButton_RemovesSelectedRows()
        {
            Drop("/d/a.csv", "/d/b.csv", "/d/c.csv");
            ListView list = Get<ListView>("listView_csvList");
            // Selecting rows 0 and 2 should leave only the middle row after deleting.
            list.Items[0].Selected = true;
            list.Items[2].Selected = true;

            Get<Button>("button_listDel").PerformClick();

            Assert.Equal(new[] { "/d/b.csv" }, ListedFiles());
        }

        [Fact]
        public void ChoosingExtension_SwapsTheSavePathExtension()
        {
            TextBox saveDir = Get<TextBox>("TextBox_SaveDir");
            saveDir.Text = Path.Combine(m_dir, "out.csv");
            ComboBox extension = Get<ComboBox>("comboBox_extension");

            extension.SelectedIndex = extension.Items.IndexOf(".xlsx");

            Assert.StartsWith(m_dir, saveDir.Text);
            Assert.EndsWith("out.xlsx", saveDir.Text);
        }

        [Fact]
        public void Convert_WithEmptyList_IsRefusedAndWritesNothing()
        {
            string saveFile = Convert();

            // Only the refusal dialog appears, and the status label keeps its initial text because
            // no conversion started.
            Assert.Equal(1, m_closedMessageBoxes);
            Assert.Equal("作業状況", Get<Label>("static_convertFile").Text);
            Assert.False(File.Exists(saveFile));
        }

        [Fact]
        public void Convert_CombinesCsvFilesIntoOneWorkbook()
        {
            // Three cases: CRLF lines with a quoted field containing a comma, LF-only lines, and
            // an empty file.
            Drop(WriteCsv("果物.csv", "名前,数,備考\r\nりんご,120,\"赤い, 甘い\"\r\n"),
                WriteCsv("lf.csv", "a,b\n1,2\n"),
                WriteCsv("empty.csv", ""));

            string saveFile = Convert();

            Assert.Equal("変換完了", Get<Label>("static_convertFile").Text);
            // A finished conversion leaves the progress bar full.
            Assert.Equal(100, Get<ProgressBar>("progressBar_Save").Value);
            using (ExcelPackage package = new ExcelPackage(new FileInfo(saveFile)))
            {
                ExcelWorksheets sheets = package.Workbook.Worksheets;
                Assert.Equal(new[] { "果物", "lf", "empty" }, sheets.Select(s => s.Name).ToArray());
                Assert.Equal("りんご", sheets["果物"].Cells["A2"].Value);
                // LoadFromText stores numeric text as a double, so "120" comes back as 120.0.
                Assert.Equal(120.0, sheets["果物"].Cells["B2"].Value);
                Assert.Equal("赤い, 甘い", sheets["果物"].Cells["C2"].Value);
                Assert.Equal("a", sheets["lf"].Cells["A1"].Value);
                Assert.Equal(2.0, sheets["lf"].Cells["B2"].Value);
                // The empty file still gets its own sheet, but that sheet has no cells, so
                // Dimension is null.
                Assert.Null(sheets["empty"].Dimension);
            }
        }

        [Fact]
        public void Convert_WhenPluginFails_ShowsErrorAndGoesOn()
        {
            string csv = WriteCsv("gone.csv", "a\n");
            Drop(csv);
            // The file is listed but gone, so reading it fails during conversion.
            File.Delete(csv);

            string saveFile = Convert();

            // The failure shows exactly one error dialog, sets the status label, and leaves no
            // output file.
            Assert.Equal(1, m_closedMessageBoxes);
            Assert.Equal("変換失敗", Get<Label>("static_convertFile").Text);
            Assert.False(File.Exists(saveFile));
        }

        [Fact]
        public void ClosingDuringConversion_StopsItWithoutWritingAFile()
        {
            Drop(WriteCsv("a.csv", "1,2\n"));

            // 変換スレッドは最初の画面の更新を待つので、押した直後に閉じれば保存の前に必ず中止される
            string saveFile = StartConversion();
            m_form.Close();
            // Pumps messages for about half a second (50 × 10 ms) so the conversion can notice the
            // stop before the file check.
            for (int i = 0; i < 50; ++i)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }

            Assert.False(File.Exists(saveFile));
        }
    }
}
