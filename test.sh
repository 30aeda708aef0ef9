#!/usr/bin/env bash
# Starts the site, drives the Auction Status page with curl as a browser does, and checks the HTML it returns.
cd "$(dirname "$0")"
bash start.sh || exit 1
trap 'bash start.sh stop; rm -f "$JAR" "$PAGE"' EXIT
JAR=$(mktemp)
PAGE=$(mktemp)
URL=http://127.0.0.1:8080
LOG=src/App_Data/ErrorLog.txt
PASSED=0
FAILED=0

sql() { PGPASSWORD=lorvetro psql -h 127.0.0.1 -U lorvetro -d lorvetro -qc "$1"; }

# Signs in through the stand-in with the query string $1 and opens the page.
signin() { rm -f "$JAR"; curl -s -L -c "$JAR" -b "$JAR" "$URL/stubs/SignIn.aspx?$1" | tr -d '\r\n\t' > "$PAGE"; }

# Posts the page back with the exchange value $1 chosen and Submit pressed.
submit() {
    local strFields
    strFields=$(grep -Eo 'id="__(VIEWSTATE|EVENTVALIDATION)" value="[^"]*"' "$PAGE" | sed 's/^id="\([^"]*\)" value="\(.*\)"$/--data-urlencode \1=\2/')
    curl -s -c "$JAR" -b "$JAR" "$URL/Trading/AuctionStatusView.aspx" $strFields -d "selEx=$1" -d btnSubmit=Submit | tr -d '\r\n\t' > "$PAGE"
}

# Passes when the page holds every pattern after the name; a pattern led by ! must not be there.
check() {
    local strName=$1 strPattern strResult=passed
    shift
    for strPattern in "$@"; do
        if [ "${strPattern:0:1}" = '!' ]; then grep -Eq -- "${strPattern:1}" "$PAGE" && strResult=failed
        else grep -Eq -- "$strPattern" "$PAGE" || strResult=failed; fi
    done
    [ $strResult = passed ] && PASSED=$((PASSED + 1)) || FAILED=$((FAILED + 1))
    echo "$strResult: $strName"
}

sql "DELETE FROM AuctionStatus; INSERT INTO AuctionStatus VALUES (1, 6, 0, 1, 1), (1, 3, 0, 0, 2),
    (3, 21, 8, 0, 1), (3, 22, 9, 0, 2), (3, 23, 10, 0, 1), (3, 24, 11, 0, 2)"

signin 'LoginMode=1&ExchangesAllowed=NSE,BSE,MCX'
check 'NSE statuses on first load' '<option selected="selected" value="1">NSE</option> *<option value="3">BSE</option> *</select>' \
    'id="tdNSESPOSStatus">Open<' 'id="tdNSESPOSSessionNo">6<' 'id="tdNSEAUCStatus">Close<' 'id="tdNSEAUCSessionNo">3<' '!onchange'

submit 3
check 'BSE statuses on Submit' 'id="tdAUCBIStatus">Open<' 'id="tdAUCBISessionNo">21<' 'id="tdAUCSOStatus">Close<' \
    'id="tdAUCSOSessionNo">22<' 'id="tdAUCTBIStatus">Open<' 'id="tdAUCTBISessionNo">23<' 'id="tdAUCTSOStatus">Close<' \
    'id="tdAUCTSOSessionNo">24<' 'id="dvEQ" style="display:none"' '!id="dvCommodity" style="display:none"'

signin 'LoginMode=1&ExchangesAllowed=BSE'
check 'BSE panel on first load' 'id="tdAUCBIStatus">Open<' 'id="dvEQ" style="display:none"' '!id="dvCommodity" style="display:none"'

sql 'DELETE FROM AuctionStatus WHERE nSegmentId = 3'
submit 3
check 'BSE cells blank without rows' 'id="tdAUCBIStatus">&nbsp<' 'id="tdAUCBISessionNo">&nbsp<' 'id="tdAUCSOStatus">&nbsp<' \
    'id="tdAUCSOSessionNo">&nbsp<' 'id="tdAUCTBIStatus">&nbsp<' 'id="tdAUCTBISessionNo">&nbsp<' \
    'id="tdAUCTSOStatus">&nbsp<' 'id="tdAUCTSOSessionNo">&nbsp<'

signin 'LoginMode=2&ExchangesAllowed=NSE,BSE'
check 'LoginMode 2 hides the panel and switches on change' 'id="div2" style="display:none"' 'onchange="javascript:OnExchChg\(\);"'

ENTRIES=$(grep -c FillAuctionStatus "$LOG" 2>/dev/null)
signin 'LoginMode=1&ExchangesAllowed=MCX'
[ "$(grep -c FillAuctionStatus "$LOG")" -gt "${ENTRIES:-0}" ] && echo '<logged>' >> "$PAGE"
check 'No auction exchange logs the error' '<select name="selEx" id="selEx"> *</select>' '<logged>'

echo "$PASSED passed, $FAILED failed"
[ $FAILED = 0 ]
