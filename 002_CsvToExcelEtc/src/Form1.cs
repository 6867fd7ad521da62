/*
 * Loads spreadsheet plugin classes from DLLs in a "plugin" folder under the working directory,
 * shows each plugin's extension in the combo box, and turns a list of CSV files into one output
 * file through the chosen plugin. pluginUnit scans the folder once and remembers the path and
 * class name of each plugin type, and Form1 builds a fresh instance for every conversion. A
 * background thread feeds each CSV to ReadCsvFile, then calls Save, and updates the controls
 * through Invoke. Closing the form calls RequestStop on the latest instance, and the worker checks
 * IsCancel before each file, before Save and before touching the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SpreadSheetPlugin;

namespace CsvToExcelEtc
{
    /// <summary>
    /// Collects every public, non-abstract class implementing ISpreadSheetPlugin. Index k means the
    /// same plugin everywhere: in both lists here, in the combo box items added by Form1_Load, and
    /// in GetInstance.
    /// </summary>
    internal class pluginUnit
    {
        /// <summary>
        /// Parallel to m_pluginsClass. One DLL that holds several plugin classes appears once per
        /// class.
        /// </summary>
        private List<String> m_pluginsPath;
        private List<String> m_pluginsClass;
        private string[] m_dllFiles;

        public pluginUnit(String pluginDir)
        {
            Assembly assembly = null;
            Type[] types = null;

            m_pluginsPath = new List<string>();
            m_pluginsClass = new List<string>();
            // Only the top level of pluginDir is searched. Nothing here catches exceptions, so a
            // DLL that LoadFrom or GetTypes cannot handle throws out of the constructor.
            m_dllFiles = Directory.GetFiles(pluginDir, "*.dll");

            for (int i = 0; i < m_dllFiles.Length; ++i)
            {
                assembly = Assembly.LoadFrom(m_dllFiles[i]);
                types = assembly.GetTypes();

                for (int j = 0; j < types.Length; ++j)
                {
                    // The interface is matched by its full name as a string.
                    if (types[j].IsClass
                        && types[j].IsPublic
                        && !types[j].IsAbstract
                        && types[j].GetInterface("SpreadSheetPlugin.ISpreadSheetPlugin") != null)
                    {
                        m_pluginsPath.Add(m_dllFiles[i]);
                        m_pluginsClass.Add(types[j].FullName);
                    }
                }
            }
        }

        /// <summary>
        /// Each call creates a new object through the type's parameterless constructor, so callers
        /// never share plugin state.
        /// </summary>
        public Object GetInstance(int num)
        {
            if (m_pluginsPath.Count < num)
            {
                return null;
            }

            Type pluginType = null;
            Assembly assembly = null;

            assembly = Assembly.LoadFrom(m_pluginsPath[num]);
            pluginType = assembly.GetType(m_pluginsClass[num]);
            return Activator.CreateInstance(pluginType);
        }

        public int GetInstanceNum()
        {
            return m_pluginsPath.Count;
        }
    }

    public partial class Form1 : Form
    {
        /// <summary>
        /// Instance used by the most recent conversion, kept so FormClosing can stop it; null until
        /// the first conversion starts.
        /// </summary>
        private ISpreadSheetPlugin m_MakingFile;
        private pluginUnit m_pluginList;

        private String m_programDir;
        private String m_pluginDir;

        public Form1()
        {
            InitializeComponent();    
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            progressBar_Save.Minimum = 0;
            progressBar_Save.Maximum = 100;

            m_MakingFile = null;

            m_programDir = Directory.GetCurrentDirectory();
            m_pluginDir = m_programDir + @"\plugin";

            if (!Directory.Exists(m_pluginDir))
            {
                MessageBox.Show(m_pluginDir + "が存在しません\nプラグインを読み込むことができません",
                    "error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // With no plugin folder, m_pluginList stays null and the combo box stays empty, so
                // button_csvChange_Click stops at its SelectedIndex check.
                return;
            }

            m_pluginList = new pluginUnit(m_pluginDir);

            List<String> extensionList = new List<String>();

            ISpreadSheetPlugin spreadSheet = null;
            // An instance is created here only to read its extension. The item order matches the
            // plugin index, which button_csvChange_Click relies on.
            for (int i = 0; i < m_pluginList.GetInstanceNum(); ++i)
            {
                spreadSheet = (ISpreadSheetPlugin)m_pluginList.GetInstance(i);
                extensionList.Add(spreadSheet.GetExtension());
            }

            comboBox_extension.Items.AddRange(extensionList.ToArray());

        }

        private void button_csvChange_Click(object sender, EventArgs e)
        {
            if (listView_csvList.Items.Count == 0)
            {
                MessageBox.Show("csvファイルがリストにありません", "error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (TextBox_SaveDir.Text.Length == 0)
            {
                MessageBox.Show("保存先が指定されていません", "error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (comboBox_extension.SelectedIndex < 0)
            {
                MessageBox.Show("拡張子が選択されていません", "error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // File names and the save path are copied into locals before the thread starts, so the
            // worker never reads these controls itself.
            String[] csvFiles = new String[listView_csvList.Items.Count];
            for (int i = 0; i < csvFiles.Length; ++i)
            {
                csvFiles[i] = listView_csvList.Items[i].Text;
            }
            String saveFile = TextBox_SaveDir.Text;

            // 変換ごとに新しいインスタンスを作る。Form1_FormClosing はこれに RequestStop を送る。
            ISpreadSheetPlugin makingFile = (ISpreadSheetPlugin)m_pluginList.GetInstance(comboBox_extension.SelectedIndex);
            m_MakingFile = makingFile;

            // Stays disabled until the worker's final Invoke re-enables it. After a cancel it is
            // left disabled.
            button_csvChange.Enabled = false;
            progressBar_Save.Value = 0;

            // バックグラウンドスレッドなので、ウィンドウを閉じればプログラムは終了する
            Thread thread = new Thread(() => ConvertCsvFiles(makingFile, csvFiles, saveFile));
            thread.IsBackground = true;
            thread.Start();
        }

        private void ConvertCsvFiles(ISpreadSheetPlugin makingFile, String[] csvFiles, String saveFile)
        {
            String error = null;
            try
            {
                // Invoke blocks until the UI thread has run the delegate, so the captured i is
                // read before the loop increments it.
                for (int i = 0; i < csvFiles.Length && !makingFile.IsCancel(); ++i)
                {
                    Invoke((MethodInvoker)delegate { static_convertFile.Text = Path.GetFileName(csvFiles[i]); });
                    makingFile.ReadCsvFile(csvFiles[i]);
                    // Multiplying before dividing makes the last file land exactly on Maximum.
                    // With 3 files the bar shows 33, 66 and then 100.
                    Invoke((MethodInvoker)delegate { progressBar_Save.Value = (i + 1) * progressBar_Save.Maximum / csvFiles.Length; });
                }

                if (!makingFile.IsCancel())
                {
                    makingFile.Save(saveFile);
                }
            }
            catch (Exception ex)
            {
                // Any exception from reading or saving ends the work. Its message is shown later
                // on the UI thread.
                error = ex.Message;
            }

            // 中止されたとき（ウィンドウを閉じたとき）はフォームに触れずに終わる
            if (makingFile.IsCancel())
            {
                return;
            }

            Invoke((MethodInvoker)delegate
            {
                button_csvChange.Enabled = true;
                if (error != null)
                {
                    static_convertFile.Text = "変換失敗";
                    MessageBox.Show(error, "error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                static_convertFile.Text = "変換完了";
            });
        }

        private void button_saveTo_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = "保存先のファイルを選択してください";
            if( saveFileDialog.ShowDialog() == DialogResult.OK )
            {
                // Appends the selected extension when the chosen name does not already end with
                // it. If no extension is selected, the appended text is empty and the name is
                // unchanged.
                if (Path.GetExtension(saveFileDialog.FileName) != comboBox_extension.Text)
                {
                    saveFileDialog.FileName = saveFileDialog.FileName + comboBox_extension.Text;
                }

                TextBox_SaveDir.Text = saveFileDialog.FileName;
            }
            saveFileDialog.Dispose();
        }

        private void button_listAdd_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "csvファイル(*.csv)|*.csv";
            openFileDialog.Title = "開くファイルを選択してください";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // A path already in the list is rejected with a message, while the same case in
                // Form1_DragDrop is skipped silently.
                if (listView_csvList.FindItemWithText(openFileDialog.FileName) == null)
                {
                    listView_csvList.Items.Add(openFileDialog.FileName);
                }
                else
                {
                    MessageBox.Show("同名ファイルがリストにあります", "error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            openFileDialog.Dispose();
        }

        private void button_listDel_Click(object sender, EventArgs e)
        {
            System.Collections.IEnumerator it = null;
            if (listView_csvList.SelectedItems.Count != 0)
            {
                it = listView_csvList.SelectedItems.GetEnumerator();
                while (it.MoveNext())
                {
                    listView_csvList.Items.Remove((ListViewItem)it.Current);
                }
            }
        }

        private void Form1_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops get an effect. For other data Effect stays None, so DragDrop is not
            // raised.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.All;
            }
        }

        private void Form1_DragDrop(object sender, DragEventArgs e)
        {
            String[] files = e.Data.GetData(DataFormats.FileDrop) as String[];

            for (int i = 0; i < files.Length && files[i] != null; ++i)
            {
                // The extension is compared case-sensitively, so a file ending in ".CSV" is
                // ignored.
                if (Path.GetExtension(files[i]) == ".csv")
                {
                    if (listView_csvList.FindItemWithText(files[i]) == null)
                    {
                        listView_csvList.Items.Add(files[i]);
                    }
                }
            }
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only the latest instance is stopped. The worker checks IsCancel on this same
            // instance and then returns without touching the form.
            if (m_MakingFile != null)
            {
                m_MakingFile.RequestStop();
            }
        }

        private void comboBox_extension_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Replaces the saved file's extension with the newly chosen one. For example,
            // "C:\out\data.a" becomes "C:\out\data.b" when ".b" is selected.
            if ((TextBox_SaveDir.Text.Length != 0) && (Path.GetExtension(TextBox_SaveDir.Text) != comboBox_extension.Text))
            {
                TextBox_SaveDir.Text = Path.GetDirectoryName(TextBox_SaveDir.Text) + "\\"
                    + Path.GetFileNameWithoutExtension(TextBox_SaveDir.Text) + comboBox_extension.Text;
            }
        }
    }

}
