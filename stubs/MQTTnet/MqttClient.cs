// Stand-in for the MQTTnet 3 client: one MQTT 3.1.1 or 5 session over TCP, TLS or WebSocket
// (CONNECT, SUBSCRIBE, receiving PUBLISH, PINGREQ keep-alive, DISCONNECT).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MQTTnet.Adapter;
using MQTTnet.Client.Connecting;
using MQTTnet.Client.Disconnecting;
using MQTTnet.Client.Options;
using MQTTnet.Exceptions;
using MQTTnet.Formatter;
using MQTTnet.Protocol;

namespace MQTTnet.Client
{
    /// <summary>
    /// This class is internal here and reports through plain Action fields and the Closed task;
    /// MQTTnet's MqttClient is public, implements IMqttClient and takes handler objects for its
    /// events.
    /// </summary>
    internal class MqttClient
    {
        private readonly MqttClientOptions _options;
        private readonly SemaphoreSlim _writeLock = new SemaphoreSlim(1, 1);
        private readonly TaskCompletionSource<bool> _closed = new TaskCompletionSource<bool>();
        private TcpClient _tcp;
        private Stream _stream;
        private ClientWebSocket _webSocket;
        private ushort _packetId;
        private DateTime _lastReceived;
        private MqttClientDisconnectReason _reason = MqttClientDisconnectReason.UnspecifiedError;
        private int _closeOnce;

        public MqttClient(MqttClientOptions options)
        {
            _options = options;
        }

        private bool V5 { get { return _options.ProtocolVersion == MqttProtocolVersion.V500; } }

        public Action<MqttApplicationMessageReceivedEventArgs> MessageReceived;
        public Action<MqttClientDisconnectedEventArgs> Disconnected;

        /// <summary>Completes when the session has ended, for whatever reason.</summary>
        public Task Closed { get { return _closed.Task; } }

        public async Task<MqttClientConnectResult> ConnectAsync()
        {
            try
            {
                await WithTimeout(OpenChannelAsync());
                await WriteAsync(ConnectPacket());
                byte[] header = new byte[1];
                byte[] body = await WithTimeout(ReadPacketAsync(header));
                if (header[0] >> 4 != 2 || body.Length < 2) throw new MqttCommunicationException("The server did not answer CONNECT with CONNACK.");
                var result = new MqttClientConnectResult { ResultCode = ConnectCode(body[1]) };
                if (result.ResultCode != MqttClientConnectResultCode.Success) throw new MqttConnectingFailedException(result.ResultCode);
                _lastReceived = DateTime.UtcNow;
                _ = ReceiveLoopAsync();
                _ = KeepAliveLoopAsync();
                return result;
            }
            catch (Exception e)
            {
                CloseChannel();
                if (e is MqttCommunicationException) throw;
                throw new MqttCommunicationException(e.Message, e);
            }
        }

        /// <summary>
        /// The task finishes as soon as SUBSCRIBE is written. Unlike MQTTnet, it does not wait for
        /// SUBACK or return per-topic result codes, so a refused subscription is not seen by the
        /// caller.
        /// </summary>
        public async Task SubscribeAsync(IList<MqttTopicFilter> filters)
        {
            var body = new List<byte>();
            _packetId = (ushort)(_packetId % 65535 + 1);
            body.Add((byte)(_packetId >> 8));
            body.Add((byte)_packetId);
            if (V5) body.Add(0);
            foreach (MqttTopicFilter filter in filters)
            {
                AddString(body, filter.Topic);
                body.Add((byte)filter.QualityOfServiceLevel);
            }
            await WriteAsync(Packet(0x82, body));
        }

        /// <summary>Sends DISCONNECT and closes the connection.</summary>
        public async Task DisconnectAsync()
        {
            _reason = MqttClientDisconnectReason.NormalDisconnection;
            try { await WriteAsync(new byte[] { 0xE0, 0 }); }
            catch (Exception) { }
            End();
        }

        private async Task OpenChannelAsync()
        {
            if (_options.WebSocketUri != null)
            {
                string uri = _options.WebSocketUri;
                if (!uri.StartsWith("ws://") && !uri.StartsWith("wss://")) uri = (_options.UseTls ? "wss://" : "ws://") + uri;
                _webSocket = new ClientWebSocket();
                _webSocket.Options.AddSubProtocol("mqtt");
                await _webSocket.ConnectAsync(new Uri(uri), CancellationToken.None);
                return;
            }
            int port = _options.Port ?? (_options.UseTls ? 8883 : 1883);
            _tcp = new TcpClient();
            await _tcp.ConnectAsync(_options.Server, port);
            _stream = _tcp.GetStream();
            if (_options.UseTls)
            {
                var ssl = new SslStream(_stream, false);
                await ssl.AuthenticateAsClientAsync(_options.Server);
                _stream = ssl;
            }
        }

        private async Task<T> WithTimeout<T>(Task<T> task)
        {
            await WithTimeout((Task)task);
            return task.Result;
        }

        private async Task WithTimeout(Task task)
        {
            if (await Task.WhenAny(task, Task.Delay(_options.CommunicationTimeout)) != task)
            {
                CloseChannel();
                throw new MqttCommunicationException("Timeout while talking to the MQTT server.");
            }
            await task;
        }

        private byte[] ConnectPacket()
        {
            var body = new List<byte>();
            AddString(body, "MQTT");
            body.Add((byte)_options.ProtocolVersion);
            // The clean-session bit is always set and no will flags are written; MQTTnet takes
            // this bit from its CleanSession option, which defaults to true, and supports a will
            // message.
            byte flags = 0x02;
            if (_options.UserName != null) flags |= 0x80;
            if (_options.Password != null) flags |= 0x40;
            body.Add(flags);
            int keepAlive = (int)_options.KeepAlivePeriod.TotalSeconds;
            body.Add((byte)(keepAlive >> 8));
            body.Add((byte)keepAlive);
            if (V5) body.Add(0);
            AddString(body, _options.ClientId);
            if (_options.UserName != null) AddString(body, _options.UserName);
            if (_options.Password != null) AddString(body, _options.Password);
            return Packet(0x10, body);
        }

        private MqttClientConnectResultCode ConnectCode(byte code)
        {
            if (V5) return (MqttClientConnectResultCode)code;
            switch (code)
            {
                case 0: return MqttClientConnectResultCode.Success;
                case 1: return MqttClientConnectResultCode.UnsupportedProtocolVersion;
                case 2: return MqttClientConnectResultCode.ClientIdentifierNotValid;
                case 3: return MqttClientConnectResultCode.ServerUnavailable;
                case 4: return MqttClientConnectResultCode.BadUserNameOrPassword;
                case 5: return MqttClientConnectResultCode.NotAuthorized;
                default: return MqttClientConnectResultCode.UnspecifiedError;
            }
        }

        private async Task ReceiveLoopAsync()
        {
            try
            {
                byte[] header = new byte[1];
                while (true)
                {
                    byte[] body = await ReadPacketAsync(header);
                    _lastReceived = DateTime.UtcNow;
                    switch (header[0] >> 4)
                    {
                        case 3:
                            await ReceivePublishAsync(header[0], body);
                            break;
                        case 6:
                            await WriteAsync(new byte[] { 0x70, 2, body[0], body[1] });
                            break;
                        case 14:
                            _reason = body.Length > 0 ? (MqttClientDisconnectReason)body[0] : MqttClientDisconnectReason.NormalDisconnection;
                            End();
                            return;
                    }
                }
            }
            catch (Exception)
            {
            }
            End();
        }

        private async Task ReceivePublishAsync(byte header, byte[] body)
        {
            int qos = (header >> 1) & 3;
            int topicLength = body[0] << 8 | body[1];
            int position = 2 + topicLength;
            var message = new MqttApplicationMessage
            {
                Topic = Encoding.UTF8.GetString(body, 2, topicLength),
                QualityOfServiceLevel = (MqttQualityOfServiceLevel)qos,
                Retain = (header & 1) != 0,
            };
            byte id0 = 0, id1 = 0;
            if (qos > 0)
            {
                id0 = body[position];
                id1 = body[position + 1];
                position += 2;
            }
            // MQTT 5 PUBLISH properties are skipped over, so content type, response topic and user
            // properties never reach the message, unlike MQTTnet.
            if (V5)
            {
                int propertiesLength = ReadVariableInteger(body, ref position);
                position += propertiesLength;
            }
            message.Payload = new byte[body.Length - position];
            Array.Copy(body, position, message.Payload, 0, message.Payload.Length);
            if (qos == 1) await WriteAsync(new byte[] { 0x40, 2, id0, id1 });
            if (qos == 2) await WriteAsync(new byte[] { 0x50, 2, id0, id1 });
            MessageReceived?.Invoke(new MqttApplicationMessageReceivedEventArgs(message));
        }

        /// <summary>
        /// A PINGREQ is written every period whatever else was sent, and no PINGRESP is awaited.
        /// The session ends only when nothing at all has arrived for twice the period. MQTTnet
        /// instead waits for each PINGRESP within the communication timeout.
        /// </summary>
        private async Task KeepAliveLoopAsync()
        {
            TimeSpan period = _options.KeepAlivePeriod;
            if (period <= TimeSpan.Zero) return;
            while (!Closed.IsCompleted)
            {
                await Task.WhenAny(Task.Delay(period), Closed);
                if (Closed.IsCompleted) return;
                if (DateTime.UtcNow - _lastReceived > period + period)
                {
                    _reason = MqttClientDisconnectReason.KeepAliveTimeout;
                    End();
                    return;
                }
                try { await WriteAsync(new byte[] { 0xC0, 0 }); }
                catch (Exception) { End(); }
            }
        }

        /// <summary>Ends the session once: closes the connection and reports the disconnection.</summary>
        private void End()
        {
            if (Interlocked.Exchange(ref _closeOnce, 1) != 0) return;
            CloseChannel();
            _closed.TrySetResult(true);
            Disconnected?.Invoke(new MqttClientDisconnectedEventArgs(_reason));
        }

        private void CloseChannel()
        {
            _webSocket?.Abort();
            _stream?.Dispose();
            _tcp?.Close();
        }

        private async Task WriteAsync(byte[] packet)
        {
            await _writeLock.WaitAsync();
            try
            {
                if (_webSocket != null) await _webSocket.SendAsync(new ArraySegment<byte>(packet), WebSocketMessageType.Binary, true, CancellationToken.None);
                else await _stream.WriteAsync(packet, 0, packet.Length);
            }
            finally
            {
                _writeLock.Release();
            }
        }

        private async Task<byte[]> ReadPacketAsync(byte[] header)
        {
            await ReadExactAsync(header, 1);
            int length = 0, shift = 0;
            byte[] digit = new byte[1];
            do
            {
                await ReadExactAsync(digit, 1);
                length |= (digit[0] & 0x7F) << shift;
                shift += 7;
            } while ((digit[0] & 0x80) != 0);
            byte[] body = new byte[length];
            await ReadExactAsync(body, length);
            return body;
        }

        private async Task ReadExactAsync(byte[] buffer, int count)
        {
            int done = 0;
            while (done < count)
            {
                int n;
                if (_webSocket != null) n = (await _webSocket.ReceiveAsync(new ArraySegment<byte>(buffer, done, count - done), CancellationToken.None)).Count;
                else n = await _stream.ReadAsync(buffer, done, count - done);
                if (n == 0) throw new MqttCommunicationException("The connection was closed by the MQTT server.");
                done += n;
            }
        }

        private static int ReadVariableInteger(byte[] data, ref int position)
        {
            int value = 0, shift = 0;
            byte b;
            do
            {
                b = data[position++];
                value |= (b & 0x7F) << shift;
                shift += 7;
            } while ((b & 0x80) != 0);
            return value;
        }

        private static void AddString(List<byte> body, string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text ?? "");
            body.Add((byte)(data.Length >> 8));
            body.Add((byte)data.Length);
            body.AddRange(data);
        }

        private static byte[] Packet(byte header, List<byte> body)
        {
            var packet = new List<byte> { header };
            int length = body.Count;
            do
            {
                byte digit = (byte)(length % 128);
                length /= 128;
                if (length > 0) digit |= 0x80;
                packet.Add(digit);
            } while (length > 0);
            packet.AddRange(body);
            return packet.ToArray();
        }
    }
}
