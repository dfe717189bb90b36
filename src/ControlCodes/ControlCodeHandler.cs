using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using PetEdit.Fonts;
using PetEdit.Properties;

namespace PetEdit.ControlCodes
{
    /// <summary>
    /// Handles the control codes of one game's text. KEYWAIT, where the game waits for a key
    /// press, is drawn as the game's arrow where the text ends.
    /// </summary>
    public class ControlCodeHandler
    {
        private static readonly Lazy<ControlCodeHandler> LazyBN45ControlCodeHandler = new Lazy<ControlCodeHandler>(() =>
        {
            return new ControlCodeHandler(Resources.arrow_45);
        });
        private static readonly Lazy<ControlCodeHandler> LazySF1ControlCodeHandler = new Lazy<ControlCodeHandler>(() =>
        {
            return new ControlCodeHandler(Resources.arrow_sf1);
        });
        private static readonly Lazy<ControlCodeHandler> LazyOSSControlCodeHandler = new Lazy<ControlCodeHandler>(() =>
        {
            return new ControlCodeHandler(Resources.arrow_oss);
        });

        public static ControlCodeHandler BN45ControlCodeHandler
        {
            get { return LazyBN45ControlCodeHandler.Value; }
        }
        public static ControlCodeHandler SF1ControlCodeHandler
        {
            get { return LazySF1ControlCodeHandler.Value; }
        }
        public static ControlCodeHandler OSSControlCodeHandler
        {
            get { return LazyOSSControlCodeHandler.Value; }
        }

        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        private ImageSource ArrowSource { get; }

        private bool keyWait;

        public ControlCodeHandler(Bitmap arrowBitmap)
        {
            IntPtr hBitmap = arrowBitmap.GetHbitmap();
            this.ArrowSource = Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            DeleteObject(hBitmap);
        }

        public void Begin()
        {
            this.keyWait = false;
        }

        /// <summary>
        /// The code comes upper-cased and without its angle brackets. Returns true when the code
        /// is handled, and false to have it drawn as text.
        /// </summary>
        public bool Process(string code, DrawingContext drawingContext, BitmapFont font, ref Rect drawRect)
        {
            if (code == "KEYWAIT")
            {
                this.keyWait = true;
                return true;
            }

            return false;
        }

        public void Finish(DrawingContext drawingContext, BitmapFont font, ref Rect drawRect)
        {
            if (this.keyWait)
            {
                drawingContext.DrawImage(this.ArrowSource, new Rect(drawRect.X, drawRect.Y, this.ArrowSource.Width, this.ArrowSource.Height));
            }
        }
    }
}
