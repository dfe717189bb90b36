/*
 * Renders the image a FaceStrip returns for FaceKey, drawn at its own size from the element's
 * origin. Both dependency properties are registered with AffectsRender, so changing either one
 * invalidates the visual and runs OnRender again.
 */
using System.Windows;
using System.Windows.Media;
using PetEdit.Faces;

namespace PetEdit
{
    /// <summary>
    /// Draws one face of a face strip at the top left.
    /// </summary>
    public class FacePicControl : FrameworkElement
    {
        /// <summary>
        /// Defaults to null, which leaves the control blank.
        /// </summary>
        public static readonly DependencyProperty FaceStripProperty = DependencyProperty.Register("FaceStrip", typeof(FaceStrip), typeof(FacePicControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        public FaceStrip FaceStrip
        {
            get { return (FaceStrip)GetValue(FaceStripProperty); }
            set { SetValue(FaceStripProperty, value); }
        }

        public static readonly DependencyProperty FaceKeyProperty = DependencyProperty.Register("FaceKey", typeof(string), typeof(FacePicControl), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender));

        public string FaceKey
        {
            get { return (string)GetValue(FaceKeyProperty); }
            set { SetValue(FaceKeyProperty, value); }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            // The null-conditional skips GetFace when no strip is set, and a null result from
            // either path draws nothing.
            ImageSource imageSource = this.FaceStrip?.GetFace(this.FaceKey);

            if (imageSource != null)
            {
                // The rectangle takes its size from the image, not from the control's layout size.
                drawingContext.DrawImage(imageSource, new Rect(0, 0, imageSource.Width, imageSource.Height));
            }
        }
    }
}
