using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Win32;

namespace DoorsEASync
{
    #region C# equivalent of data structures
    /// <summary>
    /// Sequential layout keeps the fields in declared order so the struct matches the native
    /// rectangle it is marshalled to. Do not reorder or add fields.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public RECT(int left, int top, int right, int bottom)
        {
            this.Left = left;
            this.Top = top;
            this.Right = right;
            this.Bottom = bottom;
        }

        public int Left;        // x position of upper-left corner
        public int Top;         // y position of upper-left corner
        public int Right;       // x position of lower-right corner
        public int Bottom;      // y position of lower-right corner
    }

    /// <summary>
    /// Same rule as RECT: X before Y.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential)]
    public struct POINT
    {
        public POINT(int x, int y)
        {
            this.X = x;
            this.Y = y;
        }

        public int X;
        public int Y;
    }
    #endregion
}
