namespace RenreVo
{
    /// <summary>
    /// 操作命令交互。
    /// </summary>
    public enum ToCmd
    {
        /// <summary>
        /// 连接温湿度仪
        /// </summary>
        Connect = 81,
        /// <summary>
        /// 获取数据
        /// </summary>
        CollectingData = 103
    }

}
