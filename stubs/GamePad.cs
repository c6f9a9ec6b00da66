// Stand-in for the XNA Framework's gamepad input, a device: GetState reads player one's sticks
// from the file that GAMEPAD_FILE names, four numbers, else the pad is not connected.
using System;
using System.Globalization;
using System.IO;

namespace Microsoft.Xna.Framework
{
    public enum PlayerIndex { One }

    public struct Vector2
    {
        public float X;
        public float Y;
    }
}

namespace Microsoft.Xna.Framework.Input
{
    public struct GamePadThumbSticks
    {
        public Vector2 Left;
        public Vector2 Right;
    }

    public struct GamePadState
    {
        public bool IsConnected;
        public GamePadThumbSticks ThumbSticks;
    }

    public static class GamePad
    {
        /// <summary>
        /// playerIndex is ignored and the numbers are returned unclamped with no dead zone, whereas
        /// XNA reads that player's controller and by default applies an independent-axes dead zone.
        /// </summary>
        public static GamePadState GetState(PlayerIndex playerIndex)
        {
            GamePadState state = new GamePadState();
            string path = Environment.GetEnvironmentVariable("GAMEPAD_FILE");
            if (String.IsNullOrEmpty(path))
                return state;

            string[] values;
            try
            {
                values = File.ReadAllText(path).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            }
            catch (IOException)     // Unplugged: no file
            {
                return state;
            }

            float[] axes = new float[4];
            if (values.Length != axes.Length)
                return state;
            for (int i = 0; i < axes.Length; i++)
            {
                if (!Single.TryParse(values[i], NumberStyles.Float, CultureInfo.InvariantCulture, out axes[i]))
                    return state;
            }

            state.IsConnected = true;
            state.ThumbSticks.Left = new Vector2 { X = axes[0], Y = axes[1] };
            state.ThumbSticks.Right = new Vector2 { X = axes[2], Y = axes[3] };
            return state;
        }
    }
}
