#!/usr/bin/env python3
"""Stand-in for Microsoft SQL Server, for this site only (these machines have no SQL Server).

It speaks the part of TDS 7.4 that Mono's System.Data.SqlClient uses (PRELOGIN without TLS,
LOGIN7, SQL batches) and hands every statement to SQLite, rewriting only the T-SQL that the
site and db/schema.sql send. A new database file is first built from db/schema.sql.

    python3 stubs/sqlserver/server.py --port 14330 --db .run/ads.sqlite3
"""
import argparse, datetime, os, re, socketserver, sqlite3, struct

SCHEMA = os.path.join(os.path.dirname(os.path.abspath(__file__)), '..', '..', 'db', 'schema.sql')
DATE_FORMATS = ('%m/%d/%Y %H:%M:%S', '%m/%d/%Y %I:%M:%S %p', '%Y-%m-%d %H:%M:%S', '%Y-%m-%d')
COLLATION = b'\x09\x04\xd0\x00\x34'
DONE_MORE, DONE_ERROR, DONE_COUNT = 0x01, 0x02, 0x10


def parse_date(value):
    text = str(value).strip()
    for fmt in DATE_FORMATS:
        try:
            return datetime.datetime.strptime(text, fmt)
        except ValueError:
            pass
    raise ValueError('not a date: ' + text)


def getdate():
    return datetime.datetime.now().strftime(DATE_FORMATS[0])


def datediff(part, start, end):
    if start is None or end is None:
        return None
    days = (parse_date(end).date() - parse_date(start).date()).days
    return {'day': days, 'dd': days, 'd': days}[part.lower()]


def rewrite(sql):
    """The T-SQL that SQLite does not take, in the forms that the site and the schema use."""
    top = re.match(r'(?is)^\s*select\s+top\s+(\d+)\s+(.*?)\s*$', sql)
    if top:
        sql = 'select ' + top.group(2) + ' limit ' + top.group(1)
    sql = re.sub(r'(?i)\bint\s+identity\s*\(\s*\d+\s*,\s*\d+\s*\)(\s+not\s+null)?\s+primary\s+key',
                 'INTEGER PRIMARY KEY AUTOINCREMENT', sql)
    return re.sub(r'(?i)\bdatediff\s*\(\s*(\w+)\s*,', r"DATEDIFF('\1',", sql)


def statements(batch):
    """Splits a batch at the semicolons that stand outside quotes and brackets."""
    parts, current, quote = [], '', None
    for ch in batch:
        if quote:
            quote = None if ch == quote else quote
        elif ch in "'\"[":
            quote = ']' if ch == '[' else ch
        elif ch == ';':
            parts.append(current)
            current = ''
            continue
        current += ch
    return [p for p in parts + [current] if p.strip()]


def connect(path):
    db = sqlite3.connect(path, timeout=30, isolation_level=None)
    db.create_function('GETDATE', 0, getdate)
    db.create_function('DATEDIFF', 3, datediff)
    return db


def run_batch(db, batch):
    """Runs each statement of a batch; yields (columns, rows) for a query, (None, count) else.
    Stops at the first failing statement, yielding the sqlite3.Error."""
    for sql in statements(batch):
        try:
            cur = db.execute(rewrite(sql))
            if cur.description is None:
                yield None, cur.rowcount
            else:
                yield [d[0] for d in cur.description], cur.fetchall()
        except sqlite3.Error as err:
            yield err, None
            return


def b_varchar(text):
    return bytes([len(text)]) + text.encode('utf-16-le')


def us_varchar(text):
    return struct.pack('<H', len(text)) + text.encode('utf-16-le')


def done(status, count=0):
    return struct.pack('<BHHQ', 0xFD, status, 0xC1, count)


def error_token(message):
    body = struct.pack('<iBB', 50000, 1, 16) + us_varchar(message) + b_varchar('') + b_varchar('') + struct.pack('<i', 1)
    return struct.pack('<BH', 0xAA, len(body)) + body


def column_kind(values):
    kinds = {type(v) for v in values if v is not None}
    if kinds == {int}:
        return 4 if all(-2**31 <= v < 2**31 for v in values if v is not None) else 8
    if kinds and kinds <= {int, float}:
        return 'float'
    return 'text'


def result_tokens(columns, rows):
    """COLMETADATA and ROW tokens: integers as INTN, reals as FLTN, the rest as NVARCHAR(MAX)."""
    kinds = [column_kind([r[i] for r in rows]) for i in range(len(columns))]
    out = bytearray(struct.pack('<BH', 0x81, len(columns)))
    for name, kind in zip(columns, kinds):
        out += struct.pack('<IH', 0, 0x0001)
        if kind == 'text':
            out += b'\xe7\xff\xff' + COLLATION
        else:
            out += bytes([0x6D, 8]) if kind == 'float' else bytes([0x26, kind])
        out += b_varchar(name)
    for row in rows:
        out.append(0xD1)
        for value, kind in zip(row, kinds):
            if kind == 'text':
                if value is None:
                    out += b'\xff' * 8
                else:
                    data = (value.decode('utf-8', 'replace') if isinstance(value, bytes) else str(value)).encode('utf-16-le')
                    out += struct.pack('<Q', len(data)) + (struct.pack('<I', len(data)) + data if data else b'') + b'\0\0\0\0'
            elif value is None:
                out.append(0)
            elif kind == 'float':
                out += struct.pack('<Bd', 8, value)
            else:
                out += struct.pack('<B' + ('i' if kind == 4 else 'q'), kind, value)
    return bytes(out)


def batch_response(db, batch):
    out, results = bytearray(), list(run_batch(db, batch))
    for n, (columns, rows) in enumerate(results):
        more = DONE_MORE if n < len(results) - 1 else 0
        if isinstance(columns, sqlite3.Error):
            out += error_token(str(columns)) + done(DONE_ERROR)
        elif columns is None:
            out += done(more | DONE_COUNT, max(rows, 0))
        else:
            out += result_tokens(columns, rows) + done(more | DONE_COUNT, len(rows))
    return bytes(out or done(0))


PRELOGIN_REPLY = (b'\x00\x00\x15\x00\x06' b'\x01\x00\x1b\x00\x01' b'\x02\x00\x1c\x00\x01'
                  b'\x04\x00\x1d\x00\x01' b'\xff' b'\x0f\x00\x07\xd0\x00\x00' b'\x02' b'\x00' b'\x00')
LOGIN_REPLY = (lambda ack: struct.pack('<BH', 0xAD, len(ack)) + ack + done(0))(
    b'\x01\x74\x00\x00\x04' + b_varchar('Microsoft SQL Server') + b'\x0f\x00\x07\xd0')


class Handler(socketserver.BaseRequestHandler):
    def read_exact(self, n):
        data = b''
        while len(data) < n:
            chunk = self.request.recv(n - len(data))
            if not chunk:
                raise ConnectionError
            data += chunk
        return data

    def read_message(self):
        payload = b''
        while True:
            kind, status, length = struct.unpack('>BBH', self.read_exact(8)[:4])
            payload += self.read_exact(length - 8)
            if status & 0x01:
                return kind, payload

    def send(self, data):
        size = 4096 - 8
        for i in range(0, max(len(data), 1), size):
            part = data[i:i + size]
            last = 0x01 if i + size >= len(data) else 0x00
            self.request.sendall(struct.pack('>BBHHBB', 0x04, last, len(part) + 8, 0, 1, 0) + part)

    def handle(self):
        db = connect(self.server.db_path)
        try:
            while True:
                kind, payload = self.read_message()
                if kind == 0x12:
                    self.send(PRELOGIN_REPLY)
                elif kind == 0x10:
                    self.send(LOGIN_REPLY)
                elif kind == 0x01:
                    headers = struct.unpack('<I', payload[:4])[0]
                    self.send(batch_response(db, payload[headers:].decode('utf-16-le')))
                elif kind == 0x06:
                    self.send(done(0x20))
                else:
                    self.send(error_token('request type %d is not served' % kind) + done(DONE_ERROR))
        except (ConnectionError, OSError):
            pass
        finally:
            db.close()


def create(path):
    """Builds a new database from db/schema.sql, batch by batch, the way the site's SQL runs."""
    db = connect(path)
    with open(SCHEMA, encoding='utf-8') as f:
        for batch in re.split(r'(?im)^\s*go\s*$', f.read()):
            for columns, _ in run_batch(db, batch):
                if isinstance(columns, sqlite3.Error):
                    raise SystemExit('db/schema.sql: %s' % columns)
    db.close()


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument('--port', type=int, required=True)
    parser.add_argument('--db', required=True)
    args = parser.parse_args()
    if not os.path.exists(args.db):
        create(args.db)
    socketserver.ThreadingTCPServer.allow_reuse_address = True
    server = socketserver.ThreadingTCPServer(('127.0.0.1', args.port), Handler)
    server.daemon_threads = True
    server.db_path = args.db
    server.serve_forever()


if __name__ == '__main__':
    main()
