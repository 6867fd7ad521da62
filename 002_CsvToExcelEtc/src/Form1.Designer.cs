namespace CsvToExcelEtc
{
    partial class Form1
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisposeComponents();
            }
            base.Dispose(disposing);
        }

        private void DisposeComponents()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.button_csvChange = new System.Windows.Forms.Button();
            this.listView_csvList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.TextBox_SaveDir = new System.Windows.Forms.TextBox();
            this.button_saveTo = new System.Windows.Forms.Button();
            this.button_listDel = new System.Windows.Forms.Button();
            this.button_listAdd = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.progressBar_Save = new System.Windows.Forms.ProgressBar();
            this.static_convertFile = new System.Windows.Forms.Label();
            this.comboBox_extension = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button_csvChange
            // 
            this.button_csvChange.Location = new System.Drawing.Point(197, 237);
            this.button_csvChange.Name = "button_csvChange";
            this.button_csvChange.Size = new System.Drawing.Size(75, 23);
            this.button_csvChange.TabIndex = 0;
            this.button_csvChange.Text = "変換する";
            this.button_csvChange.UseVisualStyleBackColor = true;
            this.button_csvChange.Click += new System.EventHandler(this.button_csvChange_Click);
            // 
            // listView_csvList
            // 
            this.listView_csvList.BackColor = System.Drawing.SystemColors.Window;
            this.listView_csvList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listView_csvList.Location = new System.Drawing.Point(12, 24);
            this.listView_csvList.Name = "listView_csvList";
            this.listView_csvList.Size = new System.Drawing.Size(260, 140);
            this.listView_csvList.TabIndex = 1;
            this.listView_csvList.UseCompatibleStateImageBehavior = false;
            this.listView_csvList.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "変換元csvファイル";
            this.columnHeader1.Width = 260;
            // 
            // TextBox_SaveDir
            // 
            this.TextBox_SaveDir.Location = new System.Drawing.Point(12, 212);
            this.TextBox_SaveDir.Name = "TextBox_SaveDir";
            this.TextBox_SaveDir.ReadOnly = true;
            this.TextBox_SaveDir.Size = new System.Drawing.Size(179, 19);
            this.TextBox_SaveDir.TabIndex = 2;
            // 
            // button_saveTo
            // 
            this.button_saveTo.Location = new System.Drawing.Point(116, 237);
            this.button_saveTo.Name = "button_saveTo";
            this.button_saveTo.Size = new System.Drawing.Size(75, 23);
            this.button_saveTo.TabIndex = 3;
            this.button_saveTo.Text = "保存先";
            this.button_saveTo.UseVisualStyleBackColor = true;
            this.button_saveTo.Click += new System.EventHandler(this.button_saveTo_Click);
            // 
            // button_listDel
            // 
            this.button_listDel.Location = new System.Drawing.Point(116, 170);
            this.button_listDel.Name = "button_listDel";
            this.button_listDel.Size = new System.Drawing.Size(75, 23);
            this.button_listDel.TabIndex = 4;
            this.button_listDel.Text = "削除";
            this.button_listDel.UseVisualStyleBackColor = true;
            this.button_listDel.Click += new System.EventHandler(this.button_listDel_Click);
            // 
            // button_listAdd
            // 
            this.button_listAdd.Location = new System.Drawing.Point(197, 170);
            this.button_listAdd.Name = "button_listAdd";
            this.button_listAdd.Size = new System.Drawing.Size(75, 23);
            this.button_listAdd.TabIndex = 5;
            this.button_listAdd.Text = "追加";
            this.button_listAdd.UseVisualStyleBackColor = true;
            this.button_listAdd.Click += new System.EventHandler(this.button_listAdd_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "csvファイルリスト";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 197);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 7;
            this.label2.Text = "保存先";
            // 
            // progressBar_Save
            // 
            this.progressBar_Save.Location = new System.Drawing.Point(12, 250);
            this.progressBar_Save.MarqueeAnimationSpeed = 10;
            this.progressBar_Save.Name = "progressBar_Save";
            this.progressBar_Save.Size = new System.Drawing.Size(101, 10);
            this.progressBar_Save.TabIndex = 8;
            // 
            // static_convertFile
            // 
            this.static_convertFile.AutoSize = true;
            this.static_convertFile.Location = new System.Drawing.Point(12, 234);
            this.static_convertFile.Name = "static_convertFile";
            this.static_convertFile.Size = new System.Drawing.Size(53, 12);
            this.static_convertFile.TabIndex = 9;
            this.static_convertFile.Text = "作業状況";
            // 
            // comboBox_extension
            // 
            this.comboBox_extension.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_extension.FormattingEnabled = true;
            this.comboBox_extension.Location = new System.Drawing.Point(197, 212);
            this.comboBox_extension.Name = "comboBox_extension";
            this.comboBox_extension.Size = new System.Drawing.Size(75, 20);
            this.comboBox_extension.TabIndex = 10;
            this.comboBox_extension.SelectedIndexChanged += new System.EventHandler(this.comboBox_extension_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(195, 197);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 11;
            this.label3.Text = "拡張子";
            // 
            // Form1
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 272);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBox_extension);
            this.Controls.Add(this.static_convertFile);
            this.Controls.Add(this.progressBar_Save);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button_listAdd);
            this.Controls.Add(this.button_listDel);
            this.Controls.Add(this.button_saveTo);
            this.Controls.Add(this.TextBox_SaveDir);
            this.Controls.Add(this.listView_csvList);
            this.Controls.Add(this.button_csvChange);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "合体csv";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Form1_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Form1_DragEnter);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button_csvChange;
        private System.Windows.Forms.ListView listView_csvList;
        private System.Windows.Forms.TextBox TextBox_SaveDir;
        private System.Windows.Forms.Button button_saveTo;
        private System.Windows.Forms.Button button_listDel;
        private System.Windows.Forms.Button button_listAdd;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ProgressBar progressBar_Save;
        private System.Windows.Forms.Label static_convertFile;
        private System.Windows.Forms.ComboBox comboBox_extension;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ColumnHeader columnHeader1;
    }
}
