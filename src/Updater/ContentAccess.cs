namespace LorleTec.Updater {
    /// <summary>
    /// 授权访问
    /// </summary>
    public enum ContentAccess {
        /// <summary>
        /// 未知
        /// </summary>
        Unknow = 0,
        /// <summary>
        /// 允许
        /// </summary>
        Allow,
        /// <summary>
        /// 拒绝
        /// </summary>
        Deny
    }
}
