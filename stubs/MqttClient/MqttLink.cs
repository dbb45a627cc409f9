// Stand-in for the MQTT client library that the fixed-QR push receiver
// (MelreRo.FenneVex.MQTT.AliCloudMQTT) is built on; no MQTT client that loads on net48 is served.
// A plain MQTT 3.1.1 client over TCP with only what that receiver needs: CONNECT/CONNACK,
// SUBSCRIBE/SUBACK, inbound PUBLISH at QoS 0 and 1 (QoS 1 answered with PUBACK), PINGREQ
// keep-alive, DISCONNECT, and a notice when the link drops.
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MqttClient
{
    public sealed class MqttLink
    {
        private const int NotOpen = 0, Open = 1, Closed = 2;

        private readonly string _host;
        private readonly int _port;
        private readonly object _writeLock = new object();
        private readonly object _ackLock = new object();
        private TcpClient _tcp;
        private NetworkStream _stream;
        private Timer _pinger;
        private int _state = NotOpen;
        private ushort _lastPacketId;
        private int _pendingPacketId;
        private int _grantedQos = -1;

        /// <summary>A message arrived: topic and payload.</summary>
        public event Action<string, byte[]> Received;

        /// <summary>The link dropped without Disconnect being called; the argument is the cause.</summary>
        public event Action<Exception> Lost;

        public MqttLink(string host, int port)
        {
            _host = host;
            _port = port;
        }

        public bool IsOpen
        {
            get { return _state == Open; }
        }

        /// <summary>
        /// Opens the TCP link, sends CONNECT and waits for CONNACK. Throws IOException when the
        /// broker cannot be reached or refuses. A user name or password that is empty is not sent.
        /// </summary>
        public void Connect(string clientId, string userName, string password, int keepAliveSeconds, bool cleanSession)
        {
            _tcp = new TcpClient();
            _tcp.Connect(_host, _port);
            _stream = _tcp.GetStream();
            bool withUser = !string.IsNullOrEmpty(userName);
            bool withPassword = withUser && !string.IsNullOrEmpty(password);
            var body = new MemoryStream();
            WriteString(body, "MQTT");
            body.WriteByte(4); // protocol level 4 = 3.1.1
            body.WriteByte((byte)((withUser ? 0x80 : 0) | (withPassword ? 0x40 : 0) | (cleanSession ? 0x02 : 0)));
            body.WriteByte((byte)(keepAliveSeconds >> 8));
            body.WriteByte((byte)keepAliveSeconds);
            WriteString(body, clientId ?? "");
            if (withUser) WriteString(body, userName);
            if (withPassword) WriteString(body, password);
            byte header;
            byte[] ack;
            try
            {
                Send(0x10, body.ToArray());
                _stream.ReadTimeout = 10000;
                ack = ReadPacket(out header);
                _stream.ReadTimeout = Timeout.Infinite;
            }
            catch
            {
                _tcp.Close();
                throw;
            }
            if (header >> 4 != 2 || ack.Length < 2 || ack[1] != 0)
            {
                _tcp.Close();
                throw new IOException(header >> 4 != 2 || ack.Length < 2
                    ? "The broker did not answer CONNECT with CONNACK."
                    : "The broker refused the connection, return code " + ack[1] + ".");
            }
            _state = Open;
            new Thread(ReadLoop) { IsBackground = true, Name = "MQTT reader" }.Start();
            if (keepAliveSeconds > 0)
            {
                _pinger = new Timer(Ping, null, keepAliveSeconds * 500, keepAliveSeconds * 500);
            }
        }

        /// <summary>
        /// Subscribes to one topic filter at QoS 0 or 1 and waits for SUBACK; returns the granted
        /// QoS. Throws IOException when the broker refuses or does not answer.
        /// </summary>
        public int Subscribe(string topicFilter, int qos)
        {
            var body = new MemoryStream();
            lock (_ackLock)
            {
                _lastPacketId = (ushort)(_lastPacketId % 65535 + 1);
                _pendingPacketId = _lastPacketId;
                _grantedQos = -1;
            }
            body.WriteByte((byte)(_pendingPacketId >> 8));
            body.WriteByte((byte)_pendingPacketId);
            WriteString(body, topicFilter);
            body.WriteByte((byte)qos);
            Send(0x82, body.ToArray());
            lock (_ackLock)
            {
                var until = DateTime.UtcNow.AddSeconds(10);
                while (_grantedQos < 0 && IsOpen && DateTime.UtcNow < until)
                {
                    Monitor.Wait(_ackLock, 200);
                }
                if (_grantedQos < 0 || _grantedQos == 0x80)
                {
                    throw new IOException("The broker did not accept the subscription to " + topicFilter + ".");
                }
                return _grantedQos;
            }
        }

        /// <summary>Sends DISCONNECT and closes the link; Lost is not raised.</summary>
        public void Disconnect()
        {
            if (IsOpen)
            {
                try { Send(0xE0, new byte[0]); } catch (Exception) { }
            }
            Shut(null, false);
        }

        private void ReadLoop()
        {
            try
            {
                while (true)
                {
                    byte header;
                    byte[] body = ReadPacket(out header);
                    switch (header >> 4)
                    {
                        case 3: // PUBLISH
                            OnPublish(header, body);
                            break;
                        case 9: // SUBACK
                            lock (_ackLock)
                            {
                                if (((body[0] << 8) | body[1]) == _pendingPacketId)
                                {
                                    _grantedQos = body[2];
                                    Monitor.PulseAll(_ackLock);
                                }
                            }
                            break;
                        // PINGRESP (13) needs no answer.
                    }
                }
            }
            catch (Exception ex)
            {
                Shut(ex, true);
            }
        }

        private void OnPublish(byte header, byte[] body)
        {
            int qos = (header >> 1) & 3;
            int topicLength = (body[0] << 8) | body[1];
            string topic = Encoding.UTF8.GetString(body, 2, topicLength);
            int offset = 2 + topicLength;
            if (qos > 0)
            {
                // QoS 1: acknowledge with the packet id (only QoS 0 and 1 are subscribed).
                Send(0x40, new[] { body[offset], body[offset + 1] });
                offset += 2;
            }
            var payload = new byte[body.Length - offset];
            Array.Copy(body, offset, payload, 0, payload.Length);
            var received = Received;
            if (received != null)
            {
                received(topic, payload);
            }
        }

        private void Ping(object state)
        {
            try
            {
                Send(0xC0, new byte[0]);
            }
            catch (Exception ex)
            {
                Shut(ex, true);
            }
        }

        private void Shut(Exception cause, bool notify)
        {
            if (Interlocked.Exchange(ref _state, Closed) != Open)
            {
                return;
            }
            if (_pinger != null)
            {
                _pinger.Dispose();
            }
            _tcp.Close();
            lock (_ackLock)
            {
                Monitor.PulseAll(_ackLock);
            }
            var lost = Lost;
            if (notify && lost != null)
            {
                lost(cause);
            }
        }

        private void Send(byte header, byte[] body)
        {
            var packet = new MemoryStream();
            packet.WriteByte(header);
            int length = body.Length;
            do
            {
                byte digit = (byte)(length % 128);
                length /= 128;
                packet.WriteByte(length > 0 ? (byte)(digit | 0x80) : digit);
            } while (length > 0);
            packet.Write(body, 0, body.Length);
            lock (_writeLock)
            {
                packet.WriteTo(_stream);
            }
        }

        private byte[] ReadPacket(out byte header)
        {
            header = ReadExactly(1)[0];
            int length = 0, multiplier = 1;
            byte digit;
            do
            {
                digit = ReadExactly(1)[0];
                length += (digit & 0x7F) * multiplier;
                multiplier *= 128;
            } while ((digit & 0x80) != 0);
            return ReadExactly(length);
        }

        private byte[] ReadExactly(int count)
        {
            var buffer = new byte[count];
            for (int read = 0; read < count;)
            {
                int n = _stream.Read(buffer, read, count - read);
                if (n == 0)
                {
                    throw new EndOfStreamException("The broker closed the connection.");
                }
                read += n;
            }
            return buffer;
        }

        private static void WriteString(Stream stream, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            stream.WriteByte((byte)(bytes.Length >> 8));
            stream.WriteByte((byte)bytes.Length);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
