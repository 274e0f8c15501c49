/*
 * Wraps an image as a JPEG record: character ID, fixed marker bytes, the image encoded to JPEG in
 * memory and copied byte by byte, closing marker bytes, then record header type 21.
 */
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace Infragistics.UltraChart.Render.Flash
{
	/// <summary>
	/// Summary description for DefineJPEG.
	/// </summary>
	internal class DefineJPEG : RecordHeader
	{
		internal void Set(int characterID, System.Drawing.Image image)
		{
			this.Set(FT.UI16, characterID);
			
			this.Set(FT.UI8, 0xff);
			this.Set(FT.UI8, 0xd9);
			
			this.Set(FT.UI8, 0xff);
			this.Set(FT.UI8, 0xd8);

			MemoryStream jpegSave = new MemoryStream();
			image.Save(jpegSave, System.Drawing.Imaging.ImageFormat.Jpeg);

			byte[] buffer = jpegSave.ToArray();
			foreach(byte jpegByte in buffer)
				this.Set(FT.UI8, jpegByte);
	
			this.Set(FT.UI8, 0xff);
			this.Set(FT.UI8, 0xd9);

			//Size of Payload
			this.SetRecordHeader(21);
		}	
	}
}
