#!/usr/bin/env bash
# Starts the program on this machine: a display (Xvfb unless $DISPLAY is set), the payment server
# stand-in with a demo merchant and staff member (run/paydata.json, written when missing; its log
# goes to run/payserver.log), the receipt printer stand-in (when run as root), then the program
# under Mono, its requests sent through http_proxy to the stand-in server.
# Build first: dotnet build FenneVex.slnx
set -euo pipefail
cd "$(dirname "$0")"
root=$PWD
app=$root/002_MelreRoFenneVexApp/bin/Debug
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
                 "rule_id": "1,11,17,18,19", "rule_name": "manager", "is_cash": "1", "is_cross_device": "1" } ]
  } ],
  "notices": [ { "title": "Welcome", "cont": "Hello", "pubtime": "1700000000" } ],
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
# TEMP: the Windows temp folder variable the settings window reads
TEMP=${TEMP:-/tmp} FONTCONFIG_FILE=$root/stubs/fonts/fonts.conf MONO_IOMAP=all http_proxy="http://127.0.0.1:$port" mono MelreRo.FenneVex.App.exe
# the program restarts itself as a new process (after a proxy change, or from the mini window)
while pgrep -f "mono.*MelreRo.FenneVex.App.exe" >/dev/null; do sleep 1; done
