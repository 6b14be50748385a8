#!/usr/bin/env python3
"""Stand-in for Microsoft SQL Server, as reached by System.Data.SqlClient over TCP (TDS 7.4).

It speaks the part of the TDS protocol that Mono's SqlClient uses: PRELOGIN (no encryption), LOGIN7 with
SQL authentication against the one login given at start, SQL batches, RPC sp_executesql with nvarchar
parameters (SqlClient sends every string so); it answers with result sets of nvarchar columns, row counts
and errors carrying SQL Server's numbers.
Each database is an SQLite file <name>.db in the data folder; SQLite runs each statement as it comes
(it reads [bracket] quoting and @name parameters itself), with master..sysdatabases as a temporary table.
CREATE DATABASE (file clauses taken as given) and USE are handled here.

    python3 tds_server.py --data DIR [--port 1433] [--user sa] [--password secret]

Port 0 picks a free port; the port in use is printed on the first line of stdout.
"""
import argparse, os, re, socketserver, sqlite3, struct, threading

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


def sqlite_error(e):
	"""A missing table (a database without DIAGRAMS) as SQL Server reports it; any other error by its text."""
	m = re.search(r'no such table: (?:\w+\.)?(\S+)', str(e))
	if m:
		return SqlError(208, "Invalid object name '%s'." % m.group(1))
	return SqlError(50000, str(e))


def unquote(name):
	return name.strip('[]"')


def databases():
	return [f[:-3] for f in os.listdir(OPTS.data) if f.endswith('.db')]


def find_db(name):
	for n in databases():
		if n.lower() == name.lower():
			return n
	return None


def read_value(b, p):
	"""Reads TYPE_INFO and the value of one RPC parameter, an nvarchar (up to 4000 characters, else
	in PLP chunks); returns (value, new position)."""
	t = b[p]
	if t != 0xE7:
		raise SqlError(8016, 'The parameter type 0x%02X is not supported.' % t)
	maxlen = struct.unpack_from('<H', b, p + 1)[0]
	p += 8  # type, maximum length, collation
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
		n = struct.unpack_from('<H', b, p)[0]
		p += 2
		raw, p = (None, p) if n == 0xFFFF else (b[p:p + n], p + n)
	return (None if raw is None else raw.decode('utf-16-le')), p


def plp(data):
	if data is None:
		return b'\xff' * 8
	return struct.pack('<Q', len(data)) + (struct.pack('<I', len(data)) + data if data else b'') + b'\0' * 4


def result_set(cur):
	"""Every column as nvarchar(max): the project selects only names and diagram XML."""
	rows = cur.fetchall()
	out = b'\x81' + struct.pack('<H', len(cur.description))
	for desc in cur.description:
		out += struct.pack('<IH', 0, 1) + bytes([0xE7, 0xFF, 0xFF]) + COLLATION + bvarchar(desc[0])
	for r in rows:
		out += b'\xd1' + b''.join(plp(None if v is None else str(v).encode('utf-16-le')) for v in r)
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

	def batch(self, sql, params=None, tok=0xFD):
		"""Runs a batch of one statement; returns its tokens, closed with tok, and whether it failed."""
		try:
			return self.statement(sql.strip(), params or {}, tok), False
		except (SqlError, sqlite3.Error) as e:
			e = e if isinstance(e, SqlError) else sqlite_error(e)
			return error(e.number, str(e)) + done(3, tok=tok), True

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
		sql = re.sub(r'(?i)\bmaster\s*\.\s*\.\s*sysdatabases\b', 'sysdatabases', stmt)
		if 'sysdatabases' in sql:
			self.con.execute('CREATE TEMP TABLE IF NOT EXISTS sysdatabases(name TEXT COLLATE NOCASE)')
			self.con.execute('DELETE FROM temp.sysdatabases')
			self.con.executemany('INSERT INTO temp.sysdatabases VALUES (?)', [(n,) for n in databases()])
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
