<%@ Page Language="C#" AutoEventWireup="true" CodeFile="AuctionStatusView.aspx.cs" Inherits="Trading_AuctionStatusView" %>
<!DOCTYPE html>
<html>
<head>
    <title>Auction Status</title>
    <%= strCSS %>
    <script type="text/javascript">
        function OnExchChg()
        {
            var objEx = document.getElementById('selEx');
            var blnNSE = objEx.options[objEx.selectedIndex].text == 'NSE';
            document.getElementById('dvEQ').style.display = blnNSE ? '' : 'none';
            document.getElementById('dvCommodity').style.display = blnNSE ? 'none' : '';
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:DropDownList ID="selEx" runat="server" />
        <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
        <div id="div2" runat="server">
            <div id="dvEQ" runat="server">
                <table>
                    <tr><th>Session</th><th>Status</th><th>Session No</th></tr>
                    <tr><td>Special Pre-Open</td><td id="tdNSESPOSStatus" runat="server"></td><td id="tdNSESPOSSessionNo" runat="server"></td></tr>
                    <tr><td>Auction</td><td id="tdNSEAUCStatus" runat="server"></td><td id="tdNSEAUCSessionNo" runat="server"></td></tr>
                </table>
            </div>
            <div id="dvCommodity" runat="server">
                <table>
                    <tr><th>Session</th><th>Status</th><th>Session No</th></tr>
                    <tr><td>Auction Buy-In</td><td id="tdAUCBIStatus" runat="server"></td><td id="tdAUCBISessionNo" runat="server"></td></tr>
                    <tr><td>Auction Sell-Off</td><td id="tdAUCSOStatus" runat="server"></td><td id="tdAUCSOSessionNo" runat="server"></td></tr>
                    <tr><td>Auction T Buy-In</td><td id="tdAUCTBIStatus" runat="server"></td><td id="tdAUCTBISessionNo" runat="server"></td></tr>
                    <tr><td>Auction T Sell-Off</td><td id="tdAUCTSOStatus" runat="server"></td><td id="tdAUCTSOSessionNo" runat="server"></td></tr>
                </table>
            </div>
        </div>
    </form>
</body>
</html>
