using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using PetEdit.Properties;

namespace PetEdit.Faces
{
    /// <summary>
    /// The face bitmap is one column of same-size cells, and cell k is face number firstFace + k.
    /// A face is picked by its number or by an alias.
    /// </summary>
    public class FaceStrip
    {
        private static readonly Lazy<FaceStrip> LazySF1Faces = new Lazy<FaceStrip>(() => new SF1Faces());

        public static FaceStrip SF1Faces => LazySF1Faces.Value;

        private static readonly Lazy<FaceStrip> LazyOSSFaces = new Lazy<FaceStrip>(() => new OSSFaces());

        public static FaceStrip OSSFaces => LazyOSSFaces.Value;

        private static readonly Lazy<FaceStrip> LazyEXE45Faces = new Lazy<FaceStrip>(() => new FaceStrip(Resources.faces_exe45, 40, 48, 0));

        public static FaceStrip EXE45Faces => LazyEXE45Faces.Value;

        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        private BitmapSource[] FaceSources { get; }

        private int FirstFace { get; }

        public Dictionary<string, int> FaceAliases { get; }

        public int FaceCount => FirstFace + FaceSources.Length;

        public FaceStrip(Bitmap bitmap, int faceWidth, int faceHeight, int firstFace)
        {
            FaceAliases = new Dictionary<string, int>();
            FirstFace = firstFace;

            IntPtr hBitmap = bitmap.GetHbitmap();
            FaceSources = new BitmapSource[bitmap.Height / faceHeight];
            for (int i = 0; i < FaceSources.Length; i++)
            {
                FaceSources[i] = Imaging.CreateBitmapSourceFromHBitmap(
                    hBitmap, IntPtr.Zero, new Int32Rect(0, i * faceHeight, faceWidth, faceHeight),
                    BitmapSizeOptions.FromEmptyOptions());
            }
            DeleteObject(hBitmap);
        }

        protected void AddFaceAlias(int face, string alias)
        {
            FaceAliases.Add(alias, face);
        }

        /// <summary>
        /// The key is an alias or a face number. Returns null for an empty key, an unknown alias
        /// or a number outside the strip.
        /// </summary>
        public ImageSource GetFace(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return null;
            }

            if (!FaceAliases.TryGetValue(key, out int face) && !int.TryParse(key, out face))
            {
                return null;
            }

            if (face < FirstFace || face >= FaceCount)
            {
                return null;
            }

            return FaceSources[face - FirstFace];
        }
    }
}
