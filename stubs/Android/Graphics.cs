// Stand-in of Android.Graphics as Mono.Android binds it: Color, Point, Bitmap/BitmapFactory (reads a PNG's
// size from its header) and Android.Graphics.Drawables (Drawable, BitmapDrawable).
using System;
using System.IO;

namespace Android.Graphics
{
    public struct Color : IEquatable<Color>
    {
        public Color(int r, int g, int b) : this(r, g, b, 255) { }
        public Color(int r, int g, int b, int a) { R = (byte)r; G = (byte)g; B = (byte)b; A = (byte)a; }

        public byte A { get; }
        public byte R { get; }
        public byte G { get; }
        public byte B { get; }

        public static Color Black => new Color(0, 0, 0);
        public static Color White => new Color(255, 255, 255);
        public static Color Red => new Color(255, 0, 0);
        public static Color Blue => new Color(0, 0, 255);
        public static Color DarkBlue => new Color(0, 0, 139);

        public static Color Rgb(int red, int green, int blue) { return new Color(red, green, blue); }

        public int ToArgb() { return A << 24 | R << 16 | G << 8 | B; }

        public bool Equals(Color other) { return ToArgb() == other.ToArgb(); }
        public override bool Equals(object obj) { return obj is Color c && Equals(c); }
        public override int GetHashCode() { return ToArgb(); }
        public static bool operator ==(Color a, Color b) { return a.Equals(b); }
        public static bool operator !=(Color a, Color b) { return !a.Equals(b); }

        /// <summary>The colour's name when it is one of the named colours above, else #RRGGBB (#AARRGGBB when not opaque).</summary>
        public override string ToString()
        {
            foreach (var (name, c) in new[] { ("Black", Black), ("White", White), ("Red", Red), ("Blue", Blue), ("DarkBlue", DarkBlue) })
                if (c == this) return name;
            return A == 255 ? $"#{R:X2}{G:X2}{B:X2}" : $"#{A:X2}{R:X2}{G:X2}{B:X2}";
        }
    }

    public partial class Point : Java.Lang.Object
    {
        public int X;
        public int Y;
        public Point() { }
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
        static readonly byte[] PngSignature = { 137, 80, 78, 71, 13, 10, 26, 10 };

        /// <summary>Reads the whole stream; a PNG gives a Bitmap of the size its header gives, anything else null (as Android does for undecodable data).</summary>
        public static Bitmap DecodeStream(Stream stream)
        {
            var data = new MemoryStream();
            stream.CopyTo(data);
            return Decode(data.ToArray());
        }

        internal static Bitmap Decode(byte[] b)
        {
            if (b.Length < 24) return null;
            for (int i = 0; i < PngSignature.Length; i++)
                if (b[i] != PngSignature[i]) return null;
            if (b[12] != 'I' || b[13] != 'H' || b[14] != 'D' || b[15] != 'R') return null;
            int width = b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19];
            int height = b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23];
            return width > 0 && height > 0 ? new Bitmap(width, height) : null;
        }
    }
}

namespace Android.Graphics.Drawables
{
    public abstract class Drawable : Java.Lang.Object
    {
        /// <summary>How the screen names it.</summary>
        internal abstract string Describe();
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Bitmap bitmap) { Bitmap = bitmap; }
        internal BitmapDrawable(Bitmap bitmap, string resourceName) { Bitmap = bitmap; ResourceName = resourceName; }

        public Bitmap Bitmap { get; }
        internal string ResourceName { get; }

        internal override string Describe()
        {
            if (ResourceName != null) return ResourceName;
            return Bitmap == null ? "bitmap(none)" : "bitmap " + Bitmap.Width + "x" + Bitmap.Height;
        }
    }
}
