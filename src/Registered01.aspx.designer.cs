namespace OfficialWap.Web
{
    public partial class Registered01
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputText uname;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword passwordText;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton proxyRadio;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton memberRadio;
        protected global::System.Web.UI.WebControls.Button butSubmit;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden rname;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden uidhidden;
    }
}
