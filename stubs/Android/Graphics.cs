// Stand-in of Android.Graphics as Mono.Android binds it: Color, Point, Bitmap/BitmapFactory (reads a PNG's
// size from its header) and Android.Graphics.Drawables (Drawable, BitmapDrawable).
using System;
using System.Buffers.Binary;
using System.IO;

namespace Android.Graphics
{
    public struct Color
    {
        public Color(int r, int g, int b) { R = (byte)r; G = (byte)g; B = (byte)b; }

        public byte R { get; }
        public byte G { get; }
        public byte B { get; }

        public static Color Black => new Color(0, 0, 0);
        public static Color White => new Color(255, 255, 255);
        public static Color Red => new Color(255, 0, 0);
        public static Color Blue => new Color(0, 0, 255);
        public static Color DarkBlue => new Color(0, 0, 139);

        public static Color Rgb(int red, int green, int blue) { return new Color(red, green, blue); }

        /// <summary>The colour's name when it is one of the named colours above, else #RRGGBB.</summary>
        public override string ToString()
        {
            foreach (var (name, c) in new[] { ("Black", Black), ("White", White), ("Red", Red), ("Blue", Blue), ("DarkBlue", DarkBlue) })
                if (c.Equals(this)) return name;
            return $"#{R:X2}{G:X2}{B:X2}";
        }
    }

    public class Point : Java.Lang.Object
    {
        public int X;
        public int Y;
        public Point(int x, int y) { X = x; Y = y; }
    }

    public sealed class Bitmap : Java.Lang.Object
    {
        internal Bitmap(int width, int height) { Width = width; Height = height; }
        public int Width { get; }
        public int Height { get; }
    }

    public static class BitmapFactory
    {
        /// <summary>A PNG: its size is in the IHDR chunk at bytes 16–23.</summary>
        public static Bitmap DecodeStream(Stream stream)
        {
            var header = new byte[24];
            stream.ReadExactly(header);
            return new Bitmap(BinaryPrimitives.ReadInt32BigEndian(header.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(header.AsSpan(20)));
        }
    }
}

namespace Android.Graphics.Drawables
{
    public abstract class Drawable : Java.Lang.Object
    {
        /// <summary>How the screen names it.</summary>
        internal string Name;
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Bitmap bitmap) { Name = "bitmap " + bitmap.Width + "x" + bitmap.Height; }
        internal BitmapDrawable(string resourceName) { Name = resourceName; }
    }
}
