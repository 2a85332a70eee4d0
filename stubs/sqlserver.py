#!/usr/bin/env python3
"""Stand-in for SQL Server, where none can be had: a small TDS 7.4 server on 127.0.0.1 whose
tables live in an in-memory SQLite database. It serves what System.Data.SqlClient sends: PRELOGIN
(no encryption), LOGIN7 (any login is accepted), RPC calls of the procedures that the given T-SQL
scripts create, and ATTENTION.

Usage: python3 stubs/sqlserver.py PORT SCRIPT.sql...   (port 0 takes a free one; the port is printed)
"""
import re, socketserver, sqlite3, struct, sys, threading

db = sqlite3.connect(":memory:", check_same_thread=False)
lock = threading.Lock()
procedures = {}
COLLATION = b"\x09\x04\xd0\x00\x34"


def b_varchar(text):
    return bytes([len(text)]) + text.encode("utf-16-le")


def token(kind, body):
    return bytes([kind]) + struct.pack("<H", len(body)) + body


def done(kind, status=0, count=0):
    return struct.pack("<BHHQ", kind, status, 0, count)


def prelogin():
    options = [b"\x10\x00\x00\x00\x00\x00", b"\x02", b"\x00", b"\x00" * 4, b"\x00"]
    table, data = b"", b""
    for number, value in enumerate(options):
        table += struct.pack(">BHH", number, 5 * len(options) + 1 + len(data), len(value))
        data += value
    return table + b"\xff" + data


def login():
    return (token(0xE3, b"\x01" + b_varchar("master") + b_varchar("master"))
            + token(0xAD, b"\x01\x74\x00\x00\x04" + b_varchar("sqlserver.py") + b"\x01\x00\x00\x00")
            + done(0xFD))


def error(message):
    body = struct.pack("<IBB", 50000, 1, 16) + struct.pack("<H", len(message)) + message.encode("utf-16-le")
    return token(0xAA, body + b_varchar("sqlserver.py") + b_varchar("") + struct.pack("<I", 1)) + done(0xFD, 2)


def rpc(data):
    pos = struct.unpack_from("<I", data)[0]
    length = struct.unpack_from("<H", data, pos)[0]
    name = data[pos + 2:pos + 2 + 2 * length].decode("utf-16-le")
    pos += 4 + 2 * length
    parameters = {}
    while pos < len(data):
        length = data[pos]
        parameter = data[pos + 1:pos + 1 + 2 * length].decode("utf-16-le").lstrip("@")
        pos += 1 + 2 * length
        if data[pos + 1] != 0x26:
            return error("Parameter type 0x%02x is not served." % data[pos + 1])
        size = data[pos + 3]
        parameters[parameter] = int.from_bytes(data[pos + 4:pos + 4 + size], "little", signed=True) if size else None
        pos += 4 + size
    if name.lower() not in procedures:
        return error("Could not find stored procedure '%s'." % name)
    try:
        with lock:
            cursor = db.execute(procedures[name.lower()], parameters)
            columns = [column[0] for column in cursor.description]
            rows = cursor.fetchall()
    except sqlite3.Error as e:
        return error(str(e))
    integer = [all(isinstance(row[i], int) for row in rows if row[i] is not None) for i in range(len(columns))]
    reply = b"\x81" + struct.pack("<H", len(columns))
    for column, is_integer in zip(columns, integer):
        reply += struct.pack("<IH", 0, 1) + (b"\x26\x08" if is_integer else b"\xe7\x40\x1f" + COLLATION) + b_varchar(column)
    for row in rows:
        reply += b"\xd1"
        for value, is_integer in zip(row, integer):
            if value is None:
                reply += b"\x00" if is_integer else b"\xff\xff"
            elif is_integer:
                reply += b"\x08" + struct.pack("<q", value)
            else:
                text = str(value).encode("utf-16-le")
                reply += struct.pack("<H", len(text)) + text
    return reply + done(0xFF, 0x11, len(rows)) + b"\x79" + struct.pack("<i", 0) + done(0xFE)


class Connection(socketserver.StreamRequestHandler):
    def handle(self):
        while True:
            kind, data = None, b""
            while True:
                header = self.rfile.read(8)
                if len(header) < 8:
                    return
                kind = header[0]
                data += self.rfile.read(struct.unpack(">H", header[2:4])[0] - 8)
                if header[1] & 1:
                    break
            replies = {0x12: prelogin, 0x10: login, 0x03: lambda: rpc(data), 0x06: lambda: done(0xFD, 0x20)}
            reply = replies.get(kind, lambda: error("Request type 0x%02x is not served." % kind))()
            for number, start in enumerate(range(0, len(reply), 4088)):
                part = reply[start:start + 4088]
                last = start + 4088 >= len(reply)
                self.wfile.write(struct.pack(">BBHHBB", 4, last, len(part) + 8, 0, (number + 1) % 256, 0) + part)


def main():
    for script in sys.argv[2:]:
        for batch in re.split(r"^\s*GO\s*$", open(script).read(), flags=re.M | re.I):
            procedure = re.match(r"\s*CREATE\s+PROC(?:EDURE)?\s+(\S+).*?\bAS\b(.*)", batch, re.S | re.I)
            if procedure:
                procedures[procedure.group(1).lower()] = procedure.group(2)
            elif batch.strip():
                db.executescript(batch)
    socketserver.ThreadingTCPServer.allow_reuse_address = True
    socketserver.ThreadingTCPServer.daemon_threads = True
    server = socketserver.ThreadingTCPServer(("127.0.0.1", int(sys.argv[1])), Connection)
    print(server.server_address[1], flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
