#!/usr/bin/env bash
# Starts the program on this machine: a display (Xvfb unless $DISPLAY is set), the payment server
# stand-in with a demo merchant and staff member (run/paydata.json, written when missing; its log
# goes to run/payserver.log), the receipt printer stand-in (when run as root), then the program
# under Mono, its requests sent through http_proxy to the stand-in server.
# Build first: dotnet build FenneVex.slnx
set -euo pipefail
cd "$(dirname "$0")"
root=$PWD
app=$root/MelreRo.FenneVex.App/bin/Debug
server=$root/stubs/PayServer/bin/Debug/PayServer.exe
run=$root/run
port=8090  # the port Config/ProgramConfig.xml names
if [ ! -f "$app/MelreRo.FenneVex.App.exe" ] || [ ! -f "$server" ]; then
    echo "Build first: dotnet build FenneVex.slnx" >&2
    exit 1
fi
mkdir -p "$run"
[ -n "$(fc-list "WenQuanYi Micro Hei")" ] || echo "Note: without Debian's fonts-wqy-microhei some labels and buttons show no text" >&2

if [ ! -f "$run/paydata.json" ]; then
    cat > "$run/paydata.json" <<'EOF'
{
  "merchants": [ {
    "key": "k-demo-01", "secretkey": "s3cretKey01", "lfkey": "lf-demo-01", "lfsecretkey": "lfSecret01",
    "uid": "1001", "sid": "2001",
    "shop": { "company": "Demo Co", "shopname": "Demo Shop", "nickname": "demo", "devicename": "till-1",
              "ali_c": 1, "wx_c": 1, "uni_c": 1, "best_c": 0, "bd_c": 0, "ms_ali_c": 0, "loan_c": 0, "dg_c": 0 },
    "services": { "alipay": "1", "wxpay": "1", "unpay": "1", "bdpay": "0", "best": "0", "pay.best": "0",
                  "ccb_dgpay": "0", "lspay.unpay": "0", "heli.unpay": "0", "fuiou.unpay": "0", "is_high_precision": "0" },
    "staff": [ { "mid": "11", "username": "admin", "password": "123456", "truename": "Admin", "job": "1",
                 "rule_id": "1,11,17,18,19", "rule_name": "manager", "is_cash": "1", "is_cross_device": "1" } ],
    "cards": [ { "cardid": "1", "cardname": "Gold", "cardtype": "1", "discountrate": "9.5", "level": "1" } ],
    "members": [ { "id": "1", "cardid": "1", "cardnum": "100001", "truename": "Li Lei", "tel": "13800000000",
                   "money": "100.00", "freemoney": "0.00", "avail_score": "0", "password": "8888" } ],
    "skus": [ { "item_goods_id": "6901", "brand_name": "Tea", "sku_name": "Tea 2 off", "item_price": "10", "min_consume": "10",
                "worth_value": "2", "budget_total": "100", "start_time": "0", "end_time": "0", "relative_time": "0", "sku_type": "0",
                "use_instructions": "", "user_win_count": "0", "user_win_frequen": "", "get_type": "0" } ],
    "shoptype": { "food": 1, "waimai": 1, "book": 1, "retail": 1, "hotel": 1, "shop": 1, "storepro": 1, "groupon": 1 }
  } ],
  "notices": [ { "title": "Welcome", "cont": "Hello", "pubtime": "1700000000" } ],
  "koubei": {
    "shops": [ { "shop_id": "S01", "user_id": "2088000000000001", "main_shop_name": "Demo Store", "branch_shop_name": "Main", "refund_pwd": "666666" } ],
    "orders": [
      { "out_trade_no": "K001", "trade_no": "T001", "trade_status": "TRADE_SUCCESS", "order_status": "603", "subject": "Lunch", "user_id": "2088000000000001",
        "shop_id": "S01", "shop_name": "Demo Store", "table_num": "A1", "total_amount": "30.00", "receipt_amount": "30.00", "buyer_pay_amount": "30.00",
        "invoice_amount": "30.00", "point_amount": "0", "refund": "0", "gmt_create": "1796126400", "gmt_payment": "1796126405",
        "buyer_logon_id": "buyer@demo", "detail": "[{\"food_id\":1,\"subject\":\"Noodles\",\"price\":\"15.00\",\"num\":2}]",
        "fund_bill_list": "[{\"amount\":\"30.00\",\"fundchannel\":\"ALIPAYACCOUNT\"}]" } ],
    "reserves": [
      { "out_trade_no": "R001", "trade_no": "T101", "trade_status": "TRADE_SUCCESS", "order_status": "600", "subject": "Room for 4", "user_id": "2088000000000001",
        "shop_id": "S01", "shop_name": "Demo Store", "total_amount": "100.00", "receipt_amount": "100.00", "invoice_amount": "100.00", "point_amount": "0",
        "contact": "Li Lei", "tel": "13800000000", "product_name": "Small room", "product_type": "1", "reserve_time": "2026-12-20 18:00:00", "duration": "2",
        "period": "evening", "gmt_create": "1796119200", "gmt_payment": "1796119205", "fund_bill_list": "[]" } ],
    "tables": [ { "user_id": "2088000000000001", "shop_id": "S01", "table_id": "1", "table_num": "A1", "table_name": "Window", "max": 4, "mix": 1, "table_type": "1", "table_status": "1" } ],
    "products": [ { "product_id": "P01", "user_id": "2088000000000001", "shop_id": "S01", "subject": "Small room", "original_price": "120.00", "price": "100.00", "product_status": 1 } ],
    "tickets": [ { "ticket_code": "888800001111", "user_id": "2088000000000001", "shop_id": "S01", "item_id": "I01", "item_name": "Coffee voucher", "use_shop_name": "Demo Store", "ticket_trans_id": "TT01",
                   "original_price": "20.00", "current_price": "15.00", "buyer_pay_amount": "15.00", "receipt_amount": "15.00", "discount_amount": "5.00",
                   "koubei_subsidy_amount": "0", "invoice_amount": "15.00" } ]
  },
  "update": { "versionCode": "1.0.0", "version": "1.0.0", "downurl": "", "updatecate": "" }
}
EOF
fi

pids=()
trap 'kill "${pids[@]}" 2>/dev/null || true' EXIT

if [ -z "${DISPLAY:-}" ]; then
    n=90
    while [ -e "/tmp/.X$n-lock" ] || [ -e "/tmp/.X11-unix/X$n" ]; do n=$((n + 1)); done
    Xvfb ":$n" -screen 0 1280x800x24 -nolisten tcp >/dev/null 2>&1 &
    pids+=($!)
    export DISPLAY=":$n"
    for _ in $(seq 50); do [ -e "/tmp/.X11-unix/X$n" ] && break; sleep 0.1; done
    echo "Display $DISPLAY (Xvfb). Look at it: DISPLAY=$DISPLAY import -window root shot.png"
    # a system tray for the program's tray icon, where one is installed
    if command -v trayer >/dev/null; then
        trayer --edge bottom --align right --widthtype request --height 24 >/dev/null 2>&1 &
        pids+=($!)
    fi
fi

mono "$server" "$port" "$run/paydata.json" >"$run/payserver.log" 2>&1 &
pids+=($!)
for _ in $(seq 100); do (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break; sleep 0.1; done
echo "Payment server stand-in on 127.0.0.1:$port, log: $run/payserver.log"

if [ "$(id -u)" = 0 ]; then
    bash stubs/printer/setup.sh >/dev/null && echo "Printer ReceiptPDF: receipts go to /var/spool/cups-pdf/receipt/"
fi

# the fonts stand-in names fonts when it scans them: scan afresh, not from an older cache
rm -rf "${XDG_CACHE_HOME:-$HOME/.cache}/fennevex-fonts"
cd "$app"
# TEMP: the Windows temp folder variable the settings window reads; LD_PRELOAD: modem lines for
# the serial port stand-in (stubs/serial/cable.sh)
TEMP=${TEMP:-/tmp} LD_PRELOAD=$app/libserialpty.so FONTCONFIG_FILE=$root/stubs/fonts/fonts.conf MONO_IOMAP=all http_proxy="http://127.0.0.1:$port" mono MelreRo.FenneVex.App.exe || true
# the program restarts itself as a new process (after a proxy change, or from the mini window,
# whose restart kills the old process)
while pgrep -f "mono.*MelreRo.FenneVex.App.exe" >/dev/null; do sleep 1; done
