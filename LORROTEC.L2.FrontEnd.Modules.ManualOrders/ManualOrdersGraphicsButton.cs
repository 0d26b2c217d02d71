/*
 * Draws a button from up to four supplied images (normal, highlight, depressed, disabled) with a
 * centred text label, and implements IButtonControl so a form can treat it as a button. Mouse and
 * keyboard handlers move _graphicsButtonState between Normal, Highlight and Depressed and call
 * Invalidate. GraphicsButtonOnPaint then picks the image from that state and from Enabled. Clicks
 * from the Click event, from Space, Return or Escape released while depressed, or from
 * PerformClick all go through OnClicked, which sets the parent form's DialogResult and then raises
 * Clicked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LORROTEC.L2.FrontEnd.Modules.ManualOrders
{
    public class ManualOrdersGraphicsButton : UserControl, IButtonControl
    {
        /// <summary>
        /// Set by the input handlers and read only in GraphicsButtonOnPaint.
        /// </summary>
        private GraphicsButtonState _graphicsButtonState;
        private Image _normalImage;
        private Image _highlitImage;
        private Image _depressedImage;
        private Image _disabledImage;
        private string _labelText = string.Empty;
        private Font _labelFont = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
        private Color _labelColor = Color.Black;
        /// <summary>
        /// Cached brush for LabelColor; replaced whenever LabelColor changes and disposed in
        /// Dispose.
        /// </summary>
        private Brush _brush = new SolidBrush(Color.Black);
        private bool _allowKeyboard = true;
        /// <summary>
        /// Defaults to DialogResult.None and is copied to the parent form on every click.
        /// </summary>
        private DialogResult _dialogResult;
        private IContainer components;

        public ManualOrdersGraphicsButton()
        {
            InitializeComponent();
        }

        public event EventHandler Clicked;

        private void OnClicked(EventArgs e)
        {
            // As a Button does, a click hands DialogResult to the form, which closes a modal dialog.
            var form = FindForm();
            if (form != null)
            {
                form.DialogResult = _dialogResult;
            }

            if (Clicked == null)
            {
                return;
            }

            Clicked(this, e);
        }

        public Image NormalImage
        {
            get { return _normalImage; }
            set
            {
                _normalImage = value;

                // Each appearance setter invalidates, so the next paint shows the change.
                Invalidate();
            }
        }

        public Image HighlightImage
        {
            get { return _highlitImage; }
            set
            {
                _highlitImage = value;

                Invalidate();
            }
        }

        public Image DepressedImage
        {
            get { return _depressedImage; }
            set
            {
                _depressedImage = value;

                Invalidate();
            }
        }

        public Image DisabledImage
        {
            get { return _disabledImage; }
            set
            {
                _disabledImage = value;

                Invalidate();
            }
        }

        public string LabelText
        {
            get { return _labelText; }
            set
            {
                _labelText = value;

                Invalidate();
            }
        }

        public Font LabelFont
        {
            get { return _labelFont; }
            set
            {
                _labelFont = value;

                Invalidate();
            }
        }

        public Color LabelColor
        {
            get { return _labelColor; }
            set
            {
                _labelColor = value;

                // The old brush is disposed before it is replaced, since paint draws the enabled
                // label with the cached _brush rather than a new brush each time.
                _brush.Dispose();
                _brush = new SolidBrush(value);

                Invalidate();
            }
        }

        public bool AllowKeyboard
        {
            get { return _allowKeyboard; }
            set { _allowKeyboard = value; }
        }

        private void GraphicsButtonOnClick(object sender, EventArgs e)
        {
            // Clicks on a disabled or hidden control are ignored.
            if (!Enabled || !Visible)
            {
                return;
            }

            OnClicked(EventArgs.Empty);
        }

        private void GraphicsButtonOnKeyDown(object sender, KeyEventArgs e)
        {
            if (!_allowKeyboard)
            {
                return;
            }

            // Only Space, Return and Escape act as press keys; any other key leaves the state
            // unchanged.
            if ((e.KeyCode != Keys.Space) &&
                (e.KeyCode != Keys.Return) &&
                (e.KeyCode != Keys.Escape))
            {
                return;
            }

            _graphicsButtonState = GraphicsButtonState.Depressed;

            Invalidate();
        }

        private void GraphicsButtonOnKeyUp(object sender, KeyEventArgs e)
        {
            if (!_allowKeyboard)
            {
                return;
            }

            if ((e.KeyCode != Keys.Space) && 
                (e.KeyCode != Keys.Return) &&
                (e.KeyCode != Keys.Escape))
            {
                return;
            }

            // A click fires only if the key-down left the button Depressed and nothing reset it in
            // between, for example a MouseLeave setting Normal while the key was held.
            if ((_graphicsButtonState == GraphicsButtonState.Depressed) &&
                Enabled &&
                Visible) 
            {
                OnClicked(EventArgs.Empty);
            }

            // Releasing a press key always returns to Normal, even while the pointer is over the
            // control.
            _graphicsButtonState = GraphicsButtonState.Normal;

            Invalidate();
        }

        private void GraphicsButtonOnMouseDown(object sender, MouseEventArgs e)
        {
            _graphicsButtonState = GraphicsButtonState.Depressed;

            Invalidate();
        }

        private void GraphicsButtonOnMouseUp(object sender, MouseEventArgs e)
        {
            // The click itself comes from the Click event, not from this handler.
            _graphicsButtonState = GraphicsButtonState.Highlight;

            Invalidate();
        }

        private void GraphicsButtonOnMouseEnter(object sender, EventArgs e)
        {
            _graphicsButtonState = GraphicsButtonState.Highlight;

            Invalidate();
        }

        private void GraphicsButtonOnMouseLeave(object sender, EventArgs e)
        {
            _graphicsButtonState = GraphicsButtonState.Normal;

            Invalidate();
        }

        private void GraphicsButtonOnEnter(object sender, EventArgs e)
        {
            // Gaining or losing focus only repaints; the state is not changed.
            Invalidate();
        }

        private void GraphicsButtonOnLeave(object sender, EventArgs e)
        {
            Invalidate();
        }

        private void GraphicsButtonOnPaint(object sender, PaintEventArgs e)
        {
            // Falls back to the normal image only when disabled with no disabled image; when
            // enabled, the highlight or depressed image is used as is, even if it is null.
            Image image = _normalImage;

            if (Enabled)
            {
                if (_graphicsButtonState == GraphicsButtonState.Highlight)
                {
                    image = _highlitImage;
                }
                else if (_graphicsButtonState == GraphicsButtonState.Depressed)
                {
                    image = _depressedImage;
                }
            }
            else
            {
                if (_disabledImage != null)
                {
                    image = _disabledImage;
                }
            }

            if (image != null)
            {
                Graphics graphics = e.Graphics;

                Rectangle destination = new Rectangle(0, 0, Width, Height);

                graphics.DrawImage(image, destination, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);

                RectangleF labelRectangle = GetRectangleOfLabel(graphics);

                // Empty comes back when there is no Graphics or no font, and then no label is
                // drawn.
                if (labelRectangle == RectangleF.Empty)
                {
                    return;
                }

                Brush brush = _brush;
                if (!Enabled)
                {
                    // Disabled text uses the label colour at half brightness: (200, 100, 50)
                    // becomes (100, 50, 25), fully opaque.
                    brush = new SolidBrush(Color.FromArgb(_labelColor.R/2, _labelColor.G/2, _labelColor.B/2));
                }

                graphics.DrawString(_labelText, _labelFont, brush, labelRectangle.Location);

                // Only the temporary disabled brush is disposed; the cached _brush stays for later
                // paints.
                if (brush != _brush)
                {
                    brush.Dispose();
                }
            }
            else
            {
                // With no image for the current state a red cross is drawn and the label is
                // skipped.
                e.Graphics.DrawLine(Pens.Red, 0, 0, Width, Height);

                e.Graphics.DrawLine(Pens.Red, 0, Height, Width, 0);
            }
        }

        private RectangleF GetRectangleOfLabel(Graphics theGraphics)
        {
            if (theGraphics == null)
            {
                return RectangleF.Empty;
            }

            if (_labelFont == null)
            {
                return RectangleF.Empty;
            }

            RectangleF retVal = new RectangleF();
            retVal.Size = theGraphics.MeasureString(_labelText, _labelFont);

            // Centres the measured text: on a 131 x 111 control, text measuring 51 x 15 gets X =
            // 40 and Y = 48, and text wider than the control gets a negative X.
            retVal.X = (float)((Width - retVal.Width) * 0.5);
            retVal.Y = (float)((Height - retVal.Height) * 0.5);

            return retVal;
        }

        #region IButtonControl Members

        public DialogResult DialogResult
        {
            get { return _dialogResult; }
            set { _dialogResult = value; }
        }

        /// <summary>
        /// Has no effect; the button looks the same whether or not it is the form's default.
        /// </summary>
        public void NotifyDefault(bool value)
        {
        }

        public void PerformClick()
        {
            // Unlike the Click and key paths, this checks only CanSelect, which WinForms makes
            // false for a disabled or invisible control.
            if (CanSelect)
            {
                OnClicked(EventArgs.Empty);
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                // The label brush is owned by this control, so it is released here along with the
                // designer container.
                _brush.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every handler above is attached here, so none of them fires unless this runs;
        /// DoubleBuffered avoids flicker from the frequent Invalidate calls.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.DoubleBuffered = true;
            this.Name = "ManualOrdersGraphicsButton";
            this.Size = new System.Drawing.Size(131, 111);
            this.Click += new System.EventHandler(this.GraphicsButtonOnClick);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.GraphicsButtonOnPaint);
            this.Enter += new System.EventHandler(this.GraphicsButtonOnEnter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GraphicsButtonOnKeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.GraphicsButtonOnKeyUp);
            this.Leave += new System.EventHandler(this.GraphicsButtonOnLeave);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GraphicsButtonOnMouseDown);
            this.MouseEnter += new System.EventHandler(this.GraphicsButtonOnMouseEnter);
            this.MouseLeave += new System.EventHandler(this.GraphicsButtonOnMouseLeave);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GraphicsButtonOnMouseUp);
            this.ResumeLayout(false);
        }
    }
}
