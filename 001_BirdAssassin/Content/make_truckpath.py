#!/usr/bin/env python3
"""Writes TruckPath.dat, the map road that cForm_Map.Load reads: records of two Int32 points, of
which the map keeps the first. The real file is missing; this is its plainest working form, a
straight road from stop to stop that reaches the gun mart and each round sign (the rounds'
MapPosition) at the path index cForm_Map.RoundIndexes gives for it."""
import os, struct

# (path index, point): RoundIndexes with the gun mart button and the MapPosition of rounds 0-9.
STOPS = [(2, (220, 32)), (30, (99, 215)), (74, (92, 425)), (111, (275, 512)), (170, (290, 214)),
         (224, (494, 219)), (262, (565, 42)), (344, (723, 205)), (412, (972, 126)),
         (461, (1051, 285)), (501, (1019, 499))]

points = [(220, 28), (220, 30)]
for (i0, (x0, y0)), (i1, (x1, y1)) in zip(STOPS, STOPS[1:]):
    for step in range(i1 - i0):
        t = step / (i1 - i0)
        points.append((round(x0 + (x1 - x0) * t), round(y0 + (y1 - y0) * t)))
points += [(1019, 499), (1019, 501), (1019, 503)]  # the map samples two points ahead of the truck

with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "TruckPath.dat"), "wb") as f:
    for x, y in points:
        f.write(struct.pack("<iiii", x, y, x, y))
