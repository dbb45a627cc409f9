#!/usr/bin/env bash
# Stand-in for the receipt printer: a CUPS queue "ReceiptPDF" whose cups-pdf backend writes each
# job as a PDF file into /var/spool/cups-pdf/receipt. Needs Debian's cups and
# printer-driver-cups-pdf; run as root (or with sudo). Safe to run again.
set -euo pipefail
if [ "$(id -u)" = 0 ]; then SUDO=""; else SUDO="sudo"; fi
queue=ReceiptPDF
out=/var/spool/cups-pdf/receipt

# cups-pdf reads /etc/cups/cups-pdf-NAME.conf for the device cups-pdf:/NAME
$SUDO mkdir -p "$out"
$SUDO chmod 1777 "$out"
printf 'Out %s\nAnonDirName %s\nLabel 1\nUserUMask 0022\n' "$out" "$out" | $SUDO tee /etc/cups/cups-pdf-receipt.conf >/dev/null

if ! lpstat -r 2>/dev/null | grep -q "is running"; then
    $SUDO cupsd
    for _ in $(seq 50); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.2; done
fi
if ! lpstat -v "$queue" >/dev/null 2>&1; then
    $SUDO lpadmin -p "$queue" -E -v cups-pdf:/receipt -P /usr/share/ppd/cups-pdf/CUPS-PDF_noopt.ppd
fi
$SUDO cupsenable "$queue"
$SUDO cupsaccept "$queue"
lpstat -v "$queue"
