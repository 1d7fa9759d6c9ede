namespace NorroRio.ProjectARC.DISeries.Param
{
    /// <summary>
    /// Active is 0, so the default value enables compensation.
    /// </summary>
    public enum RjSwitch : short
    {
        /// <summary>温度補償機能 有効 RJ設定:Auto</summary>
        Active = 0,//Enabled
        /// <summary>温度補償機能 無効 RJ設定:入力端子温度に対する補正値_R.J</summary>
        Inactive = 1,//Disabled
    }
}
