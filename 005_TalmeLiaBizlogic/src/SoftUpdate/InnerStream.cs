using System;
using System.IO;
using System.Net.Sockets;

namespace TalmeLia.Bizlogic.SoftUpdate
{
    /// <summary>
    /// 把 Socket 包成只读流，读 HTTP 响应正文；关闭流即关闭 Socket
    /// </summary>
    public class InnerStream : Stream
    {
        private readonly Socket _socket;

        public InnerStream(Socket socket)
        {
            _socket = socket;
        }

        public override bool CanRead { get { return true; } }

        public override bool CanSeek { get { return false; } }

        public override bool CanWrite { get { return false; } }

        public override long Length { get { throw new NotSupportedException(); } }

        public override long Position
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            return _socket.Receive(buffer, offset, count, SocketFlags.None);
        }

        public override void Flush()
        {
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _socket.Close();
            }
            base.Dispose(disposing);
        }
    }
}
