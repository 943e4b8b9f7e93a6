/*
 * Holds one framed message and converts it to and from wire bytes. A frame is a 2-byte fixed
 * identifier, a 4-byte length, a 2-byte id, a 4-byte sequence number and then the content, with
 * all header numbers in big-endian network order. The length field counts the id, the sequence
 * number and the content, but not the identifier or itself. The static helpers undo each header
 * field for a reader that takes the fields one by one.
 */
using System;
using System.Net;

namespace Framework{
    public class NetMsg {

        public const int HEADER_IDENTIFIER_SIZE = 2;
        public const int HEADER_LENGTH_SIZE = 4;
        public const int HEADER_MSG_ID_SIZE = 2;
        public const int HEADER_MSG_SN_SIZE = 4;

        /// <summary>
        /// Fixed marker written as the first two bytes of every frame.
        /// </summary>
        private const short HeaderIdentifier = 9253;
        /// <summary>
        /// Computed once when the type is initialised; InitHeaderIdentifierBytes would recompute
        /// the same value.
        /// </summary>
        public static byte[] HeaderIdentifierBytes=
            BitConverter.GetBytes(IPAddress.HostToNetworkOrder(HeaderIdentifier));

        private int id;
        public int ID
        {
            get { return id; }
        }
        private byte[] content;
        public byte[] Content {
            get { return content; }
        }
        private int seqNumber;
        public int SeqNumber
        {
            get { return seqNumber; }
        }

        /// <summary>
        /// Null content becomes an empty array, so Content.Length and MakeNetMsgBytes always work.
        /// A non-null array is stored as given, not copied.
        /// </summary>
        public NetMsg(int pId, byte[] pContent, int seqNumber = 0)
        {
            this.id = pId;
            this.seqNumber = seqNumber;
            if(pContent == null)
            {
                this.content = new byte[0];
            }
            else
            {
                this.content = pContent;
            }
        }

        /// <summary>
        /// The id is cut to 16 bits, so id 70000 goes out as 4464.
        /// </summary>
        public byte[] IdNetworkOrderBytes()
        {
            short netOrder = IPAddress.HostToNetworkOrder((short)id);
            byte[] bytes = BitConverter.GetBytes(netOrder);
            return bytes;
        }

        public byte[] SeqNumberNetworkOrderBytes()
        {
            int netOrder = IPAddress.HostToNetworkOrder(this.seqNumber);
            byte[] bytes = BitConverter.GetBytes(netOrder);
            return bytes;
        }

        /// <summary>
        /// Example: 10 bytes of content give 10 + 2 + 4 = 16, sent as 00 00 00 10.
        /// </summary>
        public byte[] ContentLengthNetworkOrderBytes()
        {
            int length = content.Length;
            int lengthAll = length + HEADER_MSG_ID_SIZE + HEADER_MSG_SN_SIZE;
            int netOrder = IPAddress.HostToNetworkOrder(lengthAll);
            byte[] bytes = BitConverter.GetBytes(netOrder);
            return bytes;
        }

        private static void InitHeaderIdentifierBytes()
        {
            short netOrder = IPAddress.HostToNetworkOrder(HeaderIdentifier);
            HeaderIdentifierBytes = BitConverter.GetBytes(netOrder);
        }

        /// <summary>
        /// The frame is 12 header bytes plus the content, so 10 content bytes make a 22-byte array.
        /// The copies follow the frame layout in order.
        /// </summary>
        public byte[] MakeNetMsgBytes()
        {
            byte[] bytes = new byte[HEADER_IDENTIFIER_SIZE + HEADER_LENGTH_SIZE + HEADER_MSG_ID_SIZE + HEADER_MSG_SN_SIZE + content.Length];
            int offset = 0;
            Array.Copy(HeaderIdentifierBytes,
                bytes, HeaderIdentifierBytes.Length);
            offset += HeaderIdentifierBytes.Length;
            byte[] copyBytes = this.ContentLengthNetworkOrderBytes();
            Array.Copy(copyBytes, 0, bytes, offset, copyBytes.Length);
            offset += copyBytes.Length;
            copyBytes = this.IdNetworkOrderBytes();
            Array.Copy(copyBytes, 0, bytes, offset, copyBytes.Length);
            offset += copyBytes.Length;
            copyBytes = this.SeqNumberNetworkOrderBytes();
            Array.Copy(copyBytes, 0, bytes, offset, copyBytes.Length);
            offset += copyBytes.Length;
            Array.Copy(Content, 0, bytes, offset, Content.Length);
            return bytes;
        }

        /// <summary>
        /// Inverse of ContentLengthNetworkOrderBytes: a length field of 16 gives 10 content bytes.
        /// It reads the first 4 bytes of the array.
        /// </summary>
        public static int ContentLengthBytesToContentLength(byte[] lengthBytes)
        {
            int netLength = BitConverter.ToInt32(lengthBytes, 0);
            int length = IPAddress.NetworkToHostOrder(netLength) - HEADER_MSG_ID_SIZE - HEADER_MSG_SN_SIZE;
            return length;
        }

        /// <summary>
        /// Decoded as a signed short, so a wire id of 0x8000 comes back as -32768 rather than
        /// 32768.
        /// </summary>
        public static int MsgIdBytesToMsgId(byte[] msgIdBytes)
        {
            short netId = BitConverter.ToInt16(msgIdBytes, 0);
            int id = IPAddress.NetworkToHostOrder(netId);
            return id;
        }

        public static int SNBytesToSN(byte[] SNBytes)
        {
            int netId = BitConverter.ToInt32(SNBytes, 0);
            int id = IPAddress.NetworkToHostOrder(netId);
            return id;
        }

        public LuaStringBuffer GetLuaStringBuffer()
        {
            return new LuaStringBuffer(content);
        }
    }
}
