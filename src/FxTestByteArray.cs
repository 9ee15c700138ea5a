/*
 * Serializes values into a byte buffer laid out as fixed-size binary fields. Each Add method
 * writes at the cursor rsize and advances it, while bsize records the allocated length. Integers
 * go in BitConverter's machine byte order, and strings are zero-padded to their field size.
 * GetString and GetHexString read fields back from given offsets. Nothing grows the buffer, so
 * writing past its end throws IndexOutOfRangeException.
 */
namespace FxTest
{
    using System;

    #region Structures used by FxTestWindows
    public class FxTestByteArray
    {
        public Byte[] buffer;
        /// <summary>
        /// Write cursor and count of bytes filled so far; it starts at 0.
        /// </summary>
        public Int32 rsize;
        public Int32 bsize;

        public FxTestByteArray()
        {
            // Default capacity is 15 * 1024 = 15360 bytes.
            this.buffer = new Byte[15 * 1024];
            this.bsize = 15 * 1024;
        }

        public FxTestByteArray(Int32 size)
        {
            this.buffer = new Byte[size];
            this.bsize = size;
        }

        /// <summary>
        /// Replaces the buffer with a new zeroed array, discarding its contents; rsize is left as
        /// it was.
        /// </summary>
        public void ReAllocBuffer(Int32 iSize)
        {
            this.buffer = new Byte[iSize];
            this.bsize = iSize;
        }

        public void AddUInt8(UInt32 u8)
        {
            this.buffer[rsize] = (Byte)u8;
            this.rsize++;
        }

        public void AddUInt16(UInt16 u16)
        {
            Byte[] u16val = BitConverter.GetBytes(u16);
            this.buffer[rsize] = u16val[0];
            this.rsize++;
            this.buffer[rsize] = u16val[1];
            this.rsize++;
        }

        public void AddUInt32(UInt32 u32)
        {
            Byte[] u32val = BitConverter.GetBytes(u32);
            this.buffer[rsize] = u32val[0];
            this.rsize++;
            this.buffer[rsize] = u32val[1];
            this.rsize++;
            this.buffer[rsize] = u32val[2];
            this.rsize++;
            this.buffer[rsize] = u32val[3];
            this.rsize++;
        }

        /// <summary>
        /// Overwrites four bytes at index without moving rsize.
        /// </summary>
        public void SetUInt32AtIndex(UInt32 u32, Int32 index)
        {
            Byte[] u32val = BitConverter.GetBytes(u32);

            this.buffer[index] = u32val[0];
            this.buffer[index + 1] = u32val[1];
            this.buffer[index + 2] = u32val[2];
            this.buffer[index + 3] = u32val[3];
        }

        public void AddUInt64(UInt64 u64)
        {
            Byte[] u64val = BitConverter.GetBytes(u64);
            this.buffer[rsize] = u64val[0];
            this.rsize++;
            this.buffer[rsize] = u64val[1];
            this.rsize++;
            this.buffer[rsize] = u64val[2];
            this.rsize++;
            this.buffer[rsize] = u64val[3];
            this.rsize++;
            this.buffer[rsize] = u64val[4];
            this.rsize++;
            this.buffer[rsize] = u64val[5];
            this.rsize++;
            this.buffer[rsize] = u64val[6];
            this.rsize++;
            this.buffer[rsize] = u64val[7];
            this.rsize++;
        }

        /// <summary>
        /// len counts bytes, each parsed from two hex characters of str, and zero bytes then pad up
        /// to stringsizeInStruct; "0AFF" with len 2 and size 4 writes 0A FF 00 00 and advances
        /// rsize by 4.
        /// </summary>
        public void AddStringAsHex(String str, Int32 len, Int32 stringsizeInStruct)
        {
            if (len > stringsizeInStruct) throw new Exception("len > stringsizeInStruct");

            for (int i = 0; i < len; i++)
            {
                String byteValue = str.Substring(i * 2, 2);
                this.buffer[rsize] = Convert.ToByte(byteValue, 16);
                this.rsize++;
            }

            for (int i = len; i < stringsizeInStruct; i++)
            {
                this.buffer[rsize] = 0;
                this.rsize++;
            }
        }

        /// <summary>
        /// Returns dash-separated hex pairs such as "0A-FF" for the dataSize bytes starting at
        /// sPos.
        /// </summary>
        public String GetHexString(Int32 sPos, Int32 dataSize, Int32 stringsizeInStruct)
        {
            return BitConverter.ToString(this.buffer, sPos, dataSize);
        }

        public void AddBuffer(Byte[] buff, Int32 len)
        {
            for (int i = 0; i < len; i++)
            {
                this.buffer[rsize] = buff[i];
                this.rsize++;
            }
        }

        /// <summary>
        /// Writes every ASCII byte of str, then pads from strlen rather than from the byte count up
        /// to stringsizeInStruct; "AB" with strlen 2 and size 5 gives 41 42 00 00 00, five bytes.
        /// </summary>
        public void AddString(String str, Int32 strlen, Int32 stringsizeInStruct)
        {
            if (strlen > stringsizeInStruct) throw new Exception("strlen > stringsizeInStruct");

            Byte[] buff;

            buff = System.Text.Encoding.ASCII.GetBytes(str);

            this.AddBuffer(buff, buff.Length);

            for (int i = strlen; i < stringsizeInStruct; i++)
            {
                this.buffer[rsize] = 0;
                this.rsize++;
            }
        }

        /// <summary>
        /// Reads the whole field, so trailing padding comes back as '\0' characters in the string.
        /// </summary>
        public String GetString(Int32 sPos, Int32 stringsizeInStruct)
        {
            return System.Text.Encoding.ASCII.GetString(this.buffer, sPos, stringsizeInStruct);
        }
    }
    #endregion
}
