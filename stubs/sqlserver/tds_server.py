#!/usr/bin/env python3
"""Stand-in for Microsoft SQL Server, as reached by System.Data.SqlClient over TCP (TDS 7.4).

It speaks the part of the TDS protocol that Mono's SqlClient uses: PRELOGIN (no encryption), LOGIN7 with
SQL authentication against the one login given at start, SQL batches, RPC sp_executesql with parameters,
attention; it answers with result sets, row counts and errors carrying SQL Server's numbers.
Each database is an SQLite file <name>.db in the data folder; SQLite runs the SQL after bracket quoting,
N'..' literals, (max), dbo. and master..sysdatabases / sys.databases are turned into SQLite's forms.
CREATE DATABASE (file clauses taken as given), USE and SET are handled here.

    python3 tds_server.py --data DIR [--port 1433] [--user sa] [--password secret]

Port 0 picks a free port; the port in use is printed on the first line of stdout.
"""
import argparse, datetime, decimal, os, re, socketserver, sqlite3, struct, threading, uuid

COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])  # SQL_Latin1_General_CP1_CI_AS
OPTS = None
create_lock = threading.Lock()


def bvarchar(s):
	return bytes([len(s)]) + s.encode('utf-16-le')


def usvarchar(s):
	return struct.pack('<H', len(s)) + s.encode('utf-16-le')


def token(tok, body):
	return bytes([tok]) + struct.pack('<H', len(body)) + body


def envchange(kind, new, old):
	if kind == 7:
		return token(0xE3, bytes([kind, len(new)]) + new + bytes([len(old)]) + old)
	return token(0xE3, bytes([kind]) + bvarchar(new) + bvarchar(old))


def error(number, msg, cls=16, state=1):
	return token(0xAA, struct.pack('<iBB', number, state, cls) + usvarchar(msg) + bvarchar('SANKEYSQL')
		+ bvarchar('') + struct.pack('<i', 1))


def done(status=0, count=None, curcmd=0, tok=0xFD):
	if count is not None:
		status |= 0x10
	return struct.pack('<BHHQ', tok, status, curcmd, count or 0)


class SqlError(Exception):
	def __init__(self, number, msg):
		Exception.__init__(self, msg)
		self.number = number


SQLITE_ERRORS = [
	(r'no such table: (?:\w+\.)?(\S+)', 208, "Invalid object name '%s'."),
	(r'no such column: (\S+)', 207, "Invalid column name '%s'."),
	(r'table "?(\w+)"? already exists', 2714, "There is already an object named '%s' in the database."),
	(r'UNIQUE constraint failed: (\S+)', 2627, "Violation of PRIMARY KEY constraint. Cannot insert duplicate key (%s)."),
	(r'NOT NULL constraint failed: (\S+)', 515, "Cannot insert the value NULL into column '%s'."),
	(r'binding parameter :(\w+)', 137, 'Must declare the scalar variable "@%s".'),
	(r'(.*syntax error.*)', 102, 'Incorrect syntax: %s'),
	(r'(.*)', 50000, '%s'),
]


def sqlite_error(e):
	for pattern, number, text in SQLITE_ERRORS:
		m = re.search(pattern, str(e))
		if m:
			return SqlError(number, text % m.group(1))


# Strings, quoted names and the T-SQL forms rewritten outside of them, in one pass.
TSQL = re.compile(r"""(?:(?<!\w)N)?('(?:[^']|'')*')|"[^"]*"
	|(?:(?:\[?master\]?\s*\.\s*(?:\[?dbo\]?)?\s*\.\s*)?\[?sysdatabases\]?|\[?sys\]?\s*\.\s*\[?databases\]?)(?![\w\]])
	|\[([^\]]*)\]|\(\s*max\s*\)|(?<![\w.])\[?dbo\]?\s*\.(?=\s*[\w\[])""", re.I | re.X)


def translate(sql):
	def sub(m):
		t = m.group(0)
		if m.group(1):
			return m.group(1)
		if t.startswith('"'):
			return t
		if m.group(2) is not None:
			return '"' + m.group(2).replace('"', '""') + '"'
		if 'databases' in t.lower():
			return 'sysdatabases'
		return ''
	return TSQL.sub(sub, sql)


def split_statements(sql):
	parts, cur = [], ''
	for piece in re.findall(r"'(?:[^']|'')*'|\[[^\]]*\]|\"[^\"]*\"|;|[^'\[\";]+|.", sql, re.S):
		if piece == ';':
			parts.append(cur)
			cur = ''
		else:
			cur += piece
	parts.append(cur)
	return [p for p in parts if p.strip()] or ['']


def unquote(name):
	return name.strip('[]"')


def databases():
	names = [f[:-3] for f in os.listdir(OPTS.data) if f.endswith('.db')]
	return sorted(names, key=lambda n: (n.lower() != 'master', n.lower()))


def find_db(name):
	for n in databases():
		if n.lower() == name.lower():
			return n
	return None


# Value types the client sends in TYPE_INFO: fixed length, byte length, decimal, var length.
FIXED = {0x30: 1, 0x32: 1, 0x34: 2, 0x38: 4, 0x7F: 8, 0x3B: 4, 0x3E: 8, 0x3D: 8, 0x1F: 0}
BYTELEN = (0x26, 0x68, 0x6D, 0x6F, 0x24)
DEC = (0x6A, 0x6C)
SHORTLEN = {0xE7: True, 0xEF: True, 0xA7: True, 0xAF: True, 0xA5: False, 0xAD: False}
LONGLEN = {0x63: True, 0x23: True, 0x22: False}
WIDE = (0xE7, 0xEF, 0x63, 0xF1)


def read_value(b, p):
	"""Reads TYPE_INFO and the value of one RPC parameter; returns (value, new position)."""
	t = b[p]
	p += 1
	scale = 0
	if t in FIXED:
		n = FIXED[t]
		raw, p = b[p:p + n], p + n
	elif t in BYTELEN or t in DEC:
		if t in DEC:
			scale = b[p + 2]
		p += 3 if t in DEC else 1
		n = b[p]
		raw, p = (b[p + 1:p + 1 + n] if n else None), p + 1 + n
	elif t in SHORTLEN or t in LONGLEN or t == 0xF1:
		if t in LONGLEN:
			maxlen = struct.unpack_from('<I', b, p)[0]
			p += 4 + (5 if LONGLEN[t] else 0)
		elif t == 0xF1:
			maxlen = 0xFFFF
			p += 1
		else:
			maxlen = struct.unpack_from('<H', b, p)[0]
			p += 2 + (5 if SHORTLEN[t] else 0)
		if maxlen == 0xFFFF:
			total = struct.unpack_from('<Q', b, p)[0]
			p += 8
			raw = None if total == 0xFFFFFFFFFFFFFFFF else b''
			while raw is not None:
				n = struct.unpack_from('<I', b, p)[0]
				p += 4
				if n == 0:
					break
				raw, p = raw + b[p:p + n], p + n
		else:
			n = struct.unpack_from('<I' if t in LONGLEN else '<H', b, p)[0]
			p += 4 if t in LONGLEN else 2
			null = n == (0xFFFFFFFF if t in LONGLEN else 0xFFFF)
			raw, p = (None if null else b[p:p + n]), p + (0 if null else n)
	else:
		raise SqlError(8016, 'The parameter type 0x%02X is not supported.' % t)
	return (None if raw is None else convert(t, raw, scale)), p


def convert(t, raw, scale):
	n = len(raw)
	if t in WIDE:
		return raw.decode('utf-16-le')
	if t in (0xA7, 0xAF, 0x23):
		return raw.decode('cp1252', 'replace')
	if t in (0xA5, 0xAD, 0x22):
		return bytes(raw)
	if t in (0x30, 0x32, 0x68) or (t == 0x26 and n == 1):
		return raw[0]
	if t in (0x34, 0x38, 0x7F, 0x26):
		return int.from_bytes(raw, 'little', signed=True)
	if t in (0x3B, 0x3E, 0x6D):
		return struct.unpack('<f' if n == 4 else '<d', raw)[0]
	if t in DEC:
		v = decimal.Decimal(int.from_bytes(raw[1:], 'little')).scaleb(-scale)
		return float(v if raw[0] else -v)
	if t == 0x24:
		return str(uuid.UUID(bytes_le=bytes(raw))).upper()
	d, ticks = struct.unpack('<iI', raw)
	return str(datetime.datetime(1900, 1, 1) + datetime.timedelta(days=d, milliseconds=round(ticks * 10 / 3.0)))


def column(values):
	"""COLMETADATA type info and a row value encoder for a column, chosen from its values."""
	vals = [v for v in values if v is not None]
	if vals and all(isinstance(v, int) for v in vals):
		n = 4 if all(-2 ** 31 <= v < 2 ** 31 for v in vals) else 8
		return bytes([0x26, n]), lambda v: b'\0' if v is None else bytes([n]) + v.to_bytes(n, 'little', signed=True)
	if vals and all(isinstance(v, (int, float)) for v in vals):
		return bytes([0x6D, 8]), lambda v: b'\0' if v is None else b'\x08' + struct.pack('<d', v)
	if vals and all(isinstance(v, bytes) for v in vals):
		return bytes([0xA5, 0xFF, 0xFF]), lambda v: plp(v)
	return bytes([0xE7, 0xFF, 0xFF]) + COLLATION, lambda v: plp(None if v is None else str(v).encode('utf-16-le'))


def plp(data):
	if data is None:
		return b'\xff' * 8
	return struct.pack('<Q', len(data)) + (struct.pack('<I', len(data)) + data if data else b'') + b'\0' * 4


def result_set(cur):
	rows = cur.fetchall()
	cols = [column([r[i] for r in rows]) for i in range(len(cur.description))]
	out = b'\x81' + struct.pack('<H', len(cols))
	for (typeinfo, enc), desc in zip(cols, cur.description):
		out += struct.pack('<IH', 0, 1) + typeinfo + bvarchar(desc[0])
	for r in rows:
		out += b'\xd1' + b''.join(enc(v) for (typeinfo, enc), v in zip(cols, r))
	return out, len(rows)


class Session(socketserver.BaseRequestHandler):
	def handle(self):
		self.packet_size, self.login_db, self.db, self.con = 4096, None, None, None
		try:
			while True:
				kind, status, data = self.read_message()
				if kind is None:
					return
				if status & 0x18 and self.db != self.login_db:
					self.use(self.login_db)
				if kind == 0x12:
					self.send(self.prelogin())
				elif kind == 0x10:
					reply, ok = self.login(data)
					self.send(reply)
					if not ok:
						return
				elif kind == 0x01:
					self.send(self.batch(data[struct.unpack_from('<I', data)[0]:].decode('utf-16-le'))[0] + done())
				elif kind == 0x03:
					self.send(self.rpc(data))
				elif kind == 0x06:
					self.send(done(0x20))
				else:
					self.send(error(8009, 'Request type 0x%02X is not supported.' % kind) + done(2))
		except (ConnectionError, OSError):
			pass
		finally:
			if self.con:
				self.con.close()

	def recv(self, n):
		buf = b''
		while len(buf) < n:
			chunk = self.request.recv(n - len(buf))
			if not chunk:
				raise ConnectionError()
			buf += chunk
		return buf

	def read_message(self):
		data, first = b'', None
		while True:
			try:
				head = self.recv(8)
			except ConnectionError:
				return None, 0, b''
			kind, status, length = struct.unpack('>BBH', head[:4])
			first = first if first is not None else status
			data += self.recv(length - 8)
			if status & 1:
				return kind, first, data

	def send(self, payload):
		size = self.packet_size - 8
		chunks = [payload[i:i + size] for i in range(0, len(payload), size)] or [b'']
		for i, chunk in enumerate(chunks):
			last = i == len(chunks) - 1
			self.request.sendall(struct.pack('>BBHHBB', 4, 1 if last else 0, len(chunk) + 8, 0, (i + 1) % 256, 0) + chunk)

	def prelogin(self):
		options = [(0, bytes([11, 0, 0x08, 0x34, 0, 0])), (1, b'\x02'), (2, b'\x00'), (3, b''), (4, b'\x00')]
		head, body, offset = b'', b'', 5 * len(options) + 1
		for opt, value in options:
			head += struct.pack('>BHH', opt, offset + len(body), len(value))
			body += value
		return head + b'\xff' + body

	def login(self, b):
		def field(at):
			off, n = struct.unpack_from('<HH', b, at)
			return b[off:off + 2 * n]
		packet_size = struct.unpack_from('<I', b, 8)[0]
		user = field(40).decode('utf-16-le')
		password = bytes((((c ^ 0xA5) & 0x0F) << 4) | ((c ^ 0xA5) >> 4) for c in field(44)).decode('utf-16-le')
		dbname = field(68).decode('utf-16-le') or 'master'
		if user.lower() != OPTS.user.lower() or password != OPTS.password:
			return error(18456, "Login failed for user '%s'." % user, 14) + done(2), False
		db = find_db(dbname)
		if db is None:
			return error(4060, 'Cannot open database "%s" requested by the login. The login failed.' % dbname, 11) + done(2), False
		self.login_db = db
		self.use(db)
		if packet_size:
			self.packet_size = packet_size
		ack = b'\x01' + bytes([0x74, 0, 0, 4]) + bvarchar('Microsoft SQL Server') + bytes([11, 0, 0x08, 0x34])
		return (envchange(1, db, 'master') + envchange(2, 'us_english', '') + envchange(7, COLLATION, b'')
			+ envchange(4, str(self.packet_size), '4096') + token(0xAD, ack) + done()), True

	def use(self, db):
		if self.con:
			self.con.close()
		self.db = db
		self.con = sqlite3.connect(os.path.join(OPTS.data, db + '.db'), isolation_level=None, timeout=30)
		self.con.create_function('DB_NAME', 0, lambda: self.db)
		self.con.create_function('HAS_DBACCESS', 1, lambda name: 1 if find_db(name or '') else 0)

	def batch(self, sql, params=None, tok=0xFD):
		"""Runs the statements of a batch; returns their tokens, each closed with tok, and whether one failed."""
		out = b''
		for stmt in split_statements(sql):
			try:
				out += self.statement(stmt.strip(), params or {}, tok)
			except (SqlError, sqlite3.Error) as e:
				e = e if isinstance(e, SqlError) else sqlite_error(e)
				return out + error(e.number, str(e)) + done(3, tok=tok), True
		return out, False

	def statement(self, stmt, params, tok):
		m = re.match(r'(?is)(CREATE\s+DATABASE|USE)\s+(\[[^\]]+\]|"[^"]+"|[^\s;(]+)', stmt)
		if m and m.group(1).upper() == 'USE':
			name = find_db(unquote(m.group(2)))
			if name is None:
				raise SqlError(911, "Database '%s' does not exist. Make sure that the name is entered correctly." % unquote(m.group(2)))
			old = self.db
			self.use(name)
			return envchange(1, name, old) + done(1, tok=tok)
		if m:
			name = unquote(m.group(2))
			with create_lock:
				if find_db(name) is not None:
					raise SqlError(1801, "Database '%s' already exists. Choose a different database name." % name)
				open(os.path.join(OPTS.data, name + '.db'), 'ab').close()
			return done(1, tok=tok)
		if not stmt or re.match(r'(?i)SET\s', stmt):
			return done(1, tok=tok)
		sql = translate(stmt)
		if 'sysdatabases' in sql:
			self.con.execute('CREATE TEMP TABLE IF NOT EXISTS sysdatabases(name TEXT COLLATE NOCASE, dbid INTEGER, database_id INTEGER)')
			self.con.execute('DELETE FROM temp.sysdatabases')
			self.con.executemany('INSERT INTO temp.sysdatabases VALUES (?, ?, ?)', [(n, i + 1, i + 1) for i, n in enumerate(databases())])
		cur = self.con.execute(sql, params)
		if cur.description:
			out, n = result_set(cur)
			return out + done(1, n, 0xC1, tok)
		if re.match(r'(?i)(INSERT|UPDATE|DELETE)\b', stmt):
			return done(1, cur.rowcount, 0xC3, tok)
		return done(1, tok=tok)

	def rpc(self, b):
		p = struct.unpack_from('<I', b)[0]
		if struct.unpack_from('<H', b, p)[0] == 0xFFFF:
			proc = struct.unpack_from('<H', b, p + 2)[0]
			p += 4
		else:
			n = struct.unpack_from('<H', b, p)[0]
			proc = b[p + 2:p + 2 + 2 * n].decode('utf-16-le').lower()
			p += 2 + 2 * n
		p += 2
		values, named = [], {}
		try:
			if proc not in (10, 'sp_executesql'):
				raise SqlError(2812, "Could not find stored procedure '%s'." % proc)
			while p < len(b):
				n = b[p]
				name = b[p + 1:p + 1 + 2 * n].decode('utf-16-le')
				value, p = read_value(b, p + 2 + 2 * n)
				values.append(value)
				if name:
					named[name.lstrip('@')] = value
		except SqlError as e:
			return error(e.number, str(e)) + done(2, tok=0xFE)
		out, failed = self.batch(values[0] or '', named, 0xFF)
		return out + b'\x79' + struct.pack('<i', int(failed)) + done(2 if failed else 0, tok=0xFE)


def main():
	global OPTS
	ap = argparse.ArgumentParser(description='SQL Server stand-in (TDS over TCP, SQLite storage)')
	ap.add_argument('--port', type=int, default=1433)
	ap.add_argument('--data', required=True)
	ap.add_argument('--user', default='sa')
	ap.add_argument('--password', default='')
	OPTS = ap.parse_args()
	os.makedirs(OPTS.data, exist_ok=True)
	open(os.path.join(OPTS.data, 'master.db'), 'ab').close()
	socketserver.ThreadingTCPServer.allow_reuse_address = True
	socketserver.ThreadingTCPServer.daemon_threads = True
	server = socketserver.ThreadingTCPServer(('127.0.0.1', OPTS.port), Session)
	print('listening on 127.0.0.1:%d' % server.server_address[1], flush=True)
	server.serve_forever()


if __name__ == '__main__':
	main()
