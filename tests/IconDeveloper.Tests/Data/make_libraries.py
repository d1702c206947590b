#!/usr/bin/env python3
"""Writes the icon library test files of this folder (run it here; the outputs are committed).

icons.icl      16-bit NE icon library: "Sun" (16x16 4-bit, 16x16 24-bit) and id 2 (16x16 1-bit).
icons64.dll    PE32+ DLL: "APPLE" (16x16 32-bit, 16x16 8-bit, 16x16 4-bit) and id 7
               (32x32 1-bit, 256x256 PNG-compressed); built from a resource script with
               mingw-w64 windres and ld (apt-get install binutils-mingw-w64; cpp preprocesses).
noicons32.dll  PE32 DLL holding only a string table.
Every image: left half red, right half blue (black at 1 bit), the top-left 4x4 pixels transparent.
"""
import os, struct, subprocess, tempfile, zlib

RED, BLUE = (255, 0, 0), (0, 0, 255)


def pixel(x, y, w):
    return None if x < 4 and y < 4 else (RED if x < w // 2 else BLUE)


def bmp_entry(w, h, bpp):
    palette = ([(0, 0, 0), RED, BLUE] + [(0, 0, 0)] * 253)[:1 << bpp] if bpp <= 8 else []
    rows, mask = b"", b""
    for y in reversed(range(h)):
        bits, row = [], b""
        for x in range(w):
            c = pixel(x, y, w) or (0, 0, 0)
            if bpp <= 8:
                bits.append(palette.index(c) if c in palette else 0)
            elif bpp == 24:
                row += bytes((c[2], c[1], c[0]))
            else:
                row += bytes((c[2], c[1], c[0], 255 if pixel(x, y, w) else 0))
        if bpp <= 8:
            value = 0
            for b in bits:
                value = value << bpp | b
            row = value.to_bytes(w * bpp // 8, "big")
        rows += row + b"\0" * (-len(row) % 4)
        m = 0
        for x in range(w):
            m = m << 1 | (pixel(x, y, w) is None)
        m = m.to_bytes(w // 8, "big")
        mask += m + b"\0" * (-len(m) % 4)
    header = struct.pack("<IiiHHIIiiII", 40, w, 2 * h, 1, bpp, 0, len(rows) + len(mask), 0, 0, 0, 0)
    return header + b"".join(bytes((b, g, r, 0)) for r, g, b in palette) + rows + mask


def png_entry(w, h):
    raw = b"".join(b"\0" + b"".join(bytes(pixel(x, y, w) or (0, 0, 0)) + (b"\xff" if pixel(x, y, w) else b"\0")
                                    for x in range(w)) for y in range(h))
    chunk = lambda t, d: struct.pack(">I", len(d)) + t + d + struct.pack(">I", zlib.crc32(t + d))
    return (b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", w, h, 8, 6, 0, 0, 0))
            + chunk(b"IDAT", zlib.compress(raw, 9)) + chunk(b"IEND", b""))


def image(w, bpp):
    return (w, bpp, png_entry(w, w) if w == 256 else bmp_entry(w, w, bpp))


def ico(images):
    out, offset = struct.pack("<HHH", 0, 1, len(images)), 6 + 16 * len(images)
    for w, bpp, data in images:
        out += struct.pack("<BBBBHHII", w & 255, w & 255, (1 << bpp) & 255 if bpp <= 8 else 0, 0, 1, bpp, len(data), offset)
        offset += len(data)
    return out + b"".join(d for _, _, d in images)


def group(images, first_id):
    out = struct.pack("<HHH", 0, 1, len(images))
    for i, (w, bpp, data) in enumerate(images):
        out += struct.pack("<BBBBHHIH", w & 255, w & 255, (1 << bpp) & 255 if bpp <= 8 else 0, 0, 1, bpp, len(data), first_id + i)
    return out


def ne(groups):
    """groups: list of (name or int id, images). NE header at 0x40, resource table right after it."""
    shift, icons, grps = 4, [], []
    for name, images in groups:
        grps.append((name, group(images, len(icons) + 1)))
        icons += [d for _, _, d in images]
    table_size = 2 + 8 + 12 * len(icons) + 8 + 12 * len(grps) + 2
    names = b"".join(bytes((len(n),)) + n.encode() for n, _ in grps if isinstance(n, str)) + b"\0"
    resident = b"\x07TESTICL\0\0\0"
    tables = 0x40 + table_size + len(names)               # resident names, then module refs etc.
    data_start = (0x40 + tables + len(resident) + 2 + 15) // 16 * 16
    blocks, entries, pos = b"", [], data_start
    for d in icons + [g for _, g in grps]:
        d += b"\0" * (-len(d) % 16)
        entries.append((pos >> shift, len(d) >> shift))
        blocks += d
        pos += len(d)
    rt = struct.pack("<H", shift) + struct.pack("<HHI", 0x8003, len(icons), 0)
    for i in range(len(icons)):
        rt += struct.pack("<HHHHHH", *entries[i], 0x1C10, 0x8000 | (i + 1), 0, 0)
    rt += struct.pack("<HHI", 0x800E, len(grps), 0)
    name_pos = table_size
    for i, (n, g) in enumerate(grps):
        if isinstance(n, str):
            rid, name_pos = name_pos, name_pos + 1 + len(n)
        else:
            rid = 0x8000 | n
        rt += struct.pack("<HHHHHH", *entries[len(icons) + i], 0x1C30, rid, 0, 0)
    rt += b"\0\0" + names
    res_off = 0x40
    header = struct.pack("<2sBBHHIHHHHIIHHHHHHHHIHHHBB8x", b"NE", 5, 10, tables + len(resident), 2, 0, 0x8000, 0, 0, 0,
                         0, 0, 0, 0, 0, res_off, res_off, tables, tables + len(resident), tables + len(resident),
                         0, 0, shift, len(entries), 2, 0)
    header = header[:0x3E] + struct.pack("<H", 0x030A)
    out = b"MZ" + b"\0" * 0x3A + struct.pack("<I", 0x40) + header + rt + resident + b"\0\0"
    return out + b"\0" * (data_start - len(out)) + blocks


def pe(rc, name, target):
    with tempfile.TemporaryDirectory() as tmp:
        for file, data in rc[1].items():
            open(os.path.join(tmp, file), "wb").write(data)
        open(os.path.join(tmp, "res.rc"), "w").write(rc[0])
        subprocess.run([target + "-windres", "--preprocessor=cpp", "res.rc", "-O", "coff", "-o", "res.o"], cwd=tmp, check=True)
        subprocess.run([target + "-ld", "--dll", "-e", "0", "-s", "-o", os.path.abspath(name), os.path.join(tmp, "res.o")], check=True)


sun = [image(16, 4), image(16, 24)]
moon = [image(16, 1)]
apple = [image(16, 32), image(16, 8), image(16, 4)]
seven = [image(32, 1), image(256, 32)]
open("icons.icl", "wb").write(ne([("Sun", sun), (2, moon)]))
pe(('APPLE ICON "apple.ico"\n7 ICON "seven.ico"\n', {"apple.ico": ico(apple), "seven.ico": ico(seven)}),
   "icons64.dll", "x86_64-w64-mingw32")
pe(('STRINGTABLE\nBEGIN\n 1 "no icons here"\nEND\n', {}), "noicons32.dll", "i686-w64-mingw32")
