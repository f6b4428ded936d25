#!/usr/bin/env python3
# Writes the blank placeholder XACT files that Sound.cs loads (XACT itself cannot run here):
# snd.xgs (engine settings: categories Global, Default, Music), "Sound Bank.xsb" (one simple cue
# per sound name, each playing its own wave) and "Wave Bank.xwb" (in-memory bank of 0.1 s silent
# 16-bit mono PCM waves at 22050 Hz). Layouts follow the XACT 3 formats MonoGame's AudioEngine,
# SoundBank and WaveBank read. CRCs are left 0 (MonoGame does not check them).
# Run from this folder: python3 make_blank_xact.py
import struct

CUES = ["click", "error", "sample1", "sample2", "sample3", "win1", "win2"]
CATEGORIES = ["Global", "Default", "Music"]
RATE, SAMPLES = 22050, 2205
WAVE_BANK, SOUND_BANK = b"Wave Bank", b"Sound Bank"
VOLUME_0DB = 0xB4  # XACT's volume byte for 0 dB


def name64(name):
    return name.ljust(64, b"\0")


def xgs():
    names = b"".join(c.encode() + b"\0" for c in CATEGORIES)
    cats_offset = 77
    names_offset = cats_offset + 10 * len(CATEGORIES)
    head = struct.pack("<4sHHHIIB", b"XGSF", 46, 42, 0, 0, 0, 1)
    head += struct.pack("<7H", len(CATEGORIES), 0, 0, 0, 0, 0, 0)
    head += struct.pack("<11I", cats_offset, 0, 0, 0, 0, 0, names_offset, 0, 0, 0, 0)
    # category: max instances (0xff: no limit), fade in, fade out, instance flags, parent, volume, public
    cats = b"".join(struct.pack("<BHHBHBB", 0xFF, 0, 0, 0, 0xFFFF if i == 0 else 0, VOLUME_0DB, 2)
                    for i in range(len(CATEGORIES)))
    return head + cats + names


def xsb():
    names = b"".join(c.encode() + b"\0" for c in CUES)
    wb_names = 138
    cues = wb_names + 64
    cue_names = cues + 5 * len(CUES)
    sounds = cue_names + len(names)
    head = struct.pack("<4sHHHIIB", b"SDBK", 46, 43, 0, 0, 0, 1)
    head += struct.pack("<HHHHBHHH", len(CUES), 0, 0xFFFF, len(CUES), 1, len(CUES), len(names), 0)
    head += struct.pack("<10I", cues, 0, cue_names, 0, 0, 0, wb_names, 0, 0, sounds)
    head += name64(SOUND_BANK)
    simple = b"".join(struct.pack("<BI", 4, sounds + 12 * i) for i in range(len(CUES)))
    # simple sound: flags, category (1: Default), volume, pitch, priority, filter, track, wave bank
    snd = b"".join(struct.pack("<BHBhBHHB", 0, 1, VOLUME_0DB, 0, 0, 0, i, 0) for i in range(len(CUES)))
    return head + name64(WAVE_BANK) + simple + names + snd


def xwb():
    count, size = len(CUES), SAMPLES * 2
    data_offset, meta_offset = 52, 52 + 96
    wave_offset = meta_offset + 24 * count
    wave_offset += -wave_offset % 2048
    # mini format: PCM (0), 1 channel, rate, block align 2, 16-bit
    fmt = 0 | (1 << 2) | (RATE << 5) | (2 << 23) | (1 << 31)
    head = struct.pack("<4sII", b"WBND", 46, 44)
    segments = [(data_offset, 96), (meta_offset, 24 * count), (0, 0), (0, 0), (wave_offset, size * count)]
    head += b"".join(struct.pack("<II", o, l) for o, l in segments)
    bank = struct.pack("<II64sIIIIQ", 0, count, name64(WAVE_BANK), 24, 0, 4, 0, 0)
    meta = b"".join(struct.pack("<IIIIII", SAMPLES << 4, fmt & 0xFFFFFFFF, i * size, size, 0, 0)
                    for i in range(count))
    body = head + bank + meta
    return body + b"\0" * (wave_offset - len(body)) + b"\0" * (size * count)


for file, make in (("snd.xgs", xgs), ("Sound Bank.xsb", xsb), ("Wave Bank.xwb", xwb)):
    with open(file, "wb") as f:
        f.write(make())
