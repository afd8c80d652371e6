/*
 * Holds shared helpers. One builds a rounded-rectangle Region by tracing a circle on a scratch
 * bitmap; Button clips to it when its radius is nonzero. Another gives the data file path beside
 * the running assembly, and an XmlDocument subclass reads and writes files as Deflate-compressed
 * XML.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Xml;

namespace TORDERIA
{
    public static class Global
    {
        /// <summary>
        /// Builds the region as a symmetric cross of rectangles. The top-left quarter of a circle
        /// is traced pixel by pixel, and each row's band is mirrored to all four corners by
        /// shrinking its width and height equally on both sides.
        /// </summary>
        public static Region CreateRoundedRegion(Rectangle rect, int radius)
        {
            Bitmap tmp = new Bitmap(rect.Width, rect.Height);
            Graphics grfx = Graphics.FromImage(tmp);

            int diameter = radius * 2;
            // On a black background, any pixel with red above 0 belongs to the circle outline.
            grfx.Clear(Color.Black);
            // The scratch bitmap starts at the rectangle's corner, so the circle is drawn at 0, 0.
            Pen pen = new Pen(Color.Red);
            grfx.DrawEllipse(pen, new Rectangle(0, 0, diameter, diameter));
            pen.Dispose();

            // Starts with the core rectangle inset by the radius on every side; the bands added
            // below widen it toward the edges.
            Region rgn = new Region(new Rectangle(rect.X + radius, rect.Y + radius, rect.Width - diameter, rect.Height - diameter));
            for (int y = rect.Y; y < rect.Y + radius + 1; y++)
            {
                int x = rect.X;
                while (x < rect.X + radius + 1)
                {
                    if (tmp.GetPixel(x - rect.X, y - rect.Y).R > 0)
                    {
                        // Adds a band from the first outline pixel in this row, inset equally
                        // left-right and top-bottom. In rect 0,0,100,40, a hit at x 2, y 1 adds
                        // 2,1,96,38.
                        rgn.Union(new Rectangle(x, y, rect.Width - (x - rect.X) * 2, rect.Height - (y - rect.Y) * 2));
                        break;
                    }
                    x++;
                }
                // A hit in column 0 means the circle has reached its widest point, so that band
                // already spans the full width and later rows would add nothing.
                if (x == rect.X) break;
            }

            tmp.Dispose();
            grfx.Dispose();
            return rgn;
        }

        /// <summary>
        /// Resolves to TORDERIA.dat in the directory of the running assembly, not the current
        /// directory.
        /// </summary>
        public static string gstrDataFile = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "TORDERIA.dat");
    }

    public class XXmlDocument : XmlDocument
    {
        public XXmlDocument()
        {
            // A null resolver keeps external DTDs and entities from being fetched during parsing.
            XmlResolver = null;
        }

        public override void Load(string filename)
        {
            FileStream fs = null;
            System.IO.Compression.DeflateStream zs = null;
            try
            {
                fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
                zs = new System.IO.Compression.DeflateStream(fs, System.IO.Compression.CompressionMode.Decompress, false);
                // Calls the Stream overload, so the file is read as raw Deflate data.
                Load(zs);
            }
            catch
            {
                // Any failure, including a missing file, is reported as this ArgumentException,
                // and the original exception is dropped.
                throw new ArgumentException("The file is not in the expected format.");
            }
            finally
            {
                // Each close is guarded because either stream is still null if its constructor
                // failed.
                try { zs.Close(); }
                catch { }
                try { fs.Close(); }
                catch { }
            }
        }

        public override void Save(string filename)
        {
            // FileMode.Create truncates an existing file.
            FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.ReadWrite);
            System.IO.Compression.DeflateStream zs = new System.IO.Compression.DeflateStream(fs, System.IO.Compression.CompressionMode.Compress, false);
            Save(zs);
            // The Deflate stream must close first to flush its last compressed data into the file;
            // because leaveOpen is false, this also closes fs.
            zs.Close();
            fs.Close();
        }
    }
}
