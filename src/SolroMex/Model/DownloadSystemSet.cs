/*
 * Carries the Android download link as a plain settable property.
 */
namespace SolroMex.Model
{
    /// <summary>
    /// 下载配置
    /// </summary>
    public class DownloadSystemSet
    {
        public string AndroidDownload { get; set; }
    }
}
