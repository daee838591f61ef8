#!/usr/bin/env python3
"""Writes the placeholder movies PaKilled.xnb and GameEnding.xnb beside this script.

The real movies are missing. Each placeholder is an .xnb read by the Video stand-in's
VideoReader (stubs/Video.cs): width, height and duration in milliseconds, nothing else.
"""
import os, struct

READER = "Microsoft.Xna.Framework.Media.VideoReader, BirdAssassin"
MOVIES = {"PaKilled": (1280, 720, 3000), "GameEnding": (1280, 720, 3000)}

def string7(text):
    data = text.encode("utf-8")
    return bytes([len(data)]) + data  # names here are shorter than 128 bytes

for name, (width, height, duration) in MOVIES.items():
    body = b"\x01" + string7(READER) + struct.pack("<i", 0) + b"\x00"  # one reader, no shared resources
    body += b"\x01" + struct.pack("<iii", width, height, duration)      # the object, read by reader 1
    header = b"XNBd" + bytes([5, 0])
    data = header + struct.pack("<i", len(header) + 4 + len(body)) + body
    with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), name + ".xnb"), "wb") as f:
        f.write(data)
