#!/usr/bin/env python3
# Stand-in for the licence (registration) server of the Sankey Editor, which is
# outside this program. It speaks the server's side of the protocol that
# 004_SankeyEditor/src/Register/Client.cs uses, and always refuses: it never
# answers the password with "!OK", so the client shows "Wrong server password"
# and the program stays unregistered. It hands out no keys and no hash.
#
# Start: python3 stubs/licenceserver/licence_server.py [port [address]]   (default 2317 on 127.0.0.1)

import socketserver
import struct
import sys


def write_string(sock, text):
	# System.IO.BinaryWriter.Write(string): 7-bit encoded length, then UTF-8
	data = text.encode("utf-8")
	n = len(data)
	prefix = bytearray()
	while n >= 0x80:
		prefix.append((n & 0x7F) | 0x80)
		n >>= 7
	prefix.append(n)
	sock.sendall(bytes(prefix) + data)


def read_exact(sock, n):
	data = b""
	while len(data) < n:
		chunk = sock.recv(n - len(data))
		if not chunk:
			raise EOFError("client closed the connection")
		data += chunk
	return data


class Handler(socketserver.BaseRequestHandler):
	def handle(self):
		sock = self.request
		try:
			write_string(sock, "SankeyServer")
			# BinaryWriter.Write(int) then Write(byte[]): the encrypted password
			length = struct.unpack("<i", read_exact(sock, 4))[0]
			read_exact(sock, length)
			write_string(sock, "!REFUSED")
			print("%s: password of %d bytes received, refused" % (self.client_address[0], length), flush=True)
		except (EOFError, OSError) as e:
			print("%s: %s" % (self.client_address[0], e), flush=True)


class Server(socketserver.TCPServer):
	allow_reuse_address = True


def main():
	port = int(sys.argv[1]) if len(sys.argv) > 1 else 2317
	address = sys.argv[2] if len(sys.argv) > 2 else "127.0.0.1"
	server = Server((address, port), Handler)
	print("licence server stand-in (always refuses) on %s:%d" % (address, port), flush=True)
	try:
		server.serve_forever()
	except KeyboardInterrupt:
		pass
	server.server_close()


if __name__ == "__main__":
	main()
