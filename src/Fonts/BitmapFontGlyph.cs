/*
 * Holds one glyph: the text key that selects it, its image slice and its width in pixels as given
 * by the font.
 */
using System.Windows.Media.Imaging;

namespace PetEdit.Fonts
{
    public class BitmapFontGlyph
    {
        public string Key { get; }
        public BitmapSource ImageSource { get; }
        public int Width { get; }
        
        public BitmapFontGlyph(string key, BitmapSource imageSource, int width)
        {
            Key = key;
            ImageSource = imageSource;
            Width = width;
        }
    }
}
