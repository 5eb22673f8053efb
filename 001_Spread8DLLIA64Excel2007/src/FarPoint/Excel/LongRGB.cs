/*
 * Holds a color as red, green, blue and a fourth byte, read and written in that order, and
 * converts it to and from System.Drawing.Color. Whether the fourth byte acts as alpha depends on
 * how the instance was filled. After Read the color is always opaque, while a value set through
 * the color property keeps its alpha in reserved.
 */
namespace FarPoint.Excel
{
    using System;
    using System.Drawing;
    using System.IO;

    [CLSCompliant(false)]
    public class LongRGB : IBiff8Structure
    {
        /// <summary>
        /// Set only by Read and never cleared, so assigning color to an instance read from a stream
        /// still yields an opaque result from the getter.
        /// </summary>
        private bool readFromStream;
        private byte redValue;
        private byte greenValue;
        private byte blueValue;
        private byte reservedValue;

        public byte red
        {
            get
            {
                return this.redValue;
            }
            set
            {
                this.redValue = value;
            }
        }

        public byte green
        {
            get
            {
                return this.greenValue;
            }
            set
            {
                this.greenValue = value;
            }
        }

        public byte blue
        {
            get
            {
                return this.blueValue;
            }
            set
            {
                this.blueValue = value;
            }
        }

        public byte reserved
        {
            get
            {
                return this.reservedValue;
            }
            set
            {
                this.reservedValue = value;
            }
        }

        public Color color
        {
            get
            {
                // A stream-read color ignores the fourth byte and is fully opaque.
                if (this.readFromStream)
                {
                    return Color.FromArgb(0xff, this.red, this.green, this.blue);
                }
                return Color.FromArgb(this.reserved, this.red, this.green, this.blue);
            }
            set
            {
                // Color.Empty is stored as white with a zero fourth byte; the getter then returns
                // transparent white, not Empty.
                if (value.IsEmpty)
                {
                    this.reserved = 0;
                    this.red = 0xff;
                    this.green = 0xff;
                    this.blue = 0xff;
                }
                else
                {
                    // Otherwise alpha goes into reserved and is therefore written to the stream as
                    // the fourth byte.
                    this.reserved = value.A;
                    this.red = value.R;
                    this.green = value.G;
                    this.blue = value.B;
                }
            }
        }

        public void Read(BinaryReader reader)
        {
            this.readFromStream = true;
            this.red = reader.ReadByte();
            this.green = reader.ReadByte();
            this.blue = reader.ReadByte();
            this.reserved = reader.ReadByte();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(this.red);
            writer.Write(this.green);
            writer.Write(this.blue);
            writer.Write(this.reserved);
        }

        public BiffRec Type
        {
            get
            {
                return BiffRec.NOTAVAILABLE;
            }
        }

        public int Size
        {
            get
            {
                return 4;
            }
        }
    }
}
