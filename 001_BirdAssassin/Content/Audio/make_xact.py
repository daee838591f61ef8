#!/usr/bin/env python3
"""Placeholder audio for the game's missing sound art: writes SILENT XACT 3 files.

The real XACT project (sounds, music, speech) is missing, so this script writes,
beside itself, the three files that cAudioManager loads at start:

    Bird_Assassin.w.xgs   settings: categories Global, Default, Music, Speech
    Wave Bank.w.xwb       wave bank "Wave Bank": one silent wave
                          (PCM 16-bit mono 22050 Hz, 0.25 s)
    Sound Bank.w.xsb      sound bank "Sound Bank": one cue for each name in CUES

Each cue plays the silent wave once (no loop), so it ends by itself and
Cue.IsStopped turns true.  Category rule, kept simple on purpose:
    Music   names starting with Music_, bg_, Boss_Music, GunMart_Music, smooth
            (smooth and smooth_fill are cMusicPlayer's two cues)
    Speech  names starting with player_Game_, num_, And_Dex, Promotion_
            (the player's spoken lines, cPhraseSpeaker's num_*_Dex and And_Dex)
    Default everything else
Replace these files with a real XACT build when the audio exists.

The layout is what MonoGame 3.8's readers parse (Audio/Xact/AudioEngine.cs,
WaveBank.cs, SoundBank.cs, XactSound.cs, AudioCategory.cs): little-endian,
Windows XACT 3 (content version 46; formats XGS 42, XSB 43, XWB 46/44).
Fields MonoGame skips (CRC, timestamps, name hash tables) are written as 0 or
0xFFFFFFFF ("absent").  Standard library only; run: python3 make_xact.py
"""
import os
import struct

# Every cue name the code can play (001_BirdAssassin/src and 002_GameEngine/src:
# AudioManager.Play/PlayQuick/PlayDelayed/Stop, ButtonSelectedCueName,
# SetButtonNavigateSound, cMusicPlayer, and every name cPhraseSpeaker can build).
CUES = [
    "And_Dex", "Body_Hit", "Boss_Music", "GunMart_Music",
    "Music_Credits", "Music_Map", "Music_Menu", "Music_Player_Dead",
    "Music_RoundReview", "Music_Texas", "Music_TruckChase",
    "Promotion_ISAWG", "Promotion_Storm", "Promotion_WhatThe",
    "Tink", "Woman_crying_01", "bg_Woods",
    "fx_Auto_DirtRoad", "fx_Auto_Revs", "fx_Auto_Starts", "fx_Auto_honk",
    "fx_Bear_Trap_Trip", "fx_Bird_Chicken_Boss", "fx_Bird_Chicken_Boss_Charge",
    "fx_Bird_Chicken_Boss_Death", "fx_Bird_Chicken_Shot", "fx_Bird_Chicken_normal",
    "fx_Bird_Duck_normal", "fx_Bird_Goose_Death", "fx_Bird_Ostrich_Normal",
    "fx_Bird_Owl_normal", "fx_Bird_Pigeon_Normal", "fx_Bird_Suicide_Chicken_1",
    "fx_Bird_Suicide_Chicken_2", "fx_Bird_Suicide_Chicken_3", "fx_Bird_Turkey_Death",
    "fx_Bird_Turkey_normal", "fx_BossChickenHop_01", "fx_DirtAttack",
    "fx_EatingSound", "fx_Equip_Weapon", "fx_Error", "fx_Explode_A",
    "fx_Item_Locked", "fx_Jump", "fx_Menu_LeftRight", "fx_Menu_Select",
    "fx_Menu_UpDown", "fx_Mushroom_pickup", "fx_Purchase_Register",
    "fx_Rifle_shoot", "fx_ShotGun_Shoot", "fx_Shot_Can", "fx_Tire_Skid",
    "fx_WingFlap", "fx_bush_shaking", "fx_car_crash", "fx_coin_drop",
    "fx_health_Jug", "fx_metal_tink",
    "num_eight_Dex", "num_eighteen_Dex", "num_eighty_Dex", "num_eleven_Dex",
    "num_fifteen_Dex", "num_fifty_Dex", "num_five_Dex", "num_four_Dex",
    "num_fourteen_Dex", "num_fourty_Dex", "num_hundred_Dex", "num_nine_Dex",
    "num_nineteen_Dex", "num_ninety_Dex", "num_one_Dex", "num_seven_Dex",
    "num_seventeen_Dex", "num_seventy_Dex", "num_six_Dex", "num_sixteen_Dex",
    "num_sixty_Dex", "num_ten_Dex", "num_thirteen_Dex", "num_thirty_Dex",
    "num_thousand_Dex", "num_three_Dex", "num_twelve_Dex", "num_twenty_Dex",
    "num_two_Dex", "num_zero_Dex",
    "player_Game_DyingLastWords", "player_Game_GunMart",
    "player_Game_GunMart_Duplicate", "player_Game_Injury",
    "player_Game_Injury_Bush", "player_Game_Injury_Flying", "player_Game_NoTruck",
    "player_Game_Phrases_Chicken", "player_Game_Phrases_FirstTerrorist",
    "player_Game_Phrases_KillsBigBird", "player_Game_Phrases_KillsBird",
    "player_Game_Phrases_KillsChickenBoss", "player_Game_Phrases_KillsExplodingBird",
    "player_Game_Phrases_OstrichMenu", "player_Game_Phrases_SeesBoss",
    "player_Game_SeesOstrichBoss", "player_Game_TruckChase", "player_Menu_Phrases",
    "smooth", "smooth_fill", "wife_PlayerDeath", "wife_PlayerReturn",
]

CATEGORIES = ["Global", "Default", "Music", "Speech"]   # index = category id
MUSIC = ("Music_", "bg_", "Boss_Music", "GunMart_Music", "smooth")
SPEECH = ("player_", "wife_", "num_", "And_Dex", "Promotion_")

WAVE_BANK_NAME = "Wave Bank"
SOUND_BANK_NAME = "Sound Bank"
RATE, SAMPLES = 22050, 5512          # 16-bit mono, 0.25 s of silence
CONTENT_VERSION = 46                 # XACT 3 tool/content version
PLATFORM_WINDOWS = 1
NONE = 0xFFFFFFFF                    # offset of a table that is absent


def category_of(name):
    if name.startswith(MUSIC):
        return "Music"
    if name.startswith(SPEECH):
        return "Speech"
    return "Default"


def name64(text):
    return text.encode("ascii").ljust(64, b"\0")


def make_xgs():
    # Category: max instances (0xFF = no limit), fade in/out ms, instance flags,
    # parent category (0xFFFF = none; MonoGame skips it), volume byte (0xB4 = 0 dB),
    # visibility (1 = background music, 2 = public).
    cats = b"".join(struct.pack("<BHHBHBB", 0xFF, 0, 0, 0, 0xFFFF if i == 0 else 0, 0xB4,
                                2 | (1 if c == "Music" else 0))
                    for i, c in enumerate(CATEGORIES))
    cat_names = b"".join(c.encode("ascii") + b"\0" for c in CATEGORIES)
    # Cue-instance variables read by Cue.Apply3D (flags: 1 public, 4 cue instance, 8 reserved).
    variables = [("Distance", 0.0, 0.0, 3.4028235e38), ("OrientationAngle", 0.0, 0.0, 180.0)]
    vars_ = b"".join(struct.pack("<Bfff", 0x0D, i, lo, hi) for _, i, lo, hi in variables)
    var_names = b"".join(n.encode("ascii") + b"\0" for n, *_ in variables)

    header_size = 77
    cats_off = header_size
    vars_off = cats_off + len(cats)
    cat_names_off = vars_off + len(vars_)
    var_names_off = cat_names_off + len(cat_names)
    header = struct.pack(
        "<4sHHHIIB" "HHHHHHH" "IIIIIIIIIII",
        b"XGSF", CONTENT_VERSION, 42, 0, 0, 0, PLATFORM_WINDOWS,
        len(CATEGORIES), len(variables), 0, 0, 0, 0, 0,   # no RPC curves, no DSP presets
        cats_off, vars_off, NONE, NONE, NONE, NONE,       # name index tables: not read
        cat_names_off, var_names_off, NONE, NONE, NONE)   # RPC, DSP presets, DSP params
    assert len(header) == header_size
    return header + cats + vars_ + cat_names + var_names


def make_xwb():
    data = bytes(SAMPLES * 2)
    # Mini wave format: tag 0 = PCM (bits 0-1), channels (2-4), rate (5-22),
    # block align (23-30), bit 31 set = 16-bit samples.
    fmt = 0 | (1 << 2) | (RATE << 5) | (2 << 23) | (1 << 31)
    bank_data = struct.pack("<II64sIIIIQ", 0, 1, name64(WAVE_BANK_NAME),
                            24, 64, 4, 0, 0)       # in-memory bank, no entry names
    entry = struct.pack("<IIIIII", SAMPLES << 4, fmt, 0, len(data), 0, 0)
    bank_off = 52                                   # 'WBND', version, header version, 5 segments
    entry_off = bank_off + len(bank_data)
    wave_off = entry_off + len(entry)               # already 4-byte aligned
    segments = [(bank_off, len(bank_data)), (entry_off, len(entry)),
                (wave_off, 0), (wave_off, 0),       # seek tables, entry names: empty
                (wave_off, len(data))]
    header = struct.pack("<4sII", b"WBND", CONTENT_VERSION, 44)
    header += b"".join(struct.pack("<II", o, n) for o, n in segments)
    assert len(header) == bank_off
    return header + bank_data + entry + data


def make_xsb():
    cues = sorted(CUES)
    used = [c for c in CATEGORIES if any(category_of(n) == c for n in cues)]
    header_size = 74 + 64                           # fixed header + bank name
    wb_names_off = header_size
    sounds_off = wb_names_off + 64
    # Simple sound: flags 0 (one track, no clips), category, volume 0xB4 (0 dB),
    # pitch 0, priority 0, entry length, track 0 of wave bank 0.
    sound_of = {}
    sounds = b""
    for c in used:
        sound_of[c] = sounds_off + len(sounds)
        sounds += struct.pack("<BHBhBHHB", 0, CATEGORIES.index(c), 0xB4, 0, 0, 12, 0, 0)
    simple_off = sounds_off + len(sounds)
    simple = b"".join(struct.pack("<BI", 0, sound_of[category_of(n)]) for n in cues)
    names_off = simple_off + len(simple)
    names = b"".join(n.encode("ascii") + b"\0" for n in cues)
    header = struct.pack(
        "<4sHHHIIB" "HHHHBHHH" "IIIIIIIIII",
        b"SDBK", CONTENT_VERSION, 43, 0, 0, 0, PLATFORM_WINDOWS,
        len(cues), 0, 0xFFFF, len(cues), 1, len(used), len(names), 0,
        simple_off, NONE, names_off, NONE, NONE, NONE,   # no complex cues, variations, transitions
        wb_names_off, NONE, NONE, sounds_off)            # name hash tables: not read
    assert len(header) == 74
    return header + name64(SOUND_BANK_NAME) + name64(WAVE_BANK_NAME) + sounds + simple + names


def main():
    here = os.path.dirname(os.path.abspath(__file__))
    for fname, data in (("Bird_Assassin.w.xgs", make_xgs()),
                        ("Wave Bank.w.xwb", make_xwb()),
                        ("Sound Bank.w.xsb", make_xsb())):
        with open(os.path.join(here, fname), "wb") as f:
            f.write(data)
        print("wrote %s (%d bytes)" % (fname, len(data)))
    for c in CATEGORIES[1:]:
        print("%-7s %d cues" % (c, sum(category_of(n) == c for n in CUES)))


if __name__ == "__main__":
    main()
