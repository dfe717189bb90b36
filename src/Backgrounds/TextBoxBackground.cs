/*
 * Provides preset message-box backgrounds. Each one bundles a background image converted for WPF,
 * a bitmap font with a text origin, a control code handler, and an optional face strip with a face
 * origin. Four presets are built lazily the first time their static property is read, and the same
 * instance is shared afterwards. The constructor converts the GDI bitmap to an ImageSource once
 * and frees the temporary GDI handle right away.
 */
using System;
using System.Windows.Media;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Media.Imaging;
using System.Windows.Interop;
using PetEdit.Faces;
using PetEdit.Fonts;
using PetEdit.Properties;
using PetEdit.ControlCodes;

namespace PetEdit.Backgrounds
{
    public class TextBoxBackground
    {
        /// <summary>
        /// Lazy holds off loading the resource bitmap until first access, and its default
        /// thread-safe mode creates only one instance per preset.
        /// </summary>
        private static readonly Lazy<TextBoxBackground> LazyBN45WideBox = new Lazy<TextBoxBackground>(() =>
        {
            return new TextBoxBackground(
                "Normal Textbox", 
                Resources.msgbox_exe45, 
                BitmapFont.BN45Font, new Point(52, 14),
                ControlCodeHandler.BN45ControlCodeHandler, FaceStrip.EXE45Faces, new Point(7, 10)
            );
        });
        /// <summary>
        /// No face strip or face position is passed here, so this preset has HasFace false and
        /// FaceX and FaceY stay 0.
        /// </summary>
        private static readonly Lazy<TextBoxBackground> LazyBN45PETBox = new Lazy<TextBoxBackground>(() =>
        {
            return new TextBoxBackground(
                "PET Textbox",
                Resources.msgbox_45_pet,
                BitmapFont.BN45Font, new Point(14, 10),
                ControlCodeHandler.BN45ControlCodeHandler
            );
        });
        private static readonly Lazy<TextBoxBackground> LazySF1XBox = new Lazy<TextBoxBackground>(() =>
        {
            return new TextBoxBackground(
                "SF1+ Textbox",
                Resources.msgbox_sf1,
                BitmapFont.SF1XFont, new Point(56, 21),
                ControlCodeHandler.SF1ControlCodeHandler, FaceStrip.SF1Faces, new Point(6, 17)
            );
        });
        private static readonly Lazy<TextBoxBackground> LazyOSSTBox = new Lazy<TextBoxBackground>(() =>
        {
            return new TextBoxBackground(
                "OSS TL Textbox",
                Resources.msgbox_oss,
                BitmapFont.BN1Font, new Point(64, 8),
                ControlCodeHandler.OSSControlCodeHandler, FaceStrip.OSSFaces, new Point(9, 9)
            );
        });

        public static TextBoxBackground BN45WideBox
        {
            get { return LazyBN45WideBox.Value; }
        }
        public static TextBoxBackground BN45PETBox
        {
            get { return LazyBN45PETBox.Value; }
        }
        public static TextBoxBackground SF1XBox
        {
            get { return LazySF1XBox.Value; }
        }
        public static TextBoxBackground OSSTBox
        {
            get { return LazyOSSTBox.Value; }
        }

        /// <summary>
        /// GetHbitmap returns an unmanaged GDI handle that garbage collection does not free, so it
        /// is released through this import.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        public string Name { get; }
        public ImageSource ImageSource { get; }
        public BitmapFont Font { get; }
        public bool HasText { get; }
        public int TextX { get; }
        public int TextY { get; }
        public FaceStrip FaceStrip { get; }
        public bool HasFace { get; }
        public int FaceX { get; }
        public int FaceY { get; }

        /// <summary>
        /// Line count and overflow width are the same fixed values for every preset, not
        /// constructor arguments.
        /// </summary>
        public int LineCount
        { get { return 3; } }

        public int OverflowLineWidth
        { get { return 175; } }
        public ControlCodeHandler ControlCodeHandler { get; }

        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// HasText and HasFace depend only on whether a position is given, so a preset can report
        /// HasText even when font is null.
        /// </summary>
        public TextBoxBackground(string name, Bitmap backgroundBitmap, BitmapFont font = null, Point? textPos = null, ControlCodeHandler cch = null, FaceStrip faceStrip = null, Point? facePos = null)
        {
            this.Name = name;
            this.ControlCodeHandler = cch;
            this.Font = font;
            // Without a text position, TextX and TextY keep their default of 0.
            if (textPos != null)
            {
                this.HasText = true;
                this.TextX = textPos.Value.X;
                this.TextY = textPos.Value.Y;
            }
            else
            {
                this.HasText = false;
            }
            this.FaceStrip = faceStrip;
            if (facePos != null)
            {
                this.HasFace = true;
                this.FaceX = facePos.Value.X;
                this.FaceY = facePos.Value.Y;
            }
            else
            {
                this.HasFace = false;
            }
            // CreateBitmapSourceFromHBitmap copies the pixels into a new BitmapSource, so the
            // handle can be deleted straight after. A null backgroundBitmap throws here.
            IntPtr hBitmap = backgroundBitmap.GetHbitmap();
            this.ImageSource = Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, System.Windows.Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            DeleteObject(hBitmap);
        }
    }
}
