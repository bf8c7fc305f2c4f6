namespace QNNetwork.Model
{
    /// <summary>
    /// 代理商
    /// </summary>
    public class ProxyInfo
    {
        public int ProxyID { get; set; }
    }
}
