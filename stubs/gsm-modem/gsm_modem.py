#!/usr/bin/env python3
"""Stand-in for the GSM modem (phone) that GSMEngine.GsmDevice drives over a COM port.

It opens a pseudo-terminal, links its slave end to a path (default /tmp/gsm-modem-pty; point
libserialcomm at it with SERIALCOMM_COM3=/tmp/gsm-modem-pty) and answers, in PDU mode, the AT
commands GsmDevice sends: AT, ATV1, ATE0/ATE1, AT+CMGF=0, AT+CPMS, AT+CGMI, AT+CGMM, AT+CGSN,
AT+CBC, AT+CSQ, AT+CMGS=<n> (prompt, PDU, Ctrl-Z), AT+CMGL=<stat>, AT+CMGR=<i>, AT+CMGD=<i>.
Every other command gets ERROR. Each submitted SMS-SUBMIT PDU is decoded (3GPP TS 23.040) and
appended to RECORD as a JSON line {"time", "number", "text" (or "data" in hex), "pdu"}.
Messages for the modem to receive are JSON lines {"number", "text"} appended to --inbox FILE;
it stores each new line as an unread SMS-DELIVER, listed by AT+CMGL and read by AT+CMGR.

  python3 gsm_modem.py RECORD [--link /tmp/gsm-modem-pty] [--inbox FILE]
"""
import argparse, json, os, re, select, signal, sys, time, tty

ALPHABET = ("@£$¥èéùìòÇ\nØø\rÅåΔ_ΦΓΛΩΠΨΣΘΞ\x1bÆæßÉ !\"#¤%&'()*+,-./0123456789:;<=>?"
            "¡ABCDEFGHIJKLMNOPQRSTUVWXYZÄÖÑÜ§¿abcdefghijklmnopqrstuvwxyzäöñüà")
EXT = {0x0A: "\f", 0x14: "^", 0x28: "{", 0x29: "}", 0x2F: "\\", 0x3C: "[", 0x3D: "~", 0x3E: "]", 0x40: "|", 0x65: "€"}
EXT_CODE = {c: k for k, c in EXT.items()}
DIGITS = "0123456789*#abc"


def unpack(b, start_bit, count):
    return [sum(((b[(start_bit + 7 * i + k) // 8] >> ((start_bit + 7 * i + k) % 8)) & 1) << k for k in range(7))
            for i in range(count)]


def from_septets(s):
    out, i = [], 0
    while i < len(s):
        if s[i] == 0x1B and i + 1 < len(s):
            i += 1
            out.append(EXT.get(s[i], ALPHABET[s[i]]))
        else:
            out.append(ALPHABET[s[i]])
        i += 1
    return "".join(out)


def to_septets(text):
    s = []
    for c in text:
        if c in EXT_CODE:
            s += [0x1B, EXT_CODE[c]]
        elif c != "\x1b" and c in ALPHABET:
            s.append(ALPHABET.index(c))
        else:
            return None
    return s


def pack(septets):
    out = bytearray((len(septets) * 7 + 7) // 8)
    for bit in range(len(septets) * 7):
        if (septets[bit // 7] >> (bit % 7)) & 1:
            out[bit // 8] |= 1 << (bit % 8)
    return bytes(out)


def read_address(b, i):
    length, toa = b[i], b[i + 1]
    i += 2
    if toa & 0x70 == 0x50:
        number = from_septets(unpack(b, i * 8, length * 4 // 7))
    else:
        nibbles = [(b[i + k // 2] >> (4 * (k % 2))) & 0xF for k in range(length)]
        number = ("+" if toa & 0x70 == 0x10 else "") + "".join(DIGITS[n] for n in nibbles if n < 15)
    return number, i + (length + 1) // 2


def decode_submit(b):
    """Decodes a TPDU (no SMSC octets) that must be an SMS-SUBMIT; returns (number, text, data)."""
    fo = b[0]
    if fo & 0x03 != 1:
        raise ValueError("not an SMS-SUBMIT")
    number, i = read_address(b, 2)  # after TP-MR
    dcs = b[i + 1]
    i += 2 + {0x00: 0, 0x10: 1}.get(fo & 0x18, 7)  # TP-PID, TP-DCS, TP-VP
    udl, i = b[i], i + 1
    header = b[i] + 1 if fo & 0x40 else 0
    group = dcs >> 4
    alphabet = (dcs >> 2) & 3 if group < 8 else 2 if group == 0xE else (dcs >> 2) & 1 if group == 0xF else 0
    if alphabet == 0:
        skip = (header * 8 + 6) // 7
        if (i * 8 + udl * 7 + 7) // 8 > len(b):
            raise ValueError("user data shorter than TP-UDL")
        return number, from_septets(unpack(b, i * 8 + skip * 7, udl - skip)), None
    ud = b[i + header:i + udl]
    if len(ud) != udl - header:
        raise ValueError("user data shorter than TP-UDL")
    return (number, ud.decode("utf-16-be"), None) if alphabet == 2 else (number, None, ud)


def encode_deliver(number, text):
    """Builds an SMS-DELIVER PDU (SMSC octet 00) from number and text, 7-bit or else UCS2."""
    digits = re.sub(r"\D", "", number)
    semi = digits + "F" if len(digits) % 2 else digits
    addr = "%02X%s" % (len(digits), "91" if number.strip().startswith("+") else "81")
    addr += "".join(semi[k + 1] + semi[k] for k in range(0, len(semi), 2))
    t = time.localtime()
    scts = "".join("%02d" % v for v in (t.tm_year % 100, t.tm_mon, t.tm_mday, t.tm_hour, t.tm_min, t.tm_sec))
    scts = "".join(p[1] + p[0] for p in re.findall("..", scts)) + "00"
    septets = to_septets(text)
    if septets is not None and len(septets) <= 160:
        dcs, udl, ud = "00", len(septets), pack(septets)
    else:
        ud = text.encode("utf-16-be")[:140]
        dcs, udl = "08", len(ud)
    return "0004" + addr + "00" + dcs + scts + "%02X" % udl + ud.hex().upper()


class Modem:
    def __init__(self, record, inbox):
        self.record, self.inbox, self.inbox_pos = record, inbox, 0
        self.echo, self.mr, self.next_index = True, 0, 1
        self.store = {}  # index -> [stat, pdu]
        self.pending = None  # TPDU length announced by AT+CMGS

    def poll_inbox(self):
        if not self.inbox or not os.path.exists(self.inbox):
            return
        with open(self.inbox, encoding="utf-8") as f:
            f.seek(self.inbox_pos)
            for line in iter(f.readline, ""):
                if not line.endswith("\n"):
                    break
                self.inbox_pos = f.tell()
                if line.strip():
                    m = json.loads(line)
                    self.store[self.next_index] = [0, encode_deliver(m["number"], m["text"])]
                    self.next_index += 1

    def listing(self, index, stat, pdu, cmd):
        return "+%s: %s%d,,%d\r\n%s" % (cmd, "%d," % index if cmd == "CMGL" else "", stat, len(pdu) // 2 - 1 - int(pdu[:2], 16), pdu)

    def command(self, line):
        """Returns the reply to one command line (without its CR)."""
        cmd = line.strip().upper()
        ok, error = "\r\nOK\r\n", "\r\nERROR\r\n"
        info = lambda *lines: "".join("\r\n" + l + "\r\n" for l in lines) + ok
        if cmd in ("AT", "ATV1", "AT+CMGF=0"):
            return ok
        if cmd in ("ATE0", "ATE1"):
            self.echo = cmd == "ATE1"
            return ok
        m = re.fullmatch(r'AT\+CPMS="(ME|SM|MT)"(?:,"(?:ME|SM|MT)"){0,2}', cmd)
        if m:
            n = len(self.store)
            return info("+CPMS: %d,30,%d,30,%d,30" % (n, n, n))
        if cmd == "AT+CGMI":
            return info("GSMSTANDIN")
        if cmd == "AT+CGMM":
            return info("PTY-1")
        if cmd == "AT+CGSN":
            return info("490154203237518")
        if cmd == "AT+CBC":
            return info("+CBC: 0,85")
        if cmd == "AT+CSQ":
            return info("+CSQ: 15,99")
        m = re.fullmatch(r"AT\+CMGS=(\d+)", cmd)
        if m:
            self.pending = int(m.group(1))
            return "\r\n> "
        m = re.fullmatch(r"AT\+CMG([LRD])=(\d+)", cmd)
        if m:
            op, n = m.group(1), int(m.group(2))
            self.poll_inbox()
            if op == "L":
                if n > 4:
                    return "\r\n+CMS ERROR: 302\r\n"
                rows = []
                for index in sorted(self.store):
                    stat, pdu = self.store[index]
                    if n in (4, stat):
                        rows.append(self.listing(index, stat, pdu, "CMGL"))
                        if stat == 0:
                            self.store[index][0] = 1
                return "".join("\r\n" + r for r in rows) + ("\r\n" if rows else "") + ok
            if n not in self.store:
                return "\r\n+CMS ERROR: 321\r\n"
            if op == "R":
                stat, pdu = self.store[n]
                if stat == 0:
                    self.store[n][0] = 1
                return "\r\n" + self.listing(n, stat, pdu, "CMGR") + "\r\n" + ok
            del self.store[n]
            return ok
        return error

    def submit(self, pdu_hex):
        """Handles the PDU typed after the AT+CMGS prompt; returns the reply."""
        length, self.pending = self.pending, None
        try:
            pdu = bytes.fromhex(pdu_hex.strip())
            tpdu = pdu[pdu[0] + 1:]
            if len(tpdu) != length:
                return "\r\n+CMS ERROR: 304\r\n"
            number, text, data = decode_submit(tpdu)
        except (ValueError, IndexError):
            return "\r\n+CMS ERROR: 304\r\n"
        self.mr = (self.mr + 1) % 256
        rec = {"time": time.strftime("%Y-%m-%dT%H:%M:%S"), "number": number, "pdu": pdu_hex.strip().upper()}
        rec.update({"text": text} if data is None else {"data": data.hex().upper()})
        with open(self.record, "a", encoding="utf-8") as f:
            f.write(json.dumps(rec, ensure_ascii=False) + "\n")
        return "\r\n+CMGS: %d\r\n\r\nOK\r\n" % self.mr


def main():
    ap = argparse.ArgumentParser(description="GSM modem stand-in on a pseudo-terminal")
    ap.add_argument("record", help="JSON-lines file that each submitted message is appended to")
    ap.add_argument("--link", default="/tmp/gsm-modem-pty", help="path of the symlink to the pty slave")
    ap.add_argument("--inbox", help="JSON-lines file of messages for the modem to receive")
    a = ap.parse_args()
    master, slave = os.openpty()
    tty.setraw(slave)  # the slave stays open here too, so the master survives clients closing it
    if os.path.lexists(a.link):
        os.remove(a.link)
    os.symlink(os.ttyname(slave), a.link)
    print("gsm-modem: %s -> %s, recording to %s" % (a.link, os.ttyname(slave), a.record), flush=True)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))  # so the link is removed on kill
    modem, buf = Modem(a.record, a.inbox), b""
    try:
        while True:
            select.select([master], [], [])
            data = os.read(master, 4096)
            if modem.echo:
                os.write(master, data)
            buf += data
            while True:
                if modem.pending is not None:
                    k = min([i for i in (buf.find(b"\x1a"), buf.find(b"\x1b")) if i >= 0], default=-1)
                    if k < 0:
                        break
                    text, end, buf = buf[:k].decode("latin-1"), buf[k], buf[k + 1:]
                    if end == 0x1b:  # ESC cancels the send
                        modem.pending = None
                        os.write(master, b"\r\nOK\r\n")
                    else:
                        os.write(master, modem.submit(text).encode())
                else:
                    k = buf.find(b"\r")
                    if k < 0:
                        break
                    line, buf = buf[:k].decode("latin-1"), buf[k + 1:]
                    if line.strip("\n ").strip():
                        os.write(master, modem.command(line.strip("\n ")).encode("latin-1"))
    finally:
        if os.path.islink(a.link):
            os.remove(a.link)


if __name__ == "__main__":
    main()
