#!/bin/bash
# Configures and runs Debian's dovecot (package dovecot-pop3d) as the local POP3 host on
# 127.0.0.1 for tests and runs. It stands in for no outside service: it only writes dovecot's
# config (template dovecot.conf.in) into a run folder and starts `dovecot -c FILE`.
#
#   start-pop3.sh DIR [PORT] [USERSFILE]   start (PORT default 11010); USERSFILE lines are
#                                          NAME:PASSWORD and are copied to DIR/users
#   start-pop3.sh adduser DIR NAME PASS    add a mailbox user (also while running)
#   start-pop3.sh addmail DIR NAME FILE    drop a message file into DIR/NAME/Maildir/new
#   start-pop3.sh stop DIR                 stop the dovecot of DIR
#
# Mail of user NAME lives in DIR/NAME/Maildir (new/ cur/ tmp/); a file copied into
# DIR/NAME/Maildir/new is a new message. As root the mailboxes belong to nobody:nogroup
# and DIR must be reachable by nobody (e.g. a folder under /tmp); as another user they belong
# to that user.
set -e
HERE=$(cd "$(dirname "$0")" && pwd)
if [ "$(id -u)" = 0 ]; then OWNER=nobody; GROUP=nogroup; else OWNER=$(id -un); GROUP=$(id -gn); fi

absdir() { mkdir -p "$1" && cd "$1" && pwd; }

mailbox() { # DIR NAME
  mkdir -p "$1/$2/Maildir/new" "$1/$2/Maildir/cur" "$1/$2/Maildir/tmp"
  chown -R "$OWNER:$GROUP" "$1/$2"
}

adduser() { # DIR NAME PASS
  grep -q "^$2:" "$1/users" 2>/dev/null || echo "$2:$3" >> "$1/users"
  mailbox "$1" "$2"
}

case "$1" in
  adduser)
    DIR=$(absdir "$2"); adduser "$DIR" "$3" "$4" ;;
  addmail)
    DIR=$(absdir "$2"); mailbox "$DIR" "$3"
    F="$DIR/$3/Maildir/new/$(date +%s).P$$R$RANDOM$RANDOM.$(hostname)"
    cp "$4" "$F"; chown "$OWNER:$GROUP" "$F"; chmod 600 "$F" ;;
  stop)
    DIR=$(absdir "$2")
    [ -f "$DIR/run/master.pid" ] && dovecot -c "$DIR/dovecot.conf" stop || true ;;
  *)
    [ -n "$1" ] || { sed -n '2,14p' "$0"; exit 2; }
    DIR=$(absdir "$1"); PORT=${2:-11010}
    if [ "$(id -u)" = 0 ]; then
      INTERNAL=dovecot; INTGROUP=dovecot; LOGIN=dovenull
      chmod 755 "$DIR"
      runuser -u nobody -- test -x "$DIR" || { echo "start-pop3.sh: nobody cannot reach $DIR" >&2; exit 1; }
    else
      INTERNAL=$OWNER; INTGROUP=$GROUP; LOGIN=$OWNER
    fi
    [ -z "$3" ] || cp "$3" "$DIR/users"
    touch "$DIR/users"; chmod 644 "$DIR/users"
    while IFS=: read -r NAME PASS; do [ -z "$NAME" ] || adduser "$DIR" "$NAME" "$PASS"; done < "$DIR/users"
    mkdir -p "$DIR/state"
    sed -e "s|@DIR@|$DIR|g" -e "s|@PORT@|$PORT|g" -e "s|@UID@|$OWNER|g" -e "s|@GID@|$GROUP|g" \
        -e "s|@INTERNAL@|$INTERNAL|g" -e "s|@INTGROUP@|$INTGROUP|g" -e "s|@LOGIN@|$LOGIN|g" "$HERE/dovecot.conf.in" > "$DIR/dovecot.conf"
    dovecot -c "$DIR/dovecot.conf"
    for i in $(seq 50); do
      (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null && { echo "POP3 on 127.0.0.1:$PORT ($DIR)"; exit 0; }
      sleep 0.1
    done
    echo "start-pop3.sh: dovecot did not listen on $PORT, see $DIR/dovecot.log" >&2; exit 1 ;;
esac
