// Stand-in for Microsoft.Web.Services2.Dime (WSE 2.0): a DIME attachment (id, type, type format, content stream)
// and the collection a SoapContext keeps them in.
using System.Collections.ObjectModel;
using System.IO;

namespace Microsoft.Web.Services2.Dime
{
    public enum TypeFormat
    {
        Unchanged = 0,
        MediaType = 1,
        AbsoluteUri = 2,
        Unknown = 3,
        None = 4
    }

    public class DimeAttachment
    {
        public DimeAttachment(string id, string type, TypeFormat typeFormat, Stream stream)
        {
            Id = id;
            Type = type;
            TypeFormat = typeFormat;
            Stream = stream;
        }

        public string Id { get; set; }

        public string Type { get; set; }

        public TypeFormat TypeFormat { get; set; }

        public Stream Stream { get; set; }
    }

    public class DimeAttachmentCollection : Collection<DimeAttachment>
    {
    }
}
