#!/usr/bin/env python3
"""Blank placeholders for the game's missing art.

Writes one plain PNG per texture size that ../Content.mgcb builds from this folder
(its lines "/build:Placeholders/WxH.png;Asset/Name"): a flat half-transparent grey
(RGBA 128,128,128,128), no drawing, no text. The sizes come from Content.mgcb, so
edit a size there and run this script again:

    python3 001_BirdAssassin/Content/Placeholders/make_placeholders.py

PNGs named WxH.png that Content.mgcb no longer uses are removed. Python 3 standard
library only.
"""
import os
import re
import struct
import sys
import zlib

HERE = os.path.dirname(os.path.abspath(__file__))
MGCB = os.path.join(HERE, os.pardir, "Content.mgcb")
PIXEL = bytes((128, 128, 128, 128))
BUILD = re.compile(r"^/build:Placeholders/(\d+)x(\d+)\.png;", re.MULTILINE)
NAME = re.compile(r"^(\d+)x(\d+)\.png$")


def chunk(kind, data):
    body = kind + data
    return struct.pack(">I", len(data)) + body + struct.pack(">I", zlib.crc32(body) & 0xFFFFFFFF)


def png(width, height):
    header = struct.pack(">IIBBBBB", width, height, 8, 6, 0, 0, 0)  # 8-bit RGBA
    row = b"\x00" + PIXEL * width  # filter type 0, then the pixels
    pixels = zlib.compress(row * height, 9)
    return b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", header) + chunk(b"IDAT", pixels) + chunk(b"IEND", b"")


def main():
    with open(MGCB, encoding="utf-8") as f:
        sizes = sorted({(int(w), int(h)) for w, h in BUILD.findall(f.read())})
    if not sizes:
        sys.exit("no /build:Placeholders/WxH.png lines in " + MGCB)
    wanted = set()
    for width, height in sizes:
        if not (0 < width <= 2048 and 0 < height <= 2048):
            sys.exit(f"{width}x{height}: each side must be 1..2048 (Reach profile)")
        name = f"{width}x{height}.png"
        wanted.add(name)
        data = png(width, height)
        path = os.path.join(HERE, name)
        if not os.path.exists(path) or open(path, "rb").read() != data:
            with open(path, "wb") as f:
                f.write(data)
            print("wrote", name)
    for name in sorted(os.listdir(HERE)):
        if NAME.match(name) and name not in wanted:
            os.remove(os.path.join(HERE, name))
            print("removed", name)
    print(len(sizes), "placeholder sizes")


if __name__ == "__main__":
    main()
