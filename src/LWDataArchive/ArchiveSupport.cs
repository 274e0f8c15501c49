/*
 * Turns a DataTable into gzip-compressed XML bytes and back, and keeps no state between calls.
 * DataTableToZipXML writes the table and its schema as XML into memory, then hands those bytes to
 * ZipByteArray. DataTableFromZipXML runs the reverse path: it inflates the bytes through
 * UnzipByteArray and reads the XML into a new table.
 */
using System.Data;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace LWDataArchive
{
    public static class ArchiveSupport
    {
        /// <summary>
        /// Returns null when dt is null; otherwise it returns the gzip bytes of the table's XML.
        /// </summary>
        public static byte[] DataTableToZipXML(DataTable dt)
        {
            byte[] result = null;

            if (dt != null)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    try
                    {
                        // Commits pending edits first, which sets every row state to Unchanged, so
                        // this call changes the table passed in.
                        dt.AcceptChanges();
                        dt.RemotingFormat = SerializationFormat.Xml;
                        // WriteSchema embeds the column definitions in the XML, which lets ReadXml
                        // rebuild the columns and their types on the way back in.
                        dt.WriteXml(ms, XmlWriteMode.WriteSchema);

                        result = ZipByteArray(ms.ToArray());
                    }
                    catch
                    {
                        throw;
                    }
                    finally
                    {
                        ms.Close();
                    }
                }
            }
            return result;
        }

        public static DataTable DataTableFromZipXML(byte[] zipData)
        {
            DataTable dt = null;

            using (MemoryStream ms = new MemoryStream())
            {
                try
                {
                    byte[] unzipData = null;
                    UnzipByteArray(zipData, out unzipData);

                    // An empty inflated payload leaves dt null, so the caller gets null rather
                    // than an empty table.
                    if (unzipData.Length > 0)
                    {
                        ms.Write(unzipData, 0, unzipData.Length);
                        ms.Seek(0, SeekOrigin.Begin);

                        dt = new DataTable();
                        // Invariant culture keeps parsing the same whatever the machine's regional
                        // settings are.
                        dt.Locale = System.Globalization.CultureInfo.InvariantCulture;
                        dt.RemotingFormat = SerializationFormat.Xml;
                        dt.ReadXml(ms);
                    }
                }
                catch
                {
                    throw;
                }
                finally
                {
                    ms.Close();
                    if (dt != null)
                        dt.Dispose();
                }
            }

            return dt;
        }

        public static byte[] ZipByteArray(byte[] input)
        {
            byte[] output = null;

            MemoryStream ms = null;
            MemoryStream compressed = null;

            if (input != null)
            {
                try
                {
                    ms = new MemoryStream();
                    compressed = ms;

                    using (GZipStream zipStream = new GZipStream(ms, CompressionMode.Compress))
                    {
                        // Disposing the GZipStream also closes ms, so the local is cleared to keep
                        // the finally block from closing it a second time; compressed still holds
                        // the stream for reading the result.
                        ms = null; //let compress stream handle it

                        zipStream.Write(input, 0, input.Length);
                    }
                    // Read only after the using block, because disposing the GZipStream flushes
                    // the last compressed block and the gzip trailer; MemoryStream.ToArray still
                    // works on a closed stream.
                    output = compressed.ToArray();
                }
                catch
                {
                    throw;
                }
                finally
                {
                    if (ms != null) ms.Close();
                }
            }

            return output;
        }

        /// <summary>
        /// Inflates gzip bytes into output, and leaves output null when input is null.
        /// </summary>
        static bool UnzipByteArray(byte[] input, out byte[] output)
        {
            bool result = false;

            output = null;

            MemoryStream ms = null;

            try
            {
                if (input != null)
                {
                    ms = new MemoryStream(input);

                    using (GZipStream gZipStream = new GZipStream(ms, CompressionMode.Decompress))
                    {
                        // As in ZipByteArray, the GZipStream now owns the source stream and closes
                        // it.
                        ms = null; //let gZip handle it

                        try
                        {
                            using (MemoryStream outputStream = new MemoryStream())
                            {
                                byte[] buffer = new byte[4096];

                                int read;

                                // Copies in chunks of up to 4096 bytes until Read returns 0; for
                                // example, 10000 inflated bytes may arrive as 4096, 4096 and 1808.
                                while ((read = gZipStream.Read(buffer, 0, buffer.Length)) != 0)
                                {
                                    outputStream.Write(buffer, 0, read);
                                }

                                output = outputStream.ToArray();
                            }
                        }
                        catch
                        {
                            throw;
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (ms != null) ms.Close();
            }

            return result;
        }
    }
}
