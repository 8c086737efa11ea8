/*
 * A Windows Forms user control that draws one of two images as a button, with an optional
 * solid-colored drop shadow, a brighter look on hover, a gray look when disabled and a pressed
 * look while the left mouse button is held down. Property setters and the mouse and enabled-state
 * handlers only update private fields and call Refresh. All drawing happens in OnPaint, which
 * reads that shared state. OnPaint picks the image, sizes it, places it by alignment and shifts it
 * away from the shadow. It then builds a shadow silhouette with CreateDropImage and draws the
 * shadow first and the image on top through a color matrix.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PlayerControl {
    public class ImageButton : UserControl {
        /// <summary>
        /// Direction in which OnPaint moves the image away from its shadow; the shadow itself stays
        /// at the aligned position.
        /// </summary>
        [Description("Enumeration of alignments for a DropShadow")]
        public enum DropShadowAlignment {
            Left, TopLeft, Top, TopRight, Right, BottomRight, Bottom, BottomLeft
        }
        
        [Description("Sets or gets the using of a DropShadow")]
        public bool DropShadow {
            // Turning the shadow on also makes OnPaint shrink the drawn image by twice
            // DropShadowDistance in each dimension; the equality check skips a repaint when
            // nothing changes.
            set {
                if (value != this.m_DropShadow) {
                    this.m_DropShadow = value;
                    this.Refresh();
                }
            }
            get {
                return this.m_DropShadow;
            }
        }
        [Description("Sets or gets the alignment of the DropShadow")]
        public DropShadowAlignment DropShadowAlign {
            set {
                if (value != this.m_DropShadowAlign) {
                    this.m_DropShadowAlign = value;
                    this.Refresh();
                }
            }
            get {
                return this.m_DropShadowAlign;
            }
        }
        [Description("Sets or gets the distance of the DropShadow and the displacement of the Image")]
        public int DropShadowDistance {
            // OnPaint uses this value twice: the image shrinks by twice this value in each
            // dimension, then moves by this value toward DropShadowAlign.
            set {
                if (value != this.m_DropShadowDistance) {
                    this.m_DropShadowDistance = value;
                    this.Refresh();
                }
            }
            get {
                return this.m_DropShadowDistance;
            }
        }
        [Description("Sets or gets the color of the DropShadow")]
        public Color DropShadowColor {
            // Only the shadow silhouette uses this color, written byte for byte by
            // CreateDropImage, so its alpha sets the shadow's opacity.
            set {
                if (value != this.m_DropShadowColor) {
                    this.m_DropShadowColor = value;
                    this.Refresh();
                }
            }
            get {
                return this.m_DropShadowColor;
            }
        }
        [Description("Sets or gets the alpha value for the DropShadowColor")]
        public int DropShadowAlpha {
            // Keeps the RGB of the current shadow color and replaces only its alpha.
            // Color.FromArgb throws ArgumentException for values outside 0 to 255. Unlike most
            // setters, this one repaints even when the value is unchanged.
            set {
                this.m_DropShadowColor = Color.FromArgb(value, this.m_DropShadowColor);
                this.Refresh();
            }
            get {
                return this.m_DropShadowColor.A;
            }
        }

        /// <summary>
        /// Private, so only this class can change it; OnPaint's switch uses it to place the image,
        /// and it starts as MiddleCenter.
        /// </summary>
        [Description("Sets or gets the alignment of the Image")]
        private ContentAlignment ImageAlign {
            set {
                if (value != this.m_ImageAlign) {
                    this.m_ImageAlign = value;
                    this.Refresh();
                }
            }
            get {
                return this.m_ImageAlign;
            }
        }
        [Description("Set or get the image to draw")]
        public Image Image {
            // May be null, in which case OnPaint draws nothing while the button is not pressed.
            set {
                if (value != this.m_Image) {
                    this.m_Image = value;
                    this.Refresh();
                }
            }
            get {
                return this.m_Image;
            }
        }
        [Description("Set or get the image to draw when clicked")]
        public Image ClickImage {
            // Drawn instead of Image while the left button is held; if null, the pressed button
            // draws nothing.
            set {
                if (value != this.m_ClickImage) {
                    this.m_ClickImage = value;
                    this.Refresh();
                }
            }
            get {
                return this.m_ClickImage;
            }
        }
        [Description("Set or get the behavior of image autosize")]
        public bool ImageAutoSize {
            // When true, OnPaint scales the image to the control instead of using the image's own
            // pixel size.
            set {
                this.m_ImageAutoSize = value;
                this.Refresh();
            }
            get {
                return this.m_ImageAutoSize;
            }
        }
        [Description("Set or get the behavior of image autosize")]
        public bool ImagePreventAspect {
            // Read only when ImageAutoSize is true; it then keeps the image's width to height
            // ratio instead of stretching to fill the control.
            set {
                this.m_ImagePreventAspect = value;
                this.Refresh();
            }
            get {
                return this.m_ImagePreventAspect;
            }
        }

        private bool m_DropShadow = true;
        private DropShadowAlignment m_DropShadowAlign = DropShadowAlignment.BottomRight;
        private int m_DropShadowDistance = 5;
        private Color m_DropShadowColor = Color.DarkGray;
        private ContentAlignment m_ImageAlign = ContentAlignment.MiddleCenter;
        private Image m_Image = null;
        private Image m_ClickImage = null;
        private bool m_ImageAutoSize = false;
        private bool m_ImagePreventAspect = false;
        /// <summary>
        /// Set by a left MouseDown and cleared by MouseUp or MouseClick; it selects ClickImage and
        /// stops OnPaint from shifting the image.
        /// </summary>
        private bool m_bClicked = false;
        /// <summary>
        /// Set on hover and cleared on leave; it makes OnPaint brighten the image.
        /// </summary>
        private bool m_Highlight = false;

        public ImageButton() {
            // Field initializers run before this line, so the shadow color really starts as opaque
            // black rather than the DarkGray in the field.
            this.DropShadowColor = Color.FromArgb(255, Color.Black);

            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.UserPaint, true);
            // This style must be set before BackColor becomes Transparent, or the BackColor setter
            // throws ArgumentException.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
            // A disabled button is drawn gray, so a change of Enabled must trigger a repaint.
            this.EnabledChanged += new EventHandler(this.ImageButton_EnabledChanged);
        }

        private void ImageButton_EnabledChanged(object sender, EventArgs e) {
            Refresh();
        }
        protected override void OnMouseClick(MouseEventArgs mevent) {
            base.OnMouseClick(mevent);

            // Clears the pressed state on a left click as well as on MouseUp.
            if ((mevent.Button & MouseButtons.Left) == MouseButtons.Left) {
                this.m_bClicked = false;
                this.Refresh(); 
            }
        }
        protected override void OnMouseDown(MouseEventArgs mevent) {
            // Only the left button counts. The flag is set and the control repainted before base
            // raises MouseDown.
            if ((mevent.Button & MouseButtons.Left) == MouseButtons.Left) {
                this.m_bClicked = true;
                this.Refresh();
            }
            base.OnMouseDown(mevent);
        }
        protected override void OnMouseUp(MouseEventArgs mevent) {
            if ((mevent.Button & MouseButtons.Left) == MouseButtons.Left) {
                this.m_bClicked = false;
                this.Refresh();
            }
            base.OnMouseUp(mevent);
        }
        /// <summary>
        /// MouseHover fires only after the pointer has rested on the control for the system hover
        /// time, so the highlight appears after a delay, not on entry.
        /// </summary>
        protected override void OnMouseHover(EventArgs e) {
            base.OnMouseHover(e);
            this.m_Highlight = true;
            this.Refresh();
        }
        protected override void OnMouseLeave(EventArgs e) {
            base.OnMouseLeave(e);
            this.m_Highlight = false;
            this.Refresh();
        }

        protected override void OnPaint(PaintEventArgs pevent) {
            pevent.Graphics.SmoothingMode = SmoothingMode.HighSpeed;
            Image image;
            // The pressed state swaps in ClickImage; when the chosen image is null nothing is
            // painted, leaving only the transparent background.
            if (this.m_bClicked)
                image = this.m_ClickImage;
            else
                image = this.m_Image;

            if (image != null) {
                int iWidth = image.Width;
                int iHeight = image.Height;
                int x = 0;
                int y = 0;
                int drawX = 0, drawY = 0;

                // Example: a 100 by 200 control with a 50 by 25 image takes the first branch with
                // aspect 2, giving 100 by 50. A 200 by 100 control with the same image takes the
                // second branch with aspect 0.5, giving 200 by 100.
                if (this.m_ImageAutoSize) {
                    if (this.m_ImagePreventAspect) {
                        if (this.Width < this.Height) {
                            float f_Aspect = ((float)iWidth) / ((float)iHeight);
                            iWidth = this.Width;
                            iHeight = (int)(iWidth / f_Aspect);
                        }
                        else {
                            float f_Aspect = ((float)iHeight) / ((float)iWidth);
                            iHeight = this.Height;
                            iWidth = (int)(iHeight / f_Aspect);
                        }
                    }
                    else {
                        iWidth = this.Width;
                        iHeight = this.Height;
                    }
                }

                // Leaves room for the offset. With distance 5 and a 100 by 100 autosized image,
                // the image becomes 90 by 90. MiddleCenter places it at 5,5, and a BottomRight
                // shadow moves it to 10,10, flush with the right and bottom edges, while the
                // shadow stays at 5,5.
                if (this.m_DropShadow) {
                    iWidth -= m_DropShadowDistance * 2;
                    iHeight -= m_DropShadowDistance * 2;
                }

                // Computes the top-left corner from the space left over; integer division
                // truncates the centered positions, so an odd gap leaves one extra pixel on the
                // right or bottom.
                switch (this.ImageAlign) {
                    case ContentAlignment.BottomCenter:
                        x = (this.Width - iWidth) / 2;
                        y = this.Height - iHeight;
                        break;
                    case ContentAlignment.BottomLeft:
                        x = 0;
                        y = this.Height - iHeight;
                        break;
                    case ContentAlignment.BottomRight:
                        x = this.Width - iWidth;
                        y = this.Height - iHeight;
                        break;
                    case ContentAlignment.MiddleCenter:
                        x = (this.Width - iWidth) / 2;
                        y = (this.Height - iHeight) / 2;
                        break;
                    case ContentAlignment.MiddleLeft:
                        x = 0;
                        y = (this.Height - iHeight) / 2;
                        break;
                    case ContentAlignment.MiddleRight:
                        x = this.Width - iWidth;
                        y = (this.Height - iHeight) / 2;
                        break;
                    case ContentAlignment.TopCenter:
                        x = (this.Width - iWidth) / 2;
                        y = 0;
                        break;
                    case ContentAlignment.TopLeft:
                        x = 0;
                        y = 0;
                        break;
                    case ContentAlignment.TopRight:
                        x = this.Width - iWidth;
                        y = 0;
                        break;
                }

                // The aligned corner is kept for the shadow; only x and y move below, so the
                // image, not the shadow, is displaced.
                drawX = x;
                drawY = y;

                // && binds tighter than ||, so the image moves when the shadow is on and the
                // button is not pressed, and always in the designer. When pressed, the image sits
                // on the shadow's position and looks pushed in.
                if(this.m_DropShadow && !this.m_bClicked || this.DesignMode) {
                    switch (this.m_DropShadowAlign) {
                        case DropShadowAlignment.TopLeft:
                            x -= m_DropShadowDistance;
                            y -= m_DropShadowDistance;
                            break;
                        case DropShadowAlignment.Top:
                            y -= m_DropShadowDistance;
                            break;
                        case DropShadowAlignment.TopRight:
                            x += m_DropShadowDistance;
                            y -= m_DropShadowDistance;
                            break;
                        case DropShadowAlignment.Right:
                            x += m_DropShadowDistance;
                            break;
                        case DropShadowAlignment.BottomRight:
                            x += m_DropShadowDistance;
                            y += m_DropShadowDistance;
                            break;
                        case DropShadowAlignment.Bottom:
                            y += m_DropShadowDistance;
                            break;
                        case DropShadowAlignment.BottomLeft:
                            x -= m_DropShadowDistance;
                            y += m_DropShadowDistance;
                            break;
                        case DropShadowAlignment.Left:
                            x -= m_DropShadowDistance;
                            break;
                    }
                }

                // Built on every paint from the chosen image and disposed after drawing.
                Image imgDrop = CreateDropImage(image);

                System.Drawing.Imaging.ImageAttributes iAttr = new System.Drawing.Imaging.ImageAttributes();
                // Starts as the identity matrix, which leaves colors unchanged; row 4 holds the
                // amounts added to each channel.
                float[][] ptsArray = {
                    new float[] {1, 0, 0, 0, 0},
                    new float[] {0, 1, 0, 0, 0},
                    new float[] {0, 0, 1, 0, 0},
                    new float[] {0, 0, 0, 1, 0},
                    new float[] {0, 0, 0, 0, 1}};
                // Adds 0.1 to red, green and blue, which lightens the image on hover.
                if (this.m_Highlight) { ptsArray[4][0] = ptsArray[4][1] = ptsArray[4][2] = 0.1f; }
                // Each output channel becomes 0.3 R + 0.59 G + 0.11 B, a shade of gray. For a
                // pixel 200,100,50 that is 60 + 59 + 5.5 = 124.5 out of 255 in every channel.
                if (!this.Enabled) {
                    ptsArray[0][0] = ptsArray[0][1] = ptsArray[0][2] = 0.3f;
                    ptsArray[1][0] = ptsArray[1][1] = ptsArray[1][2] = 0.59f;
                    ptsArray[2][0] = ptsArray[2][1] = ptsArray[2][2] = 0.11f;
                }
                iAttr.SetColorMatrix(new System.Drawing.Imaging.ColorMatrix(ptsArray));

                // The shadow is drawn first so the image covers it. Both scale the whole source
                // image to iWidth by iHeight, and only the image goes through the color matrix.
                if (this.m_DropShadow)
                    pevent.Graphics.DrawImage(imgDrop, new Rectangle(drawX, drawY, iWidth, iHeight), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
                pevent.Graphics.DrawImage(image, new Rectangle(x, y, iWidth, iHeight), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, iAttr);
                imgDrop.Dispose();
            }
        }

        /// <summary>
        /// Copies the image into a new bitmap. For each pixel whose alpha is not zero, it writes a
        /// weighted gray into the blue, green and red bytes and the shadow color's alpha into the
        /// alpha byte. Fully transparent pixels keep their copied values, and the caller owns the
        /// returned bitmap.
        /// </summary>
        private unsafe Image CreateDisabledImage(Image image) {
            Bitmap bmpNew = new Bitmap(image.Clone() as Image, image.Width, image.Height);
            System.Drawing.Imaging.BitmapData bits1 = bmpNew.LockBits(new Rectangle(0, 0, image.Width, image.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            Bitmap bmpOld = new Bitmap(image);
            System.Drawing.Imaging.BitmapData bits0 = bmpOld.LockBits(new Rectangle(0, 0, image.Width, image.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            int bytesPerPixel = 4;

            for (int y = 0; y < bits0.Height; y++) {
                byte* row0 = (byte*)bits0.Scan0 + (y * bits0.Stride);
                byte* row1 = (byte*)bits1.Scan0 + (y * bits1.Stride);
                for (int x = 0; x < bits0.Width; x++) {
                    if (row0[x * bytesPerPixel + 3] != 0) {
                        byte col = (byte)(row0[x * bytesPerPixel + 0] * 0.30f + row0[x * bytesPerPixel + 1] * 0.59f + row0[x * bytesPerPixel + 0] * 0.11f);
                        row1[x * bytesPerPixel + 0] = col;
                        row1[x * bytesPerPixel + 1] = col;
                        row1[x * bytesPerPixel + 2] = col;
                        row1[x * bytesPerPixel + 3] = this.m_DropShadowColor.A;
                    }
                }
            }

            bmpNew.UnlockBits(bits1);
            bmpOld.UnlockBits(bits0);
            
            return bmpNew;
        }
        /// <summary>
        /// Returns a silhouette the size of the image: each pixel with nonzero alpha becomes
        /// exactly m_DropShadowColor, and fully transparent pixels stay as copied. The caller must
        /// dispose it, as OnPaint does.
        /// </summary>
        private unsafe Image CreateDropImage(Image image) {
            Image imgClone = image.Clone() as Image;
            Bitmap bmpNew = new Bitmap(imgClone, image.Width, image.Height);
            imgClone.Dispose();
            // Both bitmaps are locked as 32bppArgb, so each pixel takes four bytes stored blue,
            // green, red, alpha; that is why B goes at offset 0 and alpha at offset 3. Rows are
            // stepped by Stride because it can exceed Width times 4.
            System.Drawing.Imaging.BitmapData bits1 = bmpNew.LockBits(new Rectangle(0, 0, image.Width, image.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            Bitmap bmpOld = new Bitmap(image);
            System.Drawing.Imaging.BitmapData bits0 = bmpOld.LockBits(new Rectangle(0, 0, image.Width, image.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            int bytesPerPixel = 4;

            for (int y = 0; y < bits0.Height; y++) {
                byte* row0 = (byte*)bits0.Scan0 + (y * bits0.Stride);
                byte* row1 = (byte*)bits1.Scan0 + (y * bits1.Stride);
                for (int x = 0; x < bits0.Width; x++) {
                    // Any nonzero alpha, even 1, yields a pixel in the full shadow color, so soft
                    // semi-transparent edges get a hard-edged shadow.
                    if (row0[x * bytesPerPixel + 3] != 0) {
                        row1[x * bytesPerPixel + 0] = this.m_DropShadowColor.B;
                        row1[x * bytesPerPixel + 1] = this.m_DropShadowColor.G;
                        row1[x * bytesPerPixel + 2] = this.m_DropShadowColor.R;
                        row1[x * bytesPerPixel + 3] = this.m_DropShadowColor.A;
                    }
                }
            }

            // The bits must be unlocked before the bitmap is drawn or disposed.
            bmpNew.UnlockBits(bits1);
            bmpOld.UnlockBits(bits0);
            bmpOld.Dispose();

            return bmpNew;
        }

        /// <summary>
        /// Sets the name and a 173 by 184 size between SuspendLayout and ResumeLayout(false), which
        /// resumes without forcing a layout pass.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // ImageButton
            // 
            this.Name = "ImageButton";
            this.Size = new System.Drawing.Size(173, 184);
            this.ResumeLayout(false);
        }
    }
}
