/*
 * Joins several WAV clips into one. The first pass sums each clip's data size on the assumption
 * that each clip starts with a 44-byte header. The second pass writes a fresh 44-byte header for
 * mono 16-bit 8000 Hz PCM, then copies the bytes after each clip's header in list order. For
 * example, clips of 1044 and 2044 bytes give 3000 data bytes, a 3044-byte result and a RIFF size
 * of 3036.
 */
using System.Collections.Generic;

/// <exclude /> 
namespace Infragistics.Web.UI.EditorControls
{
	public class CaptchaAudioManager
	{
		#region Private Constants

		private const short CHANNELS = 1;
		private const short BITS_PER_SAMPLE = 16;
		private const int RATE = 8000;

		#endregion Private Constants

		public CaptchaAudioManager()
		{
		}

		/// <summary>
		/// Merges files into one.
		/// </summary>
		public byte[] MergeFiles( IList<byte[]> audioFiles )
		{
			int outLength = 0;
			int dataLength = 0;

			foreach ( byte[] file in audioFiles )
			{
				int length = 0;
				int fileDataLength = 0;

				this.ExtractDataLength( file, out length, out fileDataLength );

				dataLength += fileDataLength;
				outLength = dataLength + 44;
			}

			// The stream wraps a fixed array and cannot grow, so the header plus the data must
			// fill outLength exactly.
			byte[] outFile = new byte[ outLength ];
			System.IO.MemoryStream outMs = new System.IO.MemoryStream( outFile );
			this.GenerateHeader( outMs, outLength - 8, dataLength );

			foreach ( byte[] file in audioFiles )
			{
				System.IO.MemoryStream fileMs = new System.IO.MemoryStream( file );
				byte[] dataFileData = new byte[ fileMs.Length - 44 ];

				fileMs.Position = 44;
				fileMs.Read( dataFileData, 0, dataFileData.Length );
				fileMs.Close();

				outMs.Write( dataFileData, 0, dataFileData.Length );
			}

			outMs.Close();

			return outFile;
		}

		private void ExtractDataLength( byte[] wav, out int length, out int dataLength )
		{
			System.IO.MemoryStream ms = new System.IO.MemoryStream( wav );
			System.IO.BinaryReader reader = new System.IO.BinaryReader( ms );

			// Only the stream length is used; the clip's own header is not parsed.
			dataLength = ( int )ms.Length - 44;
			length = ( int )ms.Length - 8;

			reader.Close();
			ms.Close();
		}

		private void GenerateHeader( System.IO.MemoryStream ms, int length, int dataLength )
		{
			System.IO.BinaryWriter writer = new System.IO.BinaryWriter( ms );

			// BinaryWriter writes each ASCII char as one byte, so the fields total
			// 4+4+4+4+4+2+2+4+4+2+2+4+4 = 44 bytes.
			writer.Write( 'R' );
			writer.Write( 'I' );
			writer.Write( 'F' );
			writer.Write( 'F' );
			writer.Write( length );
			writer.Write( 'W' );
			writer.Write( 'A' );
			writer.Write( 'V' );
			writer.Write( 'E' );
			writer.Write( 'f' );
			writer.Write( 'm' );
			writer.Write( 't' );
			writer.Write( ' ' );
			writer.Write( 16 );
			writer.Write( ( short )1 );
			writer.Write( ( short )1 );
			writer.Write( RATE );
			// The byte rate is 1 channel × 8000 samples × 2 bytes = 16000 per second, and the
			// block align written next is 2 bytes.
			writer.Write( 1 * RATE * 16 / 8 );
			writer.Write( ( short )2 );
			writer.Write( ( short )16 );
			writer.Write( 'd' );
			writer.Write( 'a' );
			writer.Write( 't' );
			writer.Write( 'a' );
			writer.Write( dataLength );
		}
	}
}
