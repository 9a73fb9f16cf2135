#!/bin/bash
# Stand-in for the IMAP servers (Gmail, Outlook.com, Yahoo, any IMAP server) that PST Converter
# Wizard migrates to: starts Dovecot on 127.0.0.1:993 (TLS only, self-signed certificate for the
# names localhost, imap.gmail.com and imap.yahoo.com, trusted by the system while it runs, and the
# last two pointed at 127.0.0.1 in /etc/hosts) with the accounts in ./users.
# Everything it makes (certificate, state, mail, log) goes to ./run.
# Needs root and Debian's dovecot-imapd. Stop it with stop.sh.
set -e
here="$(cd "$(dirname "$0")" && pwd)"
run="$here/run"
conf="$run/dovecot.conf"
trusted=/usr/local/share/ca-certificates/pstcw-imap-stand-in.crt
hosts_line="127.0.0.1 imap.gmail.com imap.yahoo.com # pstcw-imap-stand-in"
case "$here" in
    *[[:space:]]*) echo "The Dovecot config cannot hold a path with spaces: move $here" >&2; exit 1 ;;
esac

running()
{
    [ -f "$run/base/master.pid" ] && kill -0 "$(cat "$run/base/master.pid")" 2>/dev/null
}

answers()
{
    timeout 2 bash -c 'exec 3<>/dev/tcp/127.0.0.1/993' 2>/dev/null
}

if running; then
    echo "IMAP stand-in already running on 127.0.0.1:993 (pid $(cat "$run/base/master.pid"))"
    exit 0
fi

mkdir -p "$run/ssl" "$run/state" "$run/mail"
if [ ! -s "$run/ssl/cert.pem" ] || [ ! -s "$run/ssl/key.pem" ] ||
    ! openssl x509 -noout -checkhost imap.yahoo.com -in "$run/ssl/cert.pem" | grep -q "does match"; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=localhost" \
        -addext "subjectAltName=DNS:localhost,DNS:imap.gmail.com,DNS:imap.yahoo.com" \
        -keyout "$run/ssl/key.pem" -out "$run/ssl/cert.pem" 2>/dev/null
    chmod 600 "$run/ssl/key.pem"
fi
# The program accepts only certificates that validate: the system, and with it Mono, trusts this one.
install -m 644 "$run/ssl/cert.pem" "$trusted"
update-ca-certificates >/dev/null 2>&1
# Types 24 to 26 connect to imap.gmail.com and imap.yahoo.com: those names reach this server.
grep -qxF "$hosts_line" /etc/hosts || echo "$hosts_line" >> /etc/hosts
sed -e "s|@STUB@|$here|g" -e "s|@RUN@|$run|g" "$here/dovecot.conf.in" > "$conf"
chown -R dovecot:dovecot "$run/mail"

dovecot -c "$conf"
for i in $(seq 1 50); do
    if answers; then
        echo "IMAP stand-in running on 127.0.0.1:993 (TLS), log in $run/dovecot.log"
        exit 0
    fi
    sleep 0.2
done
echo "IMAP stand-in did not answer on 127.0.0.1:993; see $run/dovecot.log" >&2
tail -n 20 "$run/dovecot.log" >&2 || true
exit 1
