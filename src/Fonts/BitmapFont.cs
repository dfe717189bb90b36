/*
 * Turns a glyph-sheet bitmap into per-cell image slices and resolves text to glyphs by key. The
 * base constructor cuts the sheet before any subclass constructor body runs, so subclasses can
 * call AddGlyph with cell indexes. AddGlyph tracks the longest key, which bounds FindGlyph's
 * longest-first search.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace PetEdit.Fonts
{
    public class BitmapFont
    {
        /// <summary>
        /// Lazy&lt;T&gt; builds each shared font once, on the first read of its property, using the
        /// default thread-safe mode.
        /// </summary>
        private static readonly Lazy<BitmapFont> LazyBN45Font = new Lazy<BitmapFont>(() => new BN45Font());

        public static BitmapFont BN45Font => LazyBN45Font.Value;

        private static readonly Lazy<BitmapFont> LazySF1XFont = new Lazy<BitmapFont>(() => new SF1XFont());

        public static BitmapFont SF1XFont => LazySF1XFont.Value;

        private static readonly Lazy<BitmapFont> LazyBN1Font = new Lazy<BitmapFont>(() => new BN1Font());

        public static BitmapFont BN1Font => LazyBN1Font.Value;

        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        private BitmapSource[] GlyphSources { get; set; }

        protected Dictionary<string, BitmapFontGlyph> Glyphs { get; }

        protected int MaxGlyphLength { get; private set; }

        public int CharWidth { get; }

        public int CharHeight { get; }

        public int LineHeight { get; }

        public BitmapFont(Bitmap fontBitmap, int charWidth, int charHeight, int charPad, int lineHeight)
        {
            Glyphs = new Dictionary<string, BitmapFontGlyph>();
            MaxGlyphLength = 0;

            CharWidth = charWidth;
            CharHeight = charHeight;

            LineHeight = lineHeight;

            IntPtr hBitmap = fontBitmap.GetHbitmap();
            // Cells are stacked vertically at the left edge. With charPad 2 and height 16, a
            // 162-pixel sheet gives (162+2)/18 = 9 cells, since the last cell has no trailing
            // padding.
            int rows = (fontBitmap.Height + charPad) / (charHeight + charPad);
            GlyphSources = new BitmapSource[rows];
            for (int i = 0; i < rows; i++)
            {
                GlyphSources[i] = Imaging.CreateBitmapSourceFromHBitmap(
                    hBitmap, IntPtr.Zero, new Int32Rect(0, i * (charHeight + charPad), charWidth, charHeight),
                    BitmapSizeOptions.FromEmptyOptions());
            }
            // The GDI handle from GetHbitmap is freed only after every slice has been read from
            // it.
            DeleteObject(hBitmap);
        }

        public virtual string Process(string text)
        {
            return text;
        }

        public BitmapFontGlyph FindGlyph(string str, int start)
        {
            // Tries the longest possible key first and shrinks by one each pass, so "[Lv.]5" at
            // start 0 matches the five-character key before any shorter one. Returns null when
            // nothing matches or when start is at or past the end.
            for (int length = Math.Min(str.Length - start, MaxGlyphLength); length > 0; length--)
            {
                if (Glyphs.TryGetValue(str.Substring(start, length), out BitmapFontGlyph glyph))
                {
                    return glyph;
                }
            }
            return null;
        }

        protected void AddGlyph(string key, int charIndex, int width)
        {
            BitmapFontGlyph glyph = new BitmapFontGlyph(key, GlyphSources[charIndex], width);
            // Dictionary.Add throws on a repeated key, so each key may be registered only once per
            // font.
            Glyphs.Add(key, glyph);
            if (key.Length > MaxGlyphLength)
            {
                MaxGlyphLength = key.Length;
            }
        }
    }
}
