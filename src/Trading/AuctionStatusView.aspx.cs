/*
 * Code-behind for a page that shows, for the exchange picked in a dropdown, whether each auction
 * session is open or closed and which session number it has. Page_Load reads the logged-in user
 * from the session, binds the dropdown on first load, and switches the equity and commodity panels
 * and the status block div2 by login mode and exchange. FillAuctionStatus writes "Open"/"Close"
 * and session numbers into table cells from the first table of the auction-status DataSet, but
 * only for login mode 1. btnSubmit_Click refreshes the cells on postback and sets the panels for
 * the current choice.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using FTWebControl;

using System.Xml.XPath;

using LORVETRO;
using LORVETRO.TradingBL;
using LORVETRO.GenericBL;



public partial class Trading_AuctionStatusView : BasePage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Filled on every load with the result of IncludeCSS("Grid"); being protected, the .aspx
    /// markup can reach it.
    /// </summary>
    protected string strCSS = string.Empty;

    /// <summary>
    /// A page instance serves one request, so this starts null and the check in Page_Load fills it
    /// each time.
    /// </summary>
    private User objUser;

    protected bool IsMobileRequest, IsTabletRequest;

    protected void Page_Load(object sender, EventArgs e)
    {
        IsMobileRequest = LORVETRO.Utility.IsMobileDevice();
        IsTabletRequest = LORVETRO.Utility.IsTabletDevice();

        strCSS = LORVETRO.Utility.IncludeCSS("Grid");


        if (objUser == null)
        {
            objUser = SessionManager.GetLoggedinUser;
        }

        // Defaults for every request, postbacks included; later Attributes.Add calls with the same
        // key replace them, as the first-load branch and btnSubmit_Click (which runs after
        // Page_Load) do.
        dvCommodity.Attributes.Add("style", "display:none");
        dvEQ.Attributes.Add("style", "display");


        if (!Page.IsPostBack)
        {


            // Bound only on first load, so a user's choice survives postbacks; the value field
            // SegmentId is what FillAuctionStatus later converts to an int.
            DataTable dtResult = CommonMethods.AllowedExchForAuctionStatus(objUser.ExchangesAllowed);
            selEx.DataSource = dtResult;
            selEx.DataTextField = "Exchange";
            selEx.DataValueField = "SegmentId";
            selEx.DataBind();
            // Login mode 2 hides the status block and loads no status; every other mode shows it,
            // though FillAuctionStatus only fills cells for mode 1.
            if (objUser.LoginMode == 2)
            {
                div2.Attributes.Add("style", "display:none");
            }
            else
            {
                // Right after binding, SelectedItem is the first row, or null when the user has no
                // allowed exchange; any exchange other than "NSE" gets the commodity panel.
                if (selEx.SelectedItem != null && selEx.SelectedItem.Text != "NSE")
                {
                    dvCommodity.Attributes.Add("style", "display");
                    dvEQ.Attributes.Add("style", "display:none");
                }
                else
                {
                    dvCommodity.Attributes.Add("style", "display:none");
                    dvEQ.Attributes.Add("style", "display");
                }

                div2.Attributes.Add("style", "display");
                this.FillAuctionStatus();

            }
        }

        // Added on every request for all modes but 1.
        if (objUser.LoginMode != 1)
        {
            selEx.Attributes.Add("onchange", "javascript:OnExchChg();");

        }

        strLoginMode = objUser.LoginMode.ToString();
    }
    protected string strExAllowed, strLoginMode;

    public void FillAuctionStatus()
    {
        try
        {
            // Read again from the session so the method does not rely on Page_Load having set
            // objUser first.
            objUser = SessionManager.GetLoggedinUser;
            string mktStatus = string.Empty, sessionId = string.Empty, sessionTypeId = string.Empty;
            if (objUser.LoginMode == 1)
            {
                // If SelectedValue is empty or not numeric, Convert.ToInt32 throws; a null
                // SelectedItem throws on the next line; both land in the catch and leave the cells
                // as they were.
                DataSet dsAuctionStatus = CommonMethods.GetAuctionStatus(SessionManager.GetLoggedinUser.UserInfo.OFConString, Convert.ToInt32(selEx.SelectedValue));

                if (selEx.SelectedItem.Text == "NSE")
                {
                    if (dsAuctionStatus.Tables.Count > 0)
                    {
                        // Rows go in order, so when two rows map to the same cell the last one
                        // wins; a status other than "1" or "2" leaves the status text unchanged
                        // but still sets the session number.
                        for (int i = 0; i < dsAuctionStatus.Tables[0].Rows.Count; i++)
                        {
                            // Unlike the other branch, status and session id are not trimmed here,
                            // so a padded "6 " is sent to the auction cells, not the session 6
                            // cells.
                            mktStatus = dsAuctionStatus.Tables[0].Rows[i]["nMarketStatus"].ToString();
                            sessionId = dsAuctionStatus.Tables[0].Rows[i]["nSessionId"].ToString();
                            sessionTypeId = dsAuctionStatus.Tables[0].Rows[i]["nMarketType"].ToString().Trim();
                            // Session id 6 goes to the SPOS cells and any other id to the AUC
                            // cells; rows (session 6, status 1) and (session 3, status 2) give
                            // SPOS "Open"/6 and AUC "Close"/3.
                            if (sessionId == "6")
                            {
                                if (mktStatus == "1")
                                {
                                    tdNSESPOSStatus.InnerText = "Open";
                                }
                                else if (mktStatus == "2")
                                {
                                    tdNSESPOSStatus.InnerText = "Close";
                                }

                                tdNSESPOSSessionNo.InnerText = sessionId;
                            }
                            else
                            {
                                if (mktStatus == "1")
                                {
                                    tdNSEAUCStatus.InnerText = "Open";
                                }
                                else if (mktStatus == "2")
                                {
                                    tdNSEAUCStatus.InnerText = "Close";
                                }

                                tdNSEAUCSessionNo.InnerText = sessionId;
                            }
                        }
                    }
                }

                else // BSE
                {
                    // Every exchange text other than "NSE" takes this branch; with no tables at
                    // all nothing is written or cleared.
                    if (dsAuctionStatus.Tables.Count > 0)
                    {
                        if (dsAuctionStatus.Tables[0].Rows.Count > 0)
                        {
                            for (int i = 0; i < dsAuctionStatus.Tables[0].Rows.Count; i++)
                            {
                                mktStatus = dsAuctionStatus.Tables[0].Rows[i]["nMarketStatus"].ToString().Trim();
                                sessionId = dsAuctionStatus.Tables[0].Rows[i]["nSessionId"].ToString().Trim();
                                sessionTypeId = dsAuctionStatus.Tables[0].Rows[i]["nSessionType"].ToString().Trim();

                                // Session types 8 to 11 each own a status/session cell pair and
                                // other types are ignored; a row with type "10", status "2" and
                                // session "4" sets tdAUCTBIStatus to "Close" and tdAUCTBISessionNo
                                // to "4".
                                if (sessionTypeId == "8")
                                {
                                    if (mktStatus == "1")
                                    {
                                        tdAUCBIStatus.InnerText = "Open";
                                    }
                                    else if (mktStatus == "2")
                                    {
                                        tdAUCBIStatus.InnerText = "Close";
                                    }

                                    tdAUCBISessionNo.InnerText = sessionId;
                                }
                                else if (sessionTypeId == "9")
                                {
                                    if (mktStatus == "1")
                                    {
                                        tdAUCSOStatus.InnerText = "Open";
                                    }
                                    else if (mktStatus == "2")
                                    {
                                        tdAUCSOStatus.InnerText = "Close";
                                    }

                                    tdAUCSOSessionNo.InnerText = sessionId;
                                }
                                else if (sessionTypeId == "10")
                                {
                                    if (mktStatus == "1")
                                    {
                                        tdAUCTBIStatus.InnerText = "Open";
                                    }
                                    else if (mktStatus == "2")
                                    {
                                        tdAUCTBIStatus.InnerText = "Close";
                                    }

                                    tdAUCTBISessionNo.InnerText = sessionId;
                                }

                                else if (sessionTypeId == "11")
                                {
                                    if (mktStatus == "1")
                                    {
                                        tdAUCTSOStatus.InnerText = "Open";
                                    }
                                    else if (mktStatus == "2")
                                    {
                                        tdAUCTSOStatus.InnerText = "Close";
                                    }

                                    tdAUCTSOSessionNo.InnerText = sessionId;
                                }
                            }
                        }
                        else
                        {
                            #region for BSE
                            // An empty first table blanks all eight cells rather than leaving
                            // values from an earlier render.
                            tdAUCBIStatus.InnerHtml = "&nbsp";
                            tdAUCBISessionNo.InnerHtml = "&nbsp";
                            tdAUCSOStatus.InnerHtml = "&nbsp";
                            tdAUCSOSessionNo.InnerHtml = "&nbsp";
                            tdAUCTBIStatus.InnerHtml = "&nbsp";
                            tdAUCTBISessionNo.InnerHtml = "&nbsp";
                            tdAUCTSOStatus.InnerHtml = "&nbsp";
                            tdAUCTSOSessionNo.InnerHtml = "&nbsp";
                            #endregion
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // The error is logged and not rethrown, so the page still renders with whatever the
            // cells held.
            ErrorLog.WriteLog("AuctionStatusView.aspx", "FillAuctionStatus", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }


    /// <summary>
    /// Runs on postback after Page_Load, which already reset the panels to their defaults; this
    /// refills the cells first, then shows the equity panel for "NSE" and the commodity panel for
    /// anything else.
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        FillAuctionStatus();
        if (selEx.SelectedItem.Text == "NSE")
        {
            dvEQ.Attributes.Add("style", "display");
            dvCommodity.Attributes.Add("style", "display:none");
        }
        else
        {
            dvEQ.Attributes.Add("style", "display:none");
            dvCommodity.Attributes.Add("style", "display");
        }

    }
}
