#!/usr/bin/env bash
# Stand-in for the terminal's driver printer (QuDongPrint): Debian's CUPS with its PDF printer
# (apt-get install cups cups-pdf poppler-utils). Starts cupsd unless it runs and adds the queue
# PDF, the default printer, unless it exists; a page printed to it lands as a PDF in ~/PDF/ of
# the user who printed. Does nothing where CUPS is not installed.
[ -x /usr/sbin/cupsd ] || exit 0
running() { lpstat -r 2>/dev/null | grep -q "is running"; }
if ! running; then
  /usr/sbin/cupsd || exit 1
  for i in $(seq 100); do running && break; sleep 0.1; done
fi
lpstat -v PDF >/dev/null 2>&1 || lpadmin -p PDF -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd -E 2>/dev/null
lpadmin -d PDF
