-- nMarketStatus: 1 = open, 2 = closed.
CREATE TABLE IF NOT EXISTS AuctionStatus (nSegmentId int, nSessionId int, nSessionType int, nMarketType int, nMarketStatus int);
