#!/usr/bin/env bash
# Stand-in for a printer: Debian's CUPS with cups-pdf, set as the default printer "PDF".
# Printed pages land as PDF files in $HOME/PDF. Installs the packages when missing, then starts
# cupsd and adds the printer once. Needs root (apt-get, cupsd, lpadmin).
set -e
if ! command -v cupsd >/dev/null || [ ! -e /usr/lib/cups/backend/cups-pdf ]; then
  DEBIAN_FRONTEND=noninteractive apt-get install -y cups printer-driver-cups-pdf >/dev/null
fi
pgrep -x cupsd >/dev/null || cupsd
for i in $(seq 40); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.5; done
lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd -E
lpadmin -d PDF
