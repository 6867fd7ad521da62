/*
 * Builds one workbook in memory. Each ReadCsvFile call adds a worksheet named after the CSV file
 * and fills it from A1, and Save writes every sheet collected so far to the given path.
 */
namespace XlsxPlugin
{
    using OfficeOpenXml;
    using SpreadSheetPluginBase;
    using System.IO;

    /// <summary>
    /// csvファイルを1つずつワークシートにして、1つの .xlsx ブックにまとめるプラグインです。
    /// </summary>
    public class XlsxPluginClass : SpreadSheetPluginBaseClass
    {
        private ExcelPackage m_package = new ExcelPackage();

        public XlsxPluginClass()
        {
        }

        public override string GetExtension()
        {
            return ".xlsx";
        }

        /// <summary>
        /// csvファイル名（拡張子なし）のワークシートを追加し、そこにcsvの行と列を読み込みます。
        /// </summary>
        public override void ReadCsvFile(string path)
        {
            // The sheet is added before the empty check, so an empty CSV still produces a blank
            // worksheet.
            ExcelWorksheet sheet = m_package.Workbook.Worksheets.Add(Path.GetFileNameWithoutExtension(path));
            // 改行が LF だけのファイルも CRLF のファイルも行に分けられるように、LF にそろえる
            string text = File.ReadAllText(path).Replace("\r\n", "\n");
            if (text.Length == 0)
                return;

            ExcelTextFormat format = new ExcelTextFormat();
            format.EOL = "\n";
            // Double quotes group a field, so a quoted value that contains commas stays in one
            // cell.
            format.TextQualifier = '"';
            sheet.Cells["A1"].LoadFromText(text, format);
        }

        public override void Save(string fileName)
        {
            m_package.SaveAs(new FileInfo(fileName));
        }
    }
}
