using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace NorroRio.ProjectARC.Configure.ConfigDataSet
{
    /// <summary>
    /// Decides which cells a read or write treats first, which normally, and which only for copy
    /// and sync.
    /// </summary>
    public enum CellType
    {
        /// <summary>
        /// 通信要求コードが優先的に通知されるテーブルで、通信要求コードが操作対象のセル
        /// </summary>
        PriorityCell,
        /// <summary>
        /// Priorityは除く
        /// </summary>
        NormalCell,

        /// <summary>
        /// PriorityおよびNormalの架空テーブルには含まれない。（コピー/TD更新で扱うため：物理テーブル共通のみ）
        /// </summary>
        SyncCell,
    }

    /// <summary>
    /// 表（ただしモデル別設定値構造体からのコピーされたデータの管理）
    /// </summary>
    public interface IConfigDataTable
    {
        #region Properties

        /// <summary>
        /// 物理テーブルであることを示す
        /// </summary>
        bool IsPatternTable { get; }

        /// <summary>
        /// テーブル名
        /// </summary>
        string TableName { get; }

        /// <summary>
        /// 表示用リソース名
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// 参照解決する必要がある場合（＝物理テーブル）
        /// ＝ユーザの操作対象にならない前提
        /// </summary>
        bool HasReadSyncTable { get; }

        /// <summary>
        /// Raised through OnUpdate once the table contents have changed.
        /// </summary>
        event Action Update;

        ConfigDataColumnCollection Cols { get; }

        ConfigDataRowCollection Rows { get; }

        /// <summary>
        /// セルをindexで指定してセルを取得
        /// </summary>
        IConfigDataCell this[int colIndex, int rowIndex] { get; }

        /// <summary>
        /// セルを名前で指定してセルを取得
        /// </summary>
        IConfigDataCell this[string colName, string rowName] { get; }

        /// <summary>
        /// セルを参照して指定してセルを取得
        /// </summary>
        IConfigDataCell this[ConfigDataColumn col, ConfigDataRow row] { get; }

        #endregion

        #region Method

        /// <summary>
        /// CellTypeがPriorityのセルを抽出する；(キー,cell)
        /// </summary>
        IDictionary<int, IEnumerable<IConfigDataCell>> GetPriorityCells();

        /// <summary>
        /// CellTypeがSyncのセルを抽出する
        /// </summary>
        IEnumerable<IConfigDataCell> GetSyncCells();

        /// <summary>
        /// CellTypeがSyncのセルを含むテーブルを抽出する
        /// </summary>
        IEnumerable<IConfigDataTable> GetSyncTables();

        /// <summary>
        /// FindCell gives one cell for a reference code; FindAllCell gives every cell sharing that
        /// code, because one code can appear in several cells.
        /// </summary>
        IConfigDataCell FindCell(int refCode);

        IEnumerable<IConfigDataCell> FindAllCell(int refCode);

        void OnUpdate();

        //更新異常発生時にValueを初期化する為にパブリック化
        /// <summary>
        /// TDから値を取得する。ValidるんでたらValueへ設定する
        /// </summary>
        void UpdateReceiveData();

        //更新異常発生時にValueを初期化する為にパブリック化
        void ClearReceiveData();

        /// <summary>
        /// Resets the table to its initial state.
        /// </summary>
        void InitiallizeTable();

        #endregion
    }
}
