/*
 * Defines one bitmap font by cutting an embedded image into 8-by-16 pixel cells stacked in a
 * single column and binding text keys to cell indexes. The base constructor slices the image
 * first, and each AddGlyph call here then picks a slice by index and records its key, so the base
 * class can later match those keys in text. Most keys are single characters, but bracketed names
 * such as the level marker stand for glyphs that have no plain character. Every glyph here is 8
 * pixels wide.
 */
namespace PetEdit.Fonts
{
    internal class BN1Font : BitmapFont
    {
        /// <summary>
        /// The arguments are cell width 8, cell height 16, no padding between cells and line height
        /// 16, so cell n starts at y = 16n; index 95 for "A" reads the strip starting at y 1520.
        /// The highest index used is 402, so the image must hold at least 403 cells, which is 6448
        /// pixels of height, or indexing GlyphSources fails.
        /// </summary>
        internal BN1Font() : base(Properties.Resources.font_bn1, 8, 16, 0, 16)
        {
            // Special Characters
            AddGlyph(" ",  0, 8);
            AddGlyph("0",  1, 8);
            AddGlyph("1",  2, 8);
            AddGlyph("2",  3, 8);
            AddGlyph("3",  4, 8);
            AddGlyph("4",  5, 8);
            AddGlyph("5",  6, 8);
            AddGlyph("6",  7, 8);
            AddGlyph("7",  8, 8);
            AddGlyph("8",  9, 8);
            AddGlyph("9", 10, 8);
            // Bracketed names are matched as whole strings by the base class's longest-match
            // search, so text containing "[Lv.]" draws this one cell rather than five separate
            // characters.
            AddGlyph("[Lv.]", 11, 8);
            AddGlyph("[11]", 12, 8);

            // Top Stack
            AddGlyph("-", 94, 8);

            // Main Stack
            AddGlyph("A", 95, 8);
            AddGlyph("B", 96, 8);
            AddGlyph("C", 97, 8);
            AddGlyph("D", 98, 8);
            AddGlyph("E", 99, 8);
            AddGlyph("F", 100, 8);
            AddGlyph("G", 101, 8);
            AddGlyph("H", 102, 8);
            AddGlyph("I", 103, 8);
            AddGlyph("J", 104, 8);
            AddGlyph("K", 105, 8);
            AddGlyph("L", 106, 8);
            AddGlyph("M", 107, 8);
            AddGlyph("N", 108, 8);
            AddGlyph("O", 109, 8);
            AddGlyph("P", 110, 8);
            AddGlyph("Q", 111, 8);
            AddGlyph("R", 112, 8);
            AddGlyph("S", 113, 8);
            AddGlyph("T", 114, 8);
            AddGlyph("U", 115, 8);
            AddGlyph("V", 116, 8);
            AddGlyph("W", 117, 8);
            AddGlyph("X", 118, 8);
            AddGlyph("Y", 119, 8);
            AddGlyph("Z", 120, 8);
            AddGlyph("a", 121, 8);
            AddGlyph("b", 122, 8);
            AddGlyph("c", 123, 8);
            AddGlyph("d", 124, 8);
            AddGlyph("e", 125, 8);
            AddGlyph("f", 126, 8);
            AddGlyph("g", 127, 8);
            AddGlyph("h", 128, 8);
            AddGlyph("i", 129, 8);
            AddGlyph("j", 130, 8);
            AddGlyph("k", 131, 8);
            AddGlyph("l", 132, 8);
            AddGlyph("m", 133, 8);
            AddGlyph("n", 134, 8);
            AddGlyph("o", 135, 8);
            AddGlyph("p", 136, 8);
            AddGlyph("q", 137, 8);
            AddGlyph("r", 138, 8);
            AddGlyph("s", 139, 8);
            AddGlyph("t", 140, 8);
            AddGlyph("u", 141, 8);
            AddGlyph("v", 142, 8);
            AddGlyph("w", 143, 8);
            AddGlyph("x", 144, 8);
            AddGlyph("y", 145, 8);
            AddGlyph("z", 146, 8);
            // This key is distinct from the plain "." at index 251, and "[×]" is distinct from "×"
            // at index 288. Because the search prefers the longest key, "[.]" in text picks cell
            // 147 while a lone period picks cell 251.
            AddGlyph("[.]", 147, 8);
            AddGlyph("[×]", 148, 8);
            AddGlyph("[=]", 149, 8);
            AddGlyph("[:]", 150, 8);

            // Bottom Stack
            AddGlyph("!", 229, 8);
            AddGlyph("‼", 230, 8);
            AddGlyph("?", 231, 8);
            AddGlyph("“", 232, 8);
            AddGlyph("„", 233, 8);
            AddGlyph("#", 234, 8);
            AddGlyph("♭", 235, 8);
            AddGlyph("$", 236, 8);
            AddGlyph("%", 237, 8);
            AddGlyph("&", 238, 8);
            AddGlyph("'", 239, 8);
            AddGlyph("(", 240, 8);
            AddGlyph(")", 241, 8);
            AddGlyph("~", 242, 8);
            AddGlyph("^", 243, 8);
            AddGlyph("\"", 244, 8);
            AddGlyph("∧", 245, 8);
            AddGlyph("∨", 246, 8);
            AddGlyph("<", 247, 8);
            AddGlyph(">", 248, 8);
            AddGlyph(",", 249, 8);
            AddGlyph("｡", 250, 8);
            AddGlyph(".", 251, 8);
            AddGlyph("・", 252, 8);
            AddGlyph("/", 253, 8);
            // In C# this literal is two backslashes, so text must contain a doubled backslash to
            // reach this cell. Likewise the keys for cells 258 and 259 are a backslash followed by
            // a square bracket, and a bare square bracket has no key of its own.
            AddGlyph("\\\\", 254, 8);
            AddGlyph("_", 255, 8);
            AddGlyph("｢", 256, 8);
            AddGlyph("｣", 257, 8);
            AddGlyph("\\[", 258, 8);
            AddGlyph("\\]", 259, 8);
            AddGlyph("[bracket1]", 260, 8);
            AddGlyph("[bracket2]", 261, 8);
            AddGlyph("⊂", 262, 8);
            AddGlyph("⊃", 263, 8);
            AddGlyph("∩", 264, 8);
            AddGlyph("[raindrop]", 265, 8);
            AddGlyph("↑", 266, 8);
            AddGlyph("→", 267, 8);
            AddGlyph("↓", 268, 8);
            AddGlyph("←", 269, 8);
            AddGlyph("∀", 270, 8);
            AddGlyph("α", 271, 8);
            AddGlyph("β", 272, 8);
            AddGlyph("@", 273, 8);
            AddGlyph("★", 274, 8);
            AddGlyph("♥", 275, 8);
            AddGlyph("♪", 276, 8);
            AddGlyph("℃", 277, 8);
            AddGlyph("♂", 278, 8);
            AddGlyph("♀", 279, 8);
            AddGlyph("＿", 280, 8);
            AddGlyph("｜", 281, 8);
            AddGlyph("￣", 282, 8);
            AddGlyph(":", 283, 8);
            AddGlyph(";", 284, 8);
            AddGlyph("…", 285, 8);
            AddGlyph("¥", 286, 8);
            AddGlyph("+", 287, 8);
            AddGlyph("×", 288, 8);
            AddGlyph("÷", 289, 8);
            AddGlyph("=", 290, 8);
            AddGlyph("※", 291, 8);
            AddGlyph("*", 292, 8);
            AddGlyph("○", 293, 8);
            AddGlyph("●", 294, 8);
            AddGlyph("◎", 295, 8);
            AddGlyph("□", 296, 8);
            AddGlyph("■", 297, 8);
            AddGlyph("◇", 298, 8);
            AddGlyph("◆", 299, 8);
            AddGlyph("△", 300, 8);
            AddGlyph("▲", 301, 8);
            AddGlyph("▽", 302, 8);
            AddGlyph("▼", 303, 8);
            AddGlyph("▶", 304, 8);
            AddGlyph("◀", 305, 8);
            AddGlyph("☛", 306, 8);
            // Indexes jump from 306 to 400 here, and the cells in between get no key, so no text
            // can reach them through this font.
            AddGlyph("¼", 400, 8);
            AddGlyph("[infinity1]", 401, 8);
            AddGlyph("[infinity2]", 402, 8);
        }
    }
}
