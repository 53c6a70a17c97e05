#!/usr/bin/env bash
# bash run.sh test   installs what is missing, builds, starts the local servers and runs all tests
# bash run.sh start  installs what is missing, builds, starts the local servers and the bounce manager
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$PWD
# the local servers' folders; dovecot's mailboxes must be reachable by nobody, so they live under /tmp
export MM_RUN=${MM_RUN:-/tmp/mmbm}
export MONO_IOMAP=all
# the GSM modem stand-in's pseudo-terminal answers as COM3 (stubs/serialcomm)
export SERIALCOMM_COM3=$MM_RUN/gsm-modem-pty

deps() {
    local need=()
    for p in mono-complete xvfb xauth libsqlcipher0 sqlcipher dovecot-pop3d python3-aiosmtpd; do
        dpkg -s "$p" >/dev/null 2>&1 || need+=("$p")
    done
    if [ ${#need[@]} -gt 0 ]; then
        apt-get update -q
        DEBIAN_FRONTEND=noninteractive apt-get install -y -q "${need[@]}"
    fi
}

build() {
    dotnet build MMBounceManager.slnx -nologo -v q
}

port_open() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }

servers() {
    mkdir -p "$MM_RUN"
    # POP3: Debian's dovecot with the sender mailboxes of stubs/pop3/users
    port_open 11010 || bash stubs/pop3/start-pop3.sh "$MM_RUN/pop3" 11010 stubs/pop3/users
    # SMTP: Debian's aiosmtpd, delivering every mail into one Maildir
    if ! port_open 10025; then
        mkdir -p "$MM_RUN/smtp"
        nohup /usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:10025 -c aiosmtpd.handlers.Mailbox "$MM_RUN/smtp/Maildir" > "$MM_RUN/smtp/log" 2>&1 &
        for i in $(seq 50); do port_open 10025 && break; sleep 0.2; done
    fi
    # the stand-in licence server (always refuses)
    if ! port_open 18080; then
        nohup python3 stubs/license-server/license_server.py 18080 > "$MM_RUN/license-server.log" 2>&1 &
        for i in $(seq 50); do port_open 18080 && break; sleep 0.2; done
    fi
    # the stand-in GSM modem, recording each message it is given
    if ! pgrep -f stubs/gsm-modem/gsm_modem.py >/dev/null; then
        nohup python3 stubs/gsm-modem/gsm_modem.py "$MM_RUN/gsm-modem.jsonl" --link "$SERIALCOMM_COM3" > "$MM_RUN/gsm-modem.log" 2>&1 &
        for i in $(seq 50); do [ -e "$SERIALCOMM_COM3" ] && break; sleep 0.2; done
    fi
}

case "${1:-}" in
    test)
        deps; build; servers
        xvfb-run -a dotnet test tests/Tests.csproj --no-build -nologo
        ;;
    start)
        deps; build; servers
        cd MMBounceManager/bin/Debug/net48
        if [ -n "${DISPLAY:-}" ]; then mono MMBounceManager.exe; else xvfb-run -a mono MMBounceManager.exe; fi
        ;;
    *)
        echo "usage: bash run.sh test|start" >&2; exit 2
        ;;
esac
