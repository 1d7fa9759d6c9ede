using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NorroRio.Communication;

namespace NorroRio.ProjectARC.Configure.ConfigDataSet
{
    /// <summary>
    /// Tells the editor which kind of input control a cell uses.
    /// </summary>
    public enum InputType
    {
        TextBox,
        NumericBox,
        ComboBox,
        CheckBox,
        RadioButton,
        RefButton,
    }

    /// <summary>
    /// 表のセル(ただしモデル別設定値構造体からのコピーされたデータの管理)
    /// </summary>
    public interface IConfigDataCell
    {
        /// <summary>
        /// 参照コード
        /// </summary>
        int ReferenceCode { get; }

        /// <summary>
        /// 機能コード
        /// </summary>
        DeviceFunction[] FunctionCode { get; }

        /// <summary>
        /// Read-only: a cell belongs to one table, while its column and row can be reassigned.
        /// </summary>
        IConfigDataTable Table { get; }
        ConfigDataColumn Column { get; set; }
        ConfigDataRow Row { get; set; }

        /// <summary>
        /// 入力デバイス種別
        /// </summary>
        InputType DataInputType { get; }

        /// <summary>
        /// TD更新時で必要とされる場合
        /// </summary>
        bool IsUpdateByNeed { get; }

        /// <summary>
        /// 表示制御
        /// </summary>
        string DisplayFormat { get; set; }

        /// <summary>
        /// 扱うデータの型
        /// </summary>
        Type DataType { get; }

        /// <summary>
        /// 値リストデータ（コンボボックスで使用する）を取得
        /// </summary>
        IDictionary DataMap { get; }

        /// <summary>
        /// セルの値が変更されたときに通知
        /// </summary>
        event EventHandler ValueChanged;

        /// <summary>
        /// セルのスタイルが変更されたときに通知
        /// </summary>
        event EventHandler StyleChanged;

        /// <summary>
        /// GetCommandValue and SetCommandValue convert between the cell value and the bytes of a
        /// device command.
        /// </summary>
        byte[] GetCommandValue();
        void SetCommandValue(byte[] command);

        /// <summary>
        /// Returns whether the value was accepted.
        /// </summary>
        bool SetValue(object item);

        /// <summary>
        /// Used when the value comes from a file rather than from the device or the user.
        /// </summary>
        bool SetFileValue(object item);
        //継承先で実装
        object GetValue();

        /// <summary>
        /// 初期化用値を取得する
        /// </summary>
        object GetDefaultValue();

        /// <summary> 入力用コントロールを生成 </summary>
        Control CreateEditor();

        /// <summary>
        /// セルの初期化
        /// </summary>
        void InitializeValue();

        /// <summary>
        /// コピー用セル
        /// </summary>
        CopyDataCell GetCopyCell();

        /// <summary>
        /// Gives the value held before the last change, for comparison with the current one.
        /// </summary>
        object GetBeforeValue();

        Color GetForeColor();

        /// <summary>
        /// Checks the current value against the cell's own rule.
        /// </summary>
        bool Validate();
    }
}
