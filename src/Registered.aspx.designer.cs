namespace OfficialWap.Web
{
    public partial class Registered
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;

        protected global::System.Web.UI.HtmlControls.HtmlInputText uname;

        protected global::System.Web.UI.HtmlControls.HtmlInputPassword passwordText;

        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton xk1;

        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton xk2;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow rnameRow;

        protected global::System.Web.UI.HtmlControls.HtmlInputText rname;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spRename;

        protected global::System.Web.UI.WebControls.Button butSubmit;
    }
}
