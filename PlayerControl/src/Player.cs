/*
 * Builds a playback bar entirely in code: a position slider on top and a row of image buttons plus
 * a speed label below. Each button carries its PlayerControlButtons value in Tag, so one Click
 * handler turns any button into a PlayerButtonClicked event, and the slider's Scroll becomes the
 * same event with Value. Public setters that are called off the UI thread re-post themselves
 * through OnUiThread and apply later. Drag events from any child are re-raised as the Player's
 * own, and AllowDrop is pushed down the same control tree.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PlayerControl
{
    /// <summary>
    /// Player bar: a TrackBarEx for the position, a row of ImageButtons and a label for the speed
    /// factor. A button click, or the user moving the slider, raises PlayerButtonClicked; values set
    /// from code raise nothing.
    /// </summary>
    public class Player : UserControl
    {
        /// <summary>
        /// The constructor gives buttons to nine of these members; Value is the notification raised
        /// by the slider.
        /// </summary>
        public enum PlayerControlButtons
        {
            Play,
            Stop,
            Pause,
            FastReverse,
            FastForward,
            NormalForward,
            NormalReverse,
            BufferBegin,
            BufferEnd,
            Value,
            TimerStart,
            TimerEnd
        }

        /// <summary>
        /// Carries which control fired; the value is fixed at construction and has no setter.
        /// </summary>
        public class PlayerControlEventArgs : EventArgs
        {
            private PlayerControlButtons m_PlayerControlButton;
            public PlayerControlButtons PlayerControlButton
            {
                get { return m_PlayerControlButton; }
            }

            public PlayerControlEventArgs(PlayerControlButtons button)
            {
                m_PlayerControlButton = button;
            }
        }

        public delegate void PlayerControlEventHandler(object sender, PlayerControlEventArgs e);

        /// <summary>
        /// Raised only from the Click and Scroll handlers, so subscribers run on the UI thread.
        /// </summary>
        public event PlayerControlEventHandler PlayerButtonClicked;

        private TrackBarEx tbPosition;
        private FlowLayoutPanel flpButtons;
        private Label lblSpeedFactor;
        private ToolTip ttButtons;

        public Player()
        {
            tbPosition = new TrackBarEx();
            flpButtons = new FlowLayoutPanel();
            lblSpeedFactor = new Label();
            ttButtons = new ToolTip();
            SuspendLayout();

            tbPosition.Name = "tbPosition";
            tbPosition.Dock = DockStyle.Top;
            tbPosition.TickStyle = TickStyle.BottomRight;
            tbPosition.Scroll += new EventHandler(tbPosition_Scroll);

            flpButtons.Name = "flpButtons";
            flpButtons.Dock = DockStyle.Fill;
            flpButtons.WrapContents = false;
            // Left to right as on a tape deck: begin, reverse, slower, stop, pause, play, faster,
            // forward, end.
            PlayerControlButtons[] order = new PlayerControlButtons[] {
                PlayerControlButtons.BufferBegin, PlayerControlButtons.NormalReverse, PlayerControlButtons.FastReverse,
                PlayerControlButtons.Stop, PlayerControlButtons.Pause, PlayerControlButtons.Play,
                PlayerControlButtons.FastForward, PlayerControlButtons.NormalForward, PlayerControlButtons.BufferEnd };
            // The resource is looked up by the enum member's name, so each image name must match
            // the member exactly; ResourceManager returns null for a missing name, which leaves
            // that button without an image.
            foreach (PlayerControlButtons button in order)
            {
                ImageButton ib = new ImageButton();
                ib.Name = "btn" + button.ToString();
                ib.Tag = button;
                ib.Size = new Size(32, 32);
                // Culture is null unless set, and the lookup then uses the current UI culture.
                ib.Image = (Image)Properties.Resources.ResourceManager.GetObject(button.ToString(), Properties.Resources.Culture);
                ib.Click += new EventHandler(button_Click);
                ttButtons.SetToolTip(ib, button.ToString());
                flpButtons.Controls.Add(ib);
            }

            lblSpeedFactor.Name = "lblSpeedFactor";
            lblSpeedFactor.AutoSize = false;
            lblSpeedFactor.Size = new Size(70, 32);
            lblSpeedFactor.TextAlign = ContentAlignment.MiddleLeft;
            lblSpeedFactor.Text = "1.0x";
            // Added after the loop, so the label sits to the right of the BufferEnd button.
            flpButtons.Controls.Add(lblSpeedFactor);

            // flpButtons is added before the Top-docked slider so that docking lays it out last
            // and it fills only the space left below the slider.
            Controls.Add(flpButtons);
            Controls.Add(tbPosition);
            Name = "Player";
            Size = new Size(420, 84);
            ResumeLayout(false);

            // Drops onto any part of the bar reach the Player's own DragOver/DragDrop handlers.
            ForwardDrag(this);
        }

        /// <summary>
        /// Attaches only to controls present at the time of the call, recursing through nested
        /// children; the Player's own events are not wrapped because they already reach its
        /// handlers.
        /// </summary>
        private void ForwardDrag(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                c.DragEnter += delegate(object s, DragEventArgs e) { OnDragEnter(e); };
                c.DragOver += delegate(object s, DragEventArgs e) { OnDragOver(e); };
                c.DragDrop += delegate(object s, DragEventArgs e) { OnDragDrop(e); };
                c.DragLeave += delegate(object s, EventArgs e) { OnDragLeave(e); };
                ForwardDrag(c);
            }
        }

        /// <summary>
        /// Children must accept drops themselves, or their Drag events never fire and ForwardDrag
        /// has nothing to forward.
        /// </summary>
        private static void SetAllowDrop(Control parent, bool value)
        {
            foreach (Control c in parent.Controls)
            {
                c.AllowDrop = value;
                SetAllowDrop(c, value);
            }
        }

        /// <summary>
        /// Setting this also sets every current descendant, so a drop anywhere on the bar is
        /// accepted.
        /// </summary>
        public override bool AllowDrop
        {
            get { return base.AllowDrop; }
            set
            {
                base.AllowDrop = value;
                SetAllowDrop(this, value);
            }
        }

        private void RaisePlayerButtonClicked(PlayerControlButtons button)
        {
            if (PlayerButtonClicked != null)
                PlayerButtonClicked(this, new PlayerControlEventArgs(button));
        }

        private void button_Click(object sender, EventArgs e)
        {
            // The cast assumes the sender's Tag holds a PlayerControlButtons value, which the
            // constructor sets on each button it wires to this handler.
            RaisePlayerButtonClicked((PlayerControlButtons)((Control)sender).Tag);
        }

        private void tbPosition_Scroll(object sender, EventArgs e)
        {
            // The event carries no position; handlers read the Value property to get it.
            RaisePlayerButtonClicked(PlayerControlButtons.Value);
        }

        /// <summary>
        /// Runs the setter on the UI thread; the replay engine sets values from its worker thread.
        /// </summary>
        private bool OnUiThread(MethodInvoker setter)
        {
            // BeginInvoke queues the setter and returns at once, so a getter read right after a
            // cross-thread set can still return the old value until the UI thread runs it.
            if (InvokeRequired)
            {
                BeginInvoke(setter);
                return false;
            }
            return true;
        }

        public int MinValue
        {
            get { return tbPosition.Minimum; }
            set
            {
                // On the UI thread the queued delegate re-enters this same setter, where
                // InvokeRequired is false and the assignment happens.
                if (!OnUiThread(delegate { MinValue = value; })) return;
                tbPosition.Minimum = value;
                tbPosition.Invalidate();
            }
        }

        public int MaxValue
        {
            get { return tbPosition.Maximum; }
            set
            {
                if (!OnUiThread(delegate { MaxValue = value; })) return;
                tbPosition.Maximum = value;
                tbPosition.Invalidate();
            }
        }

        /// <summary>
        /// Slider position, clamped to MinValue..MaxValue. Setting it raises no event.
        /// </summary>
        public int Value
        {
            get { return tbPosition.Value; }
            set
            {
                if (!OnUiThread(delegate { Value = value; })) return;
                // For example, with MinValue 0 and MaxValue 100, setting 150 stores 100 and
                // setting -5 stores 0.
                if (value < tbPosition.Minimum) value = tbPosition.Minimum;
                if (value > tbPosition.Maximum) value = tbPosition.Maximum;
                tbPosition.Value = value;
            }
        }

        public int SmallChange
        {
            get { return tbPosition.SmallChange; }
            set
            {
                if (!OnUiThread(delegate { SmallChange = value; })) return;
                tbPosition.SmallChange = value;
            }
        }

        public int LargeChange
        {
            get { return tbPosition.LargeChange; }
            set
            {
                if (!OnUiThread(delegate { LargeChange = value; })) return;
                tbPosition.LargeChange = value;
            }
        }

        /// <summary>
        /// Distance between ticks; at least 1, since TrackBarEx divides by it.
        /// </summary>
        public int TickFrequency
        {
            get { return tbPosition.TickFrequency; }
            set
            {
                if (!OnUiThread(delegate { TickFrequency = value; })) return;
                // For example, setting 0 or -3 stores 1.
                tbPosition.TickFrequency = value < 1 ? 1 : value;
                tbPosition.Invalidate();
            }
        }

        public string SpeedFactorText
        {
            get { return lblSpeedFactor.Text; }
            set
            {
                if (!OnUiThread(delegate { SpeedFactorText = value; })) return;
                lblSpeedFactor.Text = value;
            }
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            // Copies the Player's colour into TrackBarEx and repaints it, so the slider follows
            // ForeColor.
            tbPosition.ForegroundColor = ForeColor;
            tbPosition.Invalidate();
        }
    }
}
