namespace SpreadSheetPlugin
{
    /// <summary>
    /// 変換プラグインのインターフェースです。pluginUnit はこの完全名で実装クラスを探します。
    /// </summary>
    public interface ISpreadSheetPlugin
    {
        /// <summary>
        /// 出力ファイルの拡張子（".xlsx" のようにドット付き）を返します。
        /// </summary>
        string GetExtension();

        bool IsCancel();

        /// <summary>
        /// csvファイルを1つ読み込みます。
        /// </summary>
        void ReadCsvFile(string path);

        void RequestStop();

        /// <summary>
        /// 読み込んだ内容を fileName に保存します。
        /// </summary>
        void Save(string fileName);
    }
}
