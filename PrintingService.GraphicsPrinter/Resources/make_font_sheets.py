#!/usr/bin/python3
# Generates the font sheets GraphicsPrinterCommandExecuter loads (embedded in
# PrintingService.GraphicsPrinter) from Debian's DejaVu Sans Mono: each sheet is one row of equal
# cells, one a character, in the order the executer gives its BitmapFont, saved as a 1-bit BMP.
# Needs python3-pil and fonts-dejavu-core. Run: /usr/bin/python3 make_font_sheets.py
import os
from PIL import Image, ImageDraw, ImageFont

FONTS = "/usr/share/fonts/truetype/dejavu/"
GLYPHS = ("ABCČĆDĐEFGHIJKLMNOPQRSŠTUVWXYZŽabcčćdđefghijklmnopqrsštuvwxyzž0123456789(){}[]/*-+=@%,.<>;':\"\\|^&!?#$`~_"
          "АБВГДЂЕЖЗИЈКЛЉМНЊОПРСТЋУФХЦЧЏШабвгдђежзијклљмнњопрстћуфхцчџш─│┌┐└┘├┤┬┴┼═║╔╗╚╝╠╣╦╩╬×✓□")
BARCODE_GLYPHS = GLYPHS[:GLYPHS.index("─")] + "─═×"
# Characters DejaVu Sans Mono lacks are taken from DejaVu Sans.
FALLBACK = "✓□"

# file: (characters, bold, cell width, cell height, threshold); the eco sheets keep only the
# darkest pixels, so their strokes are thinner and use less paper coating.
SHEETS = {
    "bitmatrix_a1_regular.bmp": (GLYPHS, False, 12, 24, 110),
    "bitmatrix_a1_bold.bmp": (GLYPHS, True, 12, 24, 110),
    "eps_condensed_regular.bmp": (GLYPHS, False, 9, 17, 110),
    "eps_condensed_bold.bmp": (GLYPHS, True, 9, 17, 110),
    "bitmatrix_eco_ex_regular.bmp": (GLYPHS, False, 12, 24, 190),
    "bitmatrix_eco_ex_bold.bmp": (GLYPHS, True, 12, 24, 190),
    "eps_condensed_eco_ex_regular.bmp": (GLYPHS, False, 9, 17, 190),
    "eps_condensed_eco_ex_bold.bmp": (GLYPHS, True, 9, 17, 190),
    "Ams100ka.bmp": (BARCODE_GLYPHS, True, 12, 24, 110),
}


def font(name, bold, size):
    return ImageFont.truetype(FONTS + name + ("-Bold" if bold else "") + ".ttf", size)


def sheet(chars, bold, width, height, threshold):
    # The size whose line height (ascent + descent) fills the cell height.
    size = height
    while sum(font("DejaVuSansMono", bold, size).getmetrics()) > height:
        size -= 1
    mono = font("DejaVuSansMono", bold, size)
    gray = Image.new("L", (width * len(chars), height), 0)
    for i, ch in enumerate(chars):
        f = mono
        if ch in FALLBACK:
            fallback_size = size
            while font("DejaVuSans", bold, fallback_size).getlength(ch) > width:
                fallback_size -= 1
            f = font("DejaVuSans", bold, fallback_size)
        # Each glyph is drawn in a cell of its own, so nothing spills into its neighbours.
        cell = Image.new("L", (width, height), 0)
        ImageDraw.Draw(cell).text(((width - f.getlength(ch)) / 2, 0), ch, fill=255, font=f)
        gray.paste(cell, (i * width, 0))
    # Black (dark) text on white.
    return gray.point(lambda v: 0 if v >= threshold else 255).convert("1")


here = os.path.dirname(os.path.abspath(__file__))
for name, spec in SHEETS.items():
    sheet(*spec).save(os.path.join(here, name))
    print(name)
