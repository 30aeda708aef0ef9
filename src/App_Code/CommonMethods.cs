/*
 * Builds exchange-to-segment rows from a user's exchange list and reads auction session status for
 * one segment over ODBC. The two methods do not call each other; a caller can pass a SegmentId
 * from the first table into the second.
 */
using System.Data;
using System.Data.Odbc;

namespace LORVETRO.TradingBL
{
    public static class CommonMethods
    {
        public static DataTable AllowedExchForAuctionStatus(string exchangesAllowed)
        {
            DataTable dtExchange = new DataTable();
            dtExchange.Columns.Add("Exchange");
            dtExchange.Columns.Add("SegmentId", typeof(int));
            // Entries are trimmed and matched case-sensitively, and anything else is skipped, so
            // "NSE, bse, NSE" yields two NSE rows with segment 1.
            foreach (string strExchange in exchangesAllowed.Split(','))
            {
                string strName = strExchange.Trim();
                if (strName == "NSE")
                {
                    dtExchange.Rows.Add("NSE", 1);
                }
                else if (strName == "BSE")
                {
                    dtExchange.Rows.Add("BSE", 3);
                }
            }

            return dtExchange;
        }

        public static DataSet GetAuctionStatus(string conString, int segmentId)
        {
            DataSet dsAuctionStatus = new DataSet();
            using (OdbcConnection objConnection = new OdbcConnection(conString))
            using (OdbcDataAdapter objAdapter = new OdbcDataAdapter("SELECT nSessionId, nSessionType, nMarketType, nMarketStatus FROM AuctionStatus WHERE nSegmentId = ? ORDER BY nSessionId", objConnection))
            {
                // ODBC binds the ? markers by position, so the order in which parameters are added
                // is what matters.
                objAdapter.SelectCommand.Parameters.AddWithValue("nSegmentId", segmentId);
                // Fill opens and closes the connection itself, and puts the rows ordered by
                // session id into one table.
                objAdapter.Fill(dsAuctionStatus);
            }

            return dsAuctionStatus;
        }
    }
}
