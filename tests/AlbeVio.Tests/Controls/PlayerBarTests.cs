/*
 * Drives the player bar without a mouse. Buttons are found by name and clicked by invoking
 * Control.OnClick through reflection. Value is set past both ends to check clamping.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using PlayerControl;
using Xunit;

namespace AlbeVio.Tests.Controls
{
    using Player = PlayerControl.Player;

    /// <summary>
    /// The player bar reports the pressed button and keeps its slider in range.
    /// </summary>
    public class PlayerBarTests
    {
        private static void Press(Player player, string buttonName)
        {
            // A mouse click on an ImageButton ends in Control.OnClick.
            Control button = player.Controls.Find(buttonName, true)[0];
            // Find searches child controls recursively and the first match is taken. OnClick is
            // protected, so reflection raises Click on that child without a message loop.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void PressingAButtonRaisesTheEventWithThatButton()
        {
            Player player = new Player();
            List<Player.PlayerControlButtons> pressed = new List<Player.PlayerControlButtons>();
            player.PlayerButtonClicked += delegate(object sender, Player.PlayerControlEventArgs e) { pressed.Add(e.PlayerControlButton); };

            Press(player, "btnPlay");
            Press(player, "btnPause");
            Press(player, "btnFastForward");

            // One event arrives per press, in the order the buttons were pressed.
            Assert.Equal(new[] { Player.PlayerControlButtons.Play, Player.PlayerControlButtons.Pause, Player.PlayerControlButtons.FastForward }, pressed.ToArray());
        }

        [Fact]
        public void ValuePastTheEndsClampsAndRaisesNothing()
        {
            Player player = new Player { MinValue = 0, MaxValue = 100 };
            int events = 0;
            player.PlayerButtonClicked += delegate { events++; };

            // 150 clamps to MaxValue 100 and -5 clamps to MinValue 0, and neither clamp raises
            // PlayerButtonClicked.
            player.Value = 150;
            Assert.Equal(100, player.Value);
            player.Value = -5;
            Assert.Equal(0, player.Value);
            Assert.Equal(0, events);
        }
    }
}
