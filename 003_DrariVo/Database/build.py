#!/usr/bin/env python3
"""Builds CompleteDatabase.zip, the signature database the program installs from beside itself on
its first scan (Ghf.zhy.Ah1 extracts it with its RAR reader into the database folder).

The archive holds completedatabase.db: the tables the scan engine's loaders read, empty (no
signatures are shipped), and databasedetails with the database's date and version. It is a RAR
archive (version 4, stored, not packed), as the program's reader expects, under the .zip name the
program looks for. Run it again after changing a table: python3 build.py
"""
import os, sqlite3, struct, tempfile, zlib

HERE = os.path.dirname(os.path.abspath(__file__))
VERSION, DATE = 1, '2026-01-01 00:00:00'
NUMBER_TABLES = ['FilePaths', 'Folders', 'Md5', 'FileSignature', 'DigSign', 'SetupSign']
TEXT_TABLES = ['Cookies', 'Registry', 'StrSetupSign', 'FilePathFIX']


def database():
    path = os.path.join(tempfile.mkdtemp(), 'completedatabase.db')
    db = sqlite3.connect(path)
    db.execute('create table spywaremaster (A varchar, L integer, C integer, N varchar, I integer primary key)')
    for table in NUMBER_TABLES:
        db.execute('create table [%s] (I integer, D integer)' % table)
    for table in TEXT_TABLES:
        db.execute('create table [%s] (I integer, D varchar)' % table)
    db.execute('create table databasedetails (databaseDate varchar, Version integer)')
    db.execute('insert into databasedetails values (?, ?)', (DATE, VERSION))
    db.commit()
    db.close()
    with open(path, 'rb') as f:
        return f.read()


def block(head_type, flags, body):
    header = struct.pack('<BHH', head_type, flags, 7 + len(body)) + body
    return struct.pack('<H', zlib.crc32(header) & 0xFFFF) + header


def rar(name, data):
    name = name.encode('ascii')
    dos_time = (46 << 25) | (1 << 21) | (1 << 16)  # 2026-01-01 00:00:00
    file_header = struct.pack('<IIBIIBBHI', len(data), len(data), 2, zlib.crc32(data), dos_time, 20, 0x30, len(name), 0x20) + name
    return (b'Rar!\x1a\x07\x00' + block(0x73, 0, b'\0' * 6) + block(0x74, 0x8000, file_header) + data
            + block(0x7B, 0x4000, b''))


with open(os.path.join(HERE, 'CompleteDatabase.zip'), 'wb') as f:
    f.write(rar('completedatabase.db', database()))
