# Stand-in for SQL Server: answers SqlClient's TDS on 127.0.0.1:1433 and runs the SQL on an in-memory SQLite database.
import socketserver, sqlite3, struct, sys

db = sqlite3.connect(':memory:', check_same_thread=False, isolation_level=None)
db.executescript(open(sys.argv[1]).read().replace('int identity', 'integer'))
COLLATION = b'\x09\x04\xd0\x00\x34'
u = lambda text: text.encode('utf-16le')
done = lambda count: struct.pack('<BHHQ', 0xFD, 0x10, 0, count)

def run(sql, args):
    cursor = db.execute(sql, args)
    rows = cursor.fetchall()
    if not cursor.description:
        return done(cursor.rowcount)
    ints = [isinstance(v, int) for v in (rows[0] if rows else cursor.description)]
    out = struct.pack('<BH', 0x81, len(ints))
    for (name, *_), i in zip(cursor.description, ints):
        out += b'\0\0\0\0\1\0' + (b'\x26\x04' if i else b'\xe7\x40\x1f' + COLLATION) + bytes([len(name)]) + u(name)
    for row in rows:
        out += b'\xd1' + b''.join(b'\x04' + struct.pack('<i', v) if i else struct.pack('<H', len(u(v))) + u(v) for v, i in zip(row, ints))
    return out + done(len(rows))

def answer(kind, msg):
    if kind == 0x12:
        return b'\0\0\x0b\0\x06\x01\0\x11\0\x01\xff\x10\0\0\0\0\0\x02'
    if kind == 0x10:
        return b'\xe3\x08\0\x07\x05' + COLLATION + b'\0\xad\x0a\0\x01\x74\0\0\x04\0\x10\0\0\0' + done(0)
    msg = msg[struct.unpack('<I', msg[:4])[0]:]
    if kind == 0x01:
        return run(msg.decode('utf-16le'), {})
    msg, params = msg[6:], []
    while msg:
        n = msg[0] * 2 + 12
        size = struct.unpack('<H', msg[n - 2:n])[0] % 0xFFFF  # 0xFFFF: NULL
        if not msg[n - 11] & 2:  # sent as DEFAULT, as SqlClient sends a null value: not supplied
            params.append((msg[3:n - 11].decode('utf-16le'), msg[n:n + size].decode('utf-16le')))
        msg = msg[n + size:]
    return run(params[0][1], dict(params[2:]))

class Tds(socketserver.StreamRequestHandler):
    def handle(self):
        msg = b''
        while header := self.rfile.read(8):
            msg += self.rfile.read(struct.unpack('>H', header[2:4])[0] - 8)
            if header[1] & 1:
                out, msg = answer(header[0], msg), b''
                for i in range(0, len(out), 4088):
                    chunk = out[i:i + 4088]
                    self.wfile.write(struct.pack('>BBHI', 4, i + 4088 >= len(out), len(chunk) + 8, 0) + chunk)

socketserver.ThreadingTCPServer.allow_reuse_address = True
socketserver.ThreadingTCPServer(('127.0.0.1', 1433), Tds).serve_forever()
