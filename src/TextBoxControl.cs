/*
 * Draws a preview of one text box. It centres a background image in the element, then draws the
 * text glyph by glyph from the background's bitmap font. While drawing, it skips comment lines,
 * hands bracketed control codes to the background's handler and stops at the background's line
 * limit. Cyan blocks mark trailing whitespace and empty lines, and a red line marks overflow. A
 * face image, a red X for unused boxes and a green border for added ones go on top. Every property
 * is registered with AffectsRender, so changing any of them re-runs OnRender.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Drawing;
using System.Windows.Media;
using PetEdit.Backgrounds;
using PetEdit.Fonts;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace PetEdit
{
    using Brushes = System.Windows.Media.Brushes;
    using Color = System.Windows.Media.Color;
    using Point = System.Windows.Point;

    public class TextBoxControl : FrameworkElement
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(TextBoxControl), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender));

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public static readonly DependencyProperty FaceKeyProperty = DependencyProperty.Register("FaceKey", typeof(string), typeof(TextBoxControl), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender));

        public string FaceKey
        {
            get { return (string)GetValue(FaceKeyProperty); }
            set { SetValue(FaceKeyProperty, value); }
        }

        /// <summary>
        /// Dependency property defaults are shared, so every control with no background set uses
        /// this one instance built around a 1×1 bitmap.
        /// </summary>
        public static readonly DependencyProperty TextBoxBackgroundProperty = DependencyProperty.Register("TextBoxBackground", typeof(TextBoxBackground), typeof(TextBoxControl), new FrameworkPropertyMetadata(new TextBoxBackground("", new Bitmap(1, 1), null, null, null, null, null), FrameworkPropertyMetadataOptions.AffectsRender));

        public TextBoxBackground TextBoxBackground
        {
            get { return (TextBoxBackground)GetValue(TextBoxBackgroundProperty); }
            set { SetValue(TextBoxBackgroundProperty, value); }
        }

        public static readonly DependencyProperty IsUsedProperty = DependencyProperty.Register("IsUsed", typeof(bool), typeof(TextBoxControl), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

        public bool IsUsed
        {
            get { return (bool)GetValue(IsUsedProperty); }
            set { SetValue(IsUsedProperty, value); }
        }

        public static readonly DependencyProperty IsAddedProperty = DependencyProperty.Register("IsAdded", typeof(bool), typeof(TextBoxControl), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

        public bool IsAdded
        {
            get { return (bool)GetValue(IsAddedProperty); }
            set { SetValue(IsAddedProperty, value); }
        }

        public TextBoxControl()
        {
            // Snapping, aliased edges and nearest-neighbour scaling keep the bitmap glyphs and
            // background on whole pixels without smoothing.
            this.SnapsToDevicePixels = true;
            this.UseLayoutRounding = true;
            this.VisualEdgeMode = System.Windows.Media.EdgeMode.Aliased;
            this.VisualBitmapScalingMode = System.Windows.Media.BitmapScalingMode.NearestNeighbor;
        }

        private ImageSource CreateBackgroundSource(Bitmap bmp)
        {
            return Imaging.CreateBitmapSourceFromHBitmap(
                                bmp.GetHbitmap(),
                                IntPtr.Zero,
                                Int32Rect.Empty,
                                System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            // A null background draws nothing at all, not even the unused X or the added border
            // below.
            if (this.TextBoxBackground == null)
            {
                return;
            }

            // Flooring keeps the origin on a whole pixel: a width of 301 with a 250-wide image
            // gives floor(25.5) = 25.
            double centerX = Math.Floor((this.ActualWidth - this.TextBoxBackground.ImageSource.Width) / 2);
            double centerY = Math.Floor((this.ActualHeight - this.TextBoxBackground.ImageSource.Height) / 2);

            // Draw background
            drawingContext.DrawImage(this.TextBoxBackground.ImageSource, new Rect(centerX, centerY, this.TextBoxBackground.ImageSource.Width, this.TextBoxBackground.ImageSource.Height));
            
            // Draw text
            int line = 0;
            if (this.TextBoxBackground.HasText && this.TextBoxBackground.Font != null)
            {
                // Begin is called before any code is processed and Finish after the loop, so the
                // handler sees exactly one pass over the text.
                this.TextBoxBackground.ControlCodeHandler?.Begin();

                // Acts as the drawing cursor: it starts at the text origin, is one character cell
                // in size, and its X advances by each glyph's width. It is passed by ref to the
                // handler, which may move it.
                Rect drawRect = new Rect(
                    centerX + this.TextBoxBackground.TextX,
                    centerY + this.TextBoxBackground.TextY,
                    this.TextBoxBackground.Font.CharWidth,
                    this.TextBoxBackground.Font.CharHeight);

                // All indexing below runs over this processed string, not the raw Text.
                string processedText = this.TextBoxBackground.Font.Process(this.Text);

                int i = 0;
                // newLine is true until a character is seen on the current line, so ## only starts
                // a comment at line start. emptyLine is true until something visible or a control
                // code appears. trailingWhitespace tracks whether the line currently ends in a
                // whitespace run that began at oldLeftX.
                bool newLine = true;
                bool emptyLine = true;
                bool trailingWhitespace = true;
                bool dontIncrementLine = false;
                bool outOfLines = false;
                double oldLeftX = drawRect.Left;

                // Unused boxes draw no text, but the markers after the loop still run.
                while (this.IsUsed && i < processedText.Length)
                {
                    // Skip comment lines
                    if (newLine && i < processedText.Length - 1 && processedText[i] == '#' && processedText[i + 1 ] == '#')
                    {
                        // The whole comment line, including its newline, is consumed without
                        // moving the cursor or counting a line. So for "A\n##x\nB", B is drawn on
                        // the line right after A.
                        while (i < processedText.Length && processedText[i] != '\n')
                        {
                            i++;
                        }

                        if (i < processedText.Length)
                        {
                            dontIncrementLine = false;
                        }
                        else
                        {
                            // The comment ran to the end of the text, which suppresses the
                            // empty-line marker after the loop. For "A\n##x", no block is drawn
                            // below A.
                            dontIncrementLine = true;
                        }

                        i++;

                        newLine = true;
                        emptyLine = true;
                        trailingWhitespace = false;

                        continue;
                    }
                    else
                    {
                        dontIncrementLine = false;
                    }

                    // Checked before each character, so a newline that ends the last allowed line
                    // is fine. With LineCount 3, "a\nb\nc\n" ends normally, but any further
                    // character sets outOfLines.
                    if (line >= this.TextBoxBackground.LineCount)
                    {
                        outOfLines = true;
                        break;
                    }

                    if (processedText[i] == '\n')
                    {
                        if (trailingWhitespace)
                        {
                            // Highlights whitespace at the end of the line
                            drawingContext.DrawRectangle(Brushes.Cyan, null, new Rect(oldLeftX, drawRect.Top, Math.Max(drawRect.Left - oldLeftX, 8), this.TextBoxBackground.Font.LineHeight));
                        }
                        else if (emptyLine)
                        {
                            // When a line is empty, still fill in a block to indicate there is a line there by default.
                            drawingContext.DrawRectangle(Brushes.Cyan, null, new Rect(drawRect.Left, drawRect.Top, 8, this.TextBoxBackground.Font.LineHeight));
                        }

                        // Returns the cursor to the text origin and moves it down one line height;
                        // no horizontal wrapping happens anywhere else.
                        drawRect.X = centerX + this.TextBoxBackground.TextX;
                        drawRect.Y += this.TextBoxBackground.Font.LineHeight;
                        newLine = true;
                        emptyLine = true;
                        trailingWhitespace = false;

                        line += (dontIncrementLine ? 0 : 1);

                        dontIncrementLine = false;

                        i++;
                    }
                    else
                    {
                        // '\r' counts as whitespace but is excluded, so CRLF endings leave the
                        // trailing-whitespace state as it was. oldLeftX is recorded only on the
                        // first whitespace after non-whitespace.
                        if (!char.IsWhiteSpace(processedText[i]))
                        {
                            emptyLine = false;
                            trailingWhitespace = false;
                        }
                        else if (processedText[i] != '\r')
                        {
                            if (!trailingWhitespace)
                            {
                                oldLeftX = drawRect.Left;
                            }

                            trailingWhitespace = true;
                        }

                        // Control code
                        if (processedText[i] == '<' && i + 1 < processedText.Length)
                        {
                            // Scans to the closing '>', skipping the character after each
                            // backslash. An unclosed code runs to the end of the text, and i then
                            // jumps past the end, ending the loop.
                            int closePos = i + 1;
                            while (closePos < processedText.Length && processedText[closePos] != '>')
                            {
                                if (processedText[closePos] == '\\')
                                {
                                    closePos++;
                                }

                                closePos++;
                            }

                            // Any '<' marks the line as non-empty, even when no handler takes the
                            // code.
                            emptyLine = false;
                            trailingWhitespace = false;

                            // Find control code in lookup
                            if (this.TextBoxBackground.ControlCodeHandler != null)
                            {
                                // For "<wait>" the code is "wait", passed as "WAIT". If the
                                // handler returns false, the '<' falls through and is looked up as
                                // an ordinary glyph.
                                string code = processedText.Substring(i + 1, Math.Min(closePos, processedText.Length) - i - 1);

                                if (this.TextBoxBackground.ControlCodeHandler.Process(code.ToUpperInvariant(), drawingContext, this.TextBoxBackground.Font, ref drawRect))
                                {
                                    i = closePos + 1;
                                    continue;
                                }
                            }
                        }

                        BitmapFontGlyph glyph;
                        if (processedText[i] == '\\' && i + 1 < processedText.Length)
                        {
                            // The backslash and the next character are looked up as one
                            // two-character key. If no key matches, i is bumped here and again
                            // below, so the pair is dropped without drawing anything.
                            glyph = this.TextBoxBackground.Font.FindGlyph(processedText.Substring(i, 2), 0);

                            // A found key moves i past both characters below.
                            if (glyph == null)
                            {
                                i++;
                            }
                        }
                        else
                        {
                            // A glyph key may span several characters, which is why i advances by
                            // the key's length rather than by one.
                            glyph = this.TextBoxBackground.Font.FindGlyph(processedText, i);
                        }

                        if (glyph != null)
                        {
                            drawingContext.DrawImage(glyph.ImageSource, drawRect);

                            i += glyph.Key.Length;
                            drawRect.X += glyph.Width;
                        }
                        else
                        {
                            i++;
                        }

                        // Any character, whitespace included, clears newLine, so "  ##x" is drawn
                        // as text rather than skipped.
                        newLine = false;
                    }
                }

                // Handle running out of lines
                if (outOfLines)
                {
                    // The red line starts at the cursor where the text was cut off and runs
                    // OverflowLineWidth pixels.
                    drawingContext.DrawLine(new System.Windows.Media.Pen(Brushes.Red, 2), new Point(drawRect.Left, drawRect.Top + 1), new Point(drawRect.Left + this.TextBoxBackground.OverflowLineWidth, drawRect.Top + 1));
                }

                // Highlights whitespace at the end of the last line
                if (trailingWhitespace)
                {
                    // The final line has no '\n' to trigger the markers inside the loop, so they
                    // are repeated here.
                    drawingContext.DrawRectangle(Brushes.Cyan, null, new Rect(oldLeftX, drawRect.Top, Math.Max(drawRect.Left - oldLeftX, 8), this.TextBoxBackground.Font.LineHeight));
                }
                else if (emptyLine && !dontIncrementLine)
                {
                    drawingContext.DrawRectangle(Brushes.Cyan, null, new Rect(drawRect.Left, drawRect.Top, 8, this.TextBoxBackground.Font.LineHeight));
                }

                // Last-minute control code processing.
                this.TextBoxBackground.ControlCodeHandler?.Finish(drawingContext, this.TextBoxBackground.Font, ref drawRect);
            }

            // Draw face
            if (this.TextBoxBackground.HasFace && this.TextBoxBackground.FaceStrip != null)
            {
                // An unknown or empty FaceKey that yields null simply draws no face. The face is
                // drawn after the text, so it covers any glyphs it overlaps.
                ImageSource imageSource = this.TextBoxBackground.FaceStrip.GetFace(this.FaceKey);

                if (imageSource != null)
                {
                    drawingContext.DrawImage(imageSource, new Rect(
                        centerX + this.TextBoxBackground.FaceX,
                        centerY + this.TextBoxBackground.FaceY,
                        imageSource.Width,
                        imageSource.Height));
                }
            }

            // If not in the in-game script, draw a big X
            if (!this.IsUsed)
            {
                // Drawn last, corner to corner across the whole element rather than just the
                // background image.
                drawingContext.DrawLine(new System.Windows.Media.Pen(Brushes.Red, 2), new Point(0, 0), new Point(this.ActualWidth, this.ActualHeight));
                drawingContext.DrawLine(new System.Windows.Media.Pen(Brushes.Red, 2), new Point(this.ActualWidth, 0), new Point(0, this.ActualHeight));
            }

            if (this.IsAdded)
            {
                // Added and unused are independent, so a box can show both the green border and
                // the red X.
                drawingContext.DrawRectangle(null, new System.Windows.Media.Pen(new SolidColorBrush(Color.FromRgb(0, 192, 0)), 2), new Rect(0, 0, this.ActualWidth, this.ActualHeight));
            }
        }
    }
}
