#!/bin/bash
# Stand-in for the IMAP servers (Gmail, Outlook.com, Yahoo, any IMAP server) that PST Converter
# Wizard migrates to: stops the Dovecot started by start.sh (the mail in ./run/mail is kept) and
# takes its certificate out of the trusted ones and its names out of /etc/hosts.
here="$(cd "$(dirname "$0")" && pwd)"
run="$here/run"
pidfile="$run/base/master.pid"
trusted=/usr/local/share/ca-certificates/pstcw-imap-stand-in.crt
hosts_line="127.0.0.1 imap.gmail.com imap.yahoo.com # pstcw-imap-stand-in"

if [ -f "$trusted" ]; then
    rm -f "$trusted"
    update-ca-certificates --fresh >/dev/null 2>&1
fi
# Written in place: /etc/hosts may be a mounted file that cannot be replaced.
if grep -qxF "$hosts_line" /etc/hosts; then
    hosts="$(grep -vxF "$hosts_line" /etc/hosts)"
    printf '%s\n' "$hosts" > /etc/hosts
fi

if [ ! -f "$pidfile" ] || ! kill -0 "$(cat "$pidfile")" 2>/dev/null; then
    echo "IMAP stand-in is not running"
    exit 0
fi
pid="$(cat "$pidfile")"
dovecot -c "$run/dovecot.conf" stop 2>/dev/null || kill "$pid"
for i in $(seq 1 50); do
    if ! kill -0 "$pid" 2>/dev/null; then
        echo "IMAP stand-in stopped"
        exit 0
    fi
    sleep 0.2
done
echo "IMAP stand-in (pid $pid) did not stop" >&2
exit 1
