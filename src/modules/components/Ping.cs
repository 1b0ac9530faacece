using System;
using System.Linq;
using System.Net.Sockets;
using System.Net;
using System.Text;

namespace file_upload_v2019.modules.components
{
    public class Ping
    {
        const int SOCKET_ERROR = -1;
        const int ICMP_ECHO = 8;



        public string PingHost(string host)
        {
            IPHostEntry ip_entry;
            int PacketSize = 0;

            int PingStart = 0;
            int PingStop = 0;

            // A raw ICMP socket normally needs administrator rights on Windows, so creating it can
            // throw before any packet is built.
            // Closed on every way out of this method.
            using Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Raw, ProtocolType.Icmp);
            socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, 1000);
            socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 1000);
            // IPAddress.Parse accepts only a literal address here, so a host name throws a
            // FormatException rather than being resolved.
            IPEndPoint iep1 = new IPEndPoint(IPAddress.Parse(host), 0);   //host是传递的目的主机ip
            EndPoint ep = iep1;  // 创建一个EndPoint端点类

            string ipaddress;
            ip_entry = Dns.GetHostEntry(Dns.GetHostName());
            // Takes the first IPv4 address of this machine; throws if the machine has none,
            // because index 0 of an empty list is read.
            ipaddress = ip_entry.AddressList.Where(i => i.AddressFamily == AddressFamily.InterNetwork).Take(1).ToList()[0].ToString();
            // The local IPv4 endpoint is only a holder for ReceiveFrom, which overwrites it with
            // the address of whichever host replied.
            IPEndPoint ipeSender = new IPEndPoint(IPAddress.Parse(ipaddress), 0); //当地主机IP地址，任何
            EndPoint tmpIpEndPointSender = ipeSender;


            //创建 ICMP 包头
            int SendBufferSize = 0;

            IcmpPacket icmp_pkt = new IcmpPacket();//包头 封装
            icmp_pkt.Type = ICMP_ECHO;//8 回射
            icmp_pkt.SubCode = 0;
            icmp_pkt.CheckSum = 0;
            icmp_pkt.Identifier = 45;
            icmp_pkt.SequenceNumber = 0;
            int PingData = 24;//数据长度
            icmp_pkt.Data = new Byte[PingData];

            #region 创建数据部分
            //Initialise the Packet 
            for (int i = 0; i < PingData; i++)
            {
                icmp_pkt.Data[i] = (byte)'#';
            }
            #endregion

            //ICMP包头8个字节加上数据总的字节数
            SendBufferSize = 8 + PingData;
            Byte[] send_buffer = new Byte[SendBufferSize];//发送数据缓冲区

            //Serialize使其成为二进制数据的icmp_pkt
            PacketSize = Serialize(icmp_pkt, send_buffer, SendBufferSize, PingData);

            // -1 返回错误
            if (PacketSize == -1)
                return "Error Creating Packet";

            double double_length = Convert.ToDouble(PacketSize);
            //Cast to a double
            //计数的32字节数组来确保它计算正确的分
            double dtemp = Math.Ceiling(double_length / 2);
            // 对于该包 | 2
            int cksum_buffer_length = Convert.ToInt32(dtemp);

            // 创建一个字节数组使用整数
            UInt16[] cksum_buffer = new UInt16[cksum_buffer_length];

            int icmp_header_buffer_index = 0;
            for (int i = 0; i < cksum_buffer_length; i++)
            {
                // BitConverter reads in machine byte order, and Serialize writes the same way, so
                // the ones-complement sum comes out right for the wire.
                cksum_buffer[i] = BitConverter.ToUInt16(send_buffer, icmp_header_buffer_index);
                icmp_header_buffer_index += 2;
            }
            UInt16 u_cksum = checksum(cksum_buffer, cksum_buffer_length);
            // The first serialisation carries a zero checksum so the sum covers the header as it
            // will be sent; the real value is then written in a second pass.
            icmp_pkt.CheckSum = u_cksum;

            // 把所有消息打包来发送
            Byte[] sendbuf = new Byte[SendBufferSize];
            PacketSize = Serialize(icmp_pkt, sendbuf, SendBufferSize, PingData);

            if (PacketSize == -1)
            {
                return "Error Creating Packet";
            }

            PingStart = Environment.TickCount;//计时开始
            if ((PacketSize = socket.SendTo(sendbuf, SendBufferSize, 0, ep)) == SOCKET_ERROR)
            {
                return "Socket Error: cannot send Packet";
            }

            // tempEndPointSender就是发送数据过来的主机ENDPPOINT
            Byte[] ReceiveBuffer = new Byte[256];//接受数据的缓冲区         
            PacketSize = 0;

            bool Receiving = false;
            int timeout_count = 0;
            while (!Receiving)
            {
                // ReceiveFrom gives up after the 1000 ms receive timeout when nothing arrives.
                try
                {
                    PacketSize = socket.ReceiveFrom(ReceiveBuffer, ReceiveBuffer.Length, SocketFlags.None, ref tmpIpEndPointSender);
                }
                catch (SocketException e) when (e.SocketErrorCode == SocketError.TimedOut)
                {
                    return "超时";
                }
                // The ICMP message follows the IP header, whose length in 4-byte words is the low
                // half of its first byte.
                int icmp_start = (ReceiveBuffer[0] & 0x0F) * 4;

                if (PacketSize == SOCKET_ERROR)
                {
                    return "主机没有响应";
                }
                else if (PacketSize > 0 && ReceiveBuffer[icmp_start] == 0
                    && BitConverter.ToUInt16(ReceiveBuffer, icmp_start + 4) == icmp_pkt.Identifier
                    && ((IPEndPoint)tmpIpEndPointSender).Address.Equals(iep1.Address))
                {
                    // The raw socket gets all ICMP traffic, on loopback the request itself too, so
                    // only an echo reply (type 0) from the pinged host with this identifier counts.
                    PingStop = Environment.TickCount - PingStart;
                    return "Reply from " + ep.ToString() + " in " + PingStop + "ms.  Received: " + PacketSize + " Bytes.";
                }
                timeout_count = Environment.TickCount - PingStart;
                if (timeout_count > 1000)
                {
                    return "超时";
                }

            }
            // Only reached if the loop exits without returning, which the shown returns never
            // allow.
            return "";
        }

        // 计算校验和
        // size 为 UInt16[] 的长度
        private static UInt16 checksum(UInt16[] buffer, int size)
        {
            Int32 cksum = 0;
            int index = 0;

            while (size > 0)
            {
                cksum += buffer[index]; //累加数据
                index += 1; //数组下标加1
                size -= 1;
            }

            // Folds carries from the high 16 bits back into the low half twice, since the first
            // fold can itself carry.
            cksum = (cksum >> 16) + (cksum & 0xffff);  //高16位与低16位相加
            cksum += (cksum >> 16);
            return (UInt16)(~cksum); // 取反
        }


        // 将icmp包写入byte[]并返回写入的长度
        private static int Serialize(IcmpPacket packet, Byte[] Buffer, int PacketSize, int PingData)
        {
            int Index = 0;
            // 转换数据类型
            Byte[] b_type = new Byte[1] { packet.Type };
            Byte[] b_code = new Byte[1] { packet.SubCode };
            //计算ICMP校验和所需的字节序列
            Byte[] b_cksum = BitConverter.GetBytes(packet.CheckSum);

            Byte[] b_id = BitConverter.GetBytes(packet.Identifier);
            Byte[] b_seq = BitConverter.GetBytes(packet.SequenceNumber);

            //整个数据包的型式
            Array.Copy(b_type, 0, Buffer, Index, b_type.Length);
            Index += b_type.Length;

            Array.Copy(b_code, 0, Buffer, Index, b_code.Length);
            Index += b_code.Length;

            Array.Copy(b_cksum, 0, Buffer, Index, b_cksum.Length);
            Index += b_cksum.Length;

            Array.Copy(b_id, 0, Buffer, Index, b_id.Length);
            Index += b_id.Length;

            Array.Copy(b_seq, 0, Buffer, Index, b_seq.Length);
            Index += b_seq.Length;

            Array.Copy(packet.Data, 0, Buffer, Index, PingData);
            Index += PingData;

            // The header is 1+1+2+2+2 = 8 bytes, so with 24 data bytes Index is 32 and must equal
            // the buffer size passed in.
            if (Index != PacketSize)/*这应该总是正确的*/
            {
                return -1;
            }
            return Index;  //返回值 传送数据的长度
        }
        /// <summary>
        /// Field order matches the ICMP echo header layout that Serialize writes byte by byte.
        /// </summary>
        private class IcmpPacket
        {
            // ICMP header (8 octets) -  ICMP报头（8八进制）
            public Byte Type;
            public Byte SubCode;
            public UInt16 CheckSum;
            public UInt16 Identifier;
            public UInt16 SequenceNumber;
            public Byte[] Data;
        }
    }
}
