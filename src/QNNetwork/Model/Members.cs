namespace QNNetwork.Model
{
    /// <summary>
    /// 会员
    /// </summary>
    public class Members
    {
        /// <summary>
        /// 所属代理商ID
        /// </summary>
        public int belongsAgent { get; set; }
    }
}
