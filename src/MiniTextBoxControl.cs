using Microsoft.Win32;
using PetEdit.Backgrounds;
using PetEdit.Fonts;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PetEdit
{
    using Color = System.Drawing.Color;
    using Font = System.Drawing.Font;
    using Image = System.Drawing.Image;
    using Point = System.Windows.Point;
    using Size = System.Windows.Size;

    /// <summary>
    /// Compact preview of an entry's text in the control's own font, without the bitmap font,
    /// background or face.
    /// </summary>
    public class MiniTextBoxControl : Control
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(MiniTextBoxControl), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public string Text
		{
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}

        private Regex regex;

        public MiniTextBoxControl()
        {
            // Without Multiline, ^ matches only at the start of the text. The first branch drops the
            // leading comment lines with their breaks, and the second drops each later comment line
            // with the break before it.
            regex = new Regex("(^(##.*\r?\n)+)|(\r?\n##.*$?)", RegexOptions.Compiled);
        }

        protected override void OnRender(DrawingContext drawingContext)
		{
			base.OnRender(drawingContext);

            // Trim off comment lines
            string textOut = regex.Replace(Text, "");

            var split = textOut.Split('\n');
            // Only the first three remaining lines are shown. A five-line text shows lines one to
            // three.
            textOut = string.Join("\n", split, 0, Math.Min(split.Length, 3));

            var formattedText = new FormattedText(
                textOut,
                System.Globalization.CultureInfo.CurrentCulture,
                FlowDirection,
                new Typeface(FontFamily, FontStyle, FontWeight, FontStretch),
                FontSize,
                Foreground,
                1.0);
            
            // Text starts 4 pixels in from the left edge.
            drawingContext.DrawText(formattedText, new Point(4, 0));
        }
	}
}
