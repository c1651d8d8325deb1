#!/usr/bin/python3
"""Stand-in for the catalogue's FTP server: pyftpdlib serving one folder on 127.0.0.1 to one user,
and read-only to anonymous users (the program reads the catalogue before anyone signs in).

Usage: ftpserver.py FOLDER PORT USER PASSWORD
"""
import sys

from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer

folder, port, user, password = sys.argv[1], int(sys.argv[2]), sys.argv[3], sys.argv[4]
authorizer = DummyAuthorizer()
authorizer.add_user(user, password, folder, perm="elradfmwMT")
authorizer.add_anonymous(folder)
FTPHandler.authorizer = authorizer
FTPServer(("127.0.0.1", port), FTPHandler).serve_forever()
