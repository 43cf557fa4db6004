// Stand-in part of Microsoft.Web.Services2.Dime: writes DIME records (version 1; header of 12 bytes, then options,
// id, type and data, each padded to 4 bytes; big-endian lengths). The first record is the SOAP envelope.
using System.IO;
using System.Text;

namespace Microsoft.Web.Services2.Dime
{
    internal static class DimeWriter
    {
        private const string SoapType = "http://schemas.xmlsoap.org/soap/envelope/";

        public static void Write(Stream output, byte[] envelope, DimeAttachmentCollection attachments)
        {
            WriteRecord(output, true, attachments.Count == 0, TypeFormat.AbsoluteUri, "", SoapType, envelope);
            for (int i = 0; i < attachments.Count; i++)
            {
                DimeAttachment a = attachments[i];
                MemoryStream data = new MemoryStream();
                a.Stream.Position = 0;
                a.Stream.CopyTo(data);
                WriteRecord(output, false, i == attachments.Count - 1, a.TypeFormat, a.Id ?? "", a.Type ?? "", data.ToArray());
            }
        }

        private static void WriteRecord(Stream output, bool first, bool last, TypeFormat format, string id, string type, byte[] data)
        {
            byte[] idBytes = Encoding.UTF8.GetBytes(id);
            byte[] typeBytes = Encoding.UTF8.GetBytes(type);
            byte[] header = new byte[12];
            header[0] = (byte)(0x08 | (first ? 0x04 : 0) | (last ? 0x02 : 0));
            header[1] = (byte)((int)format << 4);
            header[4] = (byte)(idBytes.Length >> 8);
            header[5] = (byte)idBytes.Length;
            header[6] = (byte)(typeBytes.Length >> 8);
            header[7] = (byte)typeBytes.Length;
            header[8] = (byte)(data.Length >> 24);
            header[9] = (byte)(data.Length >> 16);
            header[10] = (byte)(data.Length >> 8);
            header[11] = (byte)data.Length;
            output.Write(header, 0, header.Length);
            WritePadded(output, idBytes);
            WritePadded(output, typeBytes);
            WritePadded(output, data);
        }

        private static void WritePadded(Stream output, byte[] bytes)
        {
            output.Write(bytes, 0, bytes.Length);
            int pad = (4 - bytes.Length % 4) % 4;
            output.Write(new byte[pad], 0, pad);
        }
    }
}
