<%-- Stand-in for the broker's sign-in, a service outside this program: it puts the User that the query string names into the session. --%>
<%@ Page Language="C#" %>
<%@ Import Namespace="System.Configuration" %>
<%@ Import Namespace="LORVETRO.GenericBL" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        User objUser = new User();
        objUser.LoginMode = Convert.ToInt32(Request.QueryString["LoginMode"]);
        objUser.ExchangesAllowed = Request.QueryString["ExchangesAllowed"];
        objUser.UserInfo = new UserInfo();
        objUser.UserInfo.OFConString = ConfigurationManager.ConnectionStrings["OFConString"].ConnectionString;
        Session[SessionManager.LoggedinUserKey] = objUser;
        Response.Redirect("~/Trading/AuctionStatusView.aspx");
    }
</script>
