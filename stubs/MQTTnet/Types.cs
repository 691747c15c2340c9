// Stand-in for MQTTnet 3 (message, option, event and exception types of the MQTTnet client API).
using System;
using MQTTnet.Client.Connecting;
using MQTTnet.Exceptions;
using MQTTnet.Formatter;
using MQTTnet.Protocol;

namespace MQTTnet
{
    /// <summary>
    /// This factory has no members here; MQTTnet's factory also creates plain clients and servers.
    /// </summary>
    public class MqttFactory
    {
    }

    public class MqttApplicationMessage
    {
        public string Topic { get; set; }
        public byte[] Payload { get; set; }
        public MqttQualityOfServiceLevel QualityOfServiceLevel { get; set; }
        public bool Retain { get; set; }
    }

    public class MqttApplicationMessageReceivedEventArgs : EventArgs
    {
        public MqttApplicationMessageReceivedEventArgs(MqttApplicationMessage applicationMessage) { ApplicationMessage = applicationMessage; }

        public MqttApplicationMessage ApplicationMessage { get; }
    }

    public class MqttTopicFilter
    {
        public string Topic { get; set; }
        public MqttQualityOfServiceLevel QualityOfServiceLevel { get; set; }
    }

    public class MqttTopicFilterBuilder
    {
        private readonly MqttTopicFilter _filter = new MqttTopicFilter();

        public MqttTopicFilterBuilder WithTopic(string topic)
        {
            _filter.Topic = topic;
            return this;
        }

        public MqttTopicFilter Build()
        {
            if (string.IsNullOrEmpty(_filter.Topic)) throw new InvalidOperationException("Topic is not set.");
            return _filter;
        }
    }
}

namespace MQTTnet.Protocol
{
    public enum MqttQualityOfServiceLevel { AtMostOnce = 0, AtLeastOnce = 1, ExactlyOnce = 2 }
}

namespace MQTTnet.Formatter
{
    /// <summary>
    /// There is no V310 (3) member here, unlike MQTTnet, whose enum also has Unknown = 0.
    /// </summary>
    public enum MqttProtocolVersion { V311 = 4, V500 = 5 }
}

namespace MQTTnet.Exceptions
{
    public class MqttCommunicationException : Exception
    {
        public MqttCommunicationException(string message, Exception innerException = null) : base(message, innerException) { }
    }
}

namespace MQTTnet.Adapter
{
    public class MqttConnectingFailedException : MqttCommunicationException
    {
        public MqttConnectingFailedException(MqttClientConnectResultCode resultCode) : base("Connecting with MQTT server failed (" + resultCode + ").")
        {
            ResultCode = resultCode;
        }

        public MqttClientConnectResultCode ResultCode { get; }
    }
}

namespace MQTTnet.Client.Options
{
    public class MqttClientOptions
    {
        public string ClientId { get; set; } = Guid.NewGuid().ToString("N");
        public string UserName { get; set; }
        public string Password { get; set; }
        public MqttProtocolVersion ProtocolVersion { get; set; } = MqttProtocolVersion.V311;
        public string Server { get; set; }
        public int? Port { get; set; }
        public string WebSocketUri { get; set; }
        public bool UseTls { get; set; }
        public TimeSpan KeepAlivePeriod { get; set; } = TimeSpan.FromSeconds(15);
        public TimeSpan CommunicationTimeout { get; set; } = TimeSpan.FromSeconds(10);
    }

    public class MqttClientOptionsBuilder
    {
        private readonly MqttClientOptions _options = new MqttClientOptions();

        public MqttClientOptionsBuilder WithClientId(string clientId)
        {
            _options.ClientId = clientId;
            return this;
        }

        public MqttClientOptionsBuilder WithCredentials(string username, string password)
        {
            _options.UserName = username;
            _options.Password = password;
            return this;
        }

        public MqttClientOptionsBuilder WithProtocolVersion(MqttProtocolVersion value)
        {
            _options.ProtocolVersion = value;
            return this;
        }

        /// <summary>Without a port, 1883 is used, or 8883 with TLS.</summary>
        public MqttClientOptionsBuilder WithTcpServer(string server, int? port = null)
        {
            // The program passes the rest of its broker URL, which may end in ":port".
            int colon = server.LastIndexOf(':');
            // MQTTnet keeps the server string unchanged, so a trailing ":port" would stay part of
            // the host name there. Here it is split off only when no port argument is given and
            // the text after the last colon parses as an integer: "broker:1884" gives server
            // "broker" and port 1884.
            if (port == null && colon > 0 && int.TryParse(server.Substring(colon + 1), out int p))
            {
                server = server.Substring(0, colon);
                port = p;
            }
            _options.Server = server;
            _options.Port = port;
            _options.WebSocketUri = null;
            return this;
        }

        /// <summary>The URI may leave out ws:// or wss://; the scheme then follows WithTls.</summary>
        public MqttClientOptionsBuilder WithWebSocketServer(string uri)
        {
            _options.WebSocketUri = uri;
            _options.Server = null;
            return this;
        }

        public MqttClientOptionsBuilder WithTls()
        {
            _options.UseTls = true;
            return this;
        }

        public MqttClientOptions Build()
        {
            if (_options.Server == null && _options.WebSocketUri == null) throw new InvalidOperationException("A server must be set.");
            return _options;
        }
    }
}

namespace MQTTnet.Client.Connecting
{
    /// <summary>Reason codes of MQTT 5 (others appear as numbers); the return codes of MQTT 3.1.1 are mapped onto them.</summary>
    public enum MqttClientConnectResultCode
    {
        Success = 0,
        UnspecifiedError = 128,
        UnsupportedProtocolVersion = 132,
        ClientIdentifierNotValid = 133,
        BadUserNameOrPassword = 134,
        NotAuthorized = 135,
        ServerUnavailable = 136,
        ServerBusy = 137,
    }

    public class MqttClientConnectResult
    {
        public MqttClientConnectResultCode ResultCode { get; set; }

        public override string ToString() { return "ResultCode: " + ResultCode; }
    }

    public class MqttClientConnectedEventArgs : EventArgs
    {
        public MqttClientConnectedEventArgs(MqttClientConnectResult connectResult) { ConnectResult = connectResult; }

        public MqttClientConnectResult ConnectResult { get; }
    }

    public class MqttClientConnectedHandlerDelegate
    {
        private readonly Action<MqttClientConnectedEventArgs> _handler;

        /// <summary>
        /// A null handler is stored and fails only when Handle is called, whereas MQTTnet's
        /// constructor throws ArgumentNullException.
        /// </summary>
        public MqttClientConnectedHandlerDelegate(Action<MqttClientConnectedEventArgs> handler) { _handler = handler; }

        internal void Handle(MqttClientConnectedEventArgs e) { _handler(e); }
    }
}

namespace MQTTnet.Client.Disconnecting
{
    /// <summary>Reason codes of MQTT 5 (others, sent by a server, appear as numbers).</summary>
    public enum MqttClientDisconnectReason { NormalDisconnection = 0, UnspecifiedError = 128, KeepAliveTimeout = 141 }

    public class MqttClientDisconnectedEventArgs : EventArgs
    {
        public MqttClientDisconnectedEventArgs(MqttClientDisconnectReason reason) { Reason = reason; }

        public MqttClientDisconnectReason Reason { get; }
    }

    public class MqttClientDisconnectedHandlerDelegate
    {
        private readonly Action<MqttClientDisconnectedEventArgs> _handler;

        public MqttClientDisconnectedHandlerDelegate(Action<MqttClientDisconnectedEventArgs> handler) { _handler = handler; }

        internal void Handle(MqttClientDisconnectedEventArgs e) { _handler(e); }
    }
}

namespace MQTTnet.Client.Receiving
{
    public class MqttApplicationMessageReceivedHandlerDelegate
    {
        private readonly Action<MqttApplicationMessageReceivedEventArgs> _handler;

        public MqttApplicationMessageReceivedHandlerDelegate(Action<MqttApplicationMessageReceivedEventArgs> handler) { _handler = handler; }

        internal void Handle(MqttApplicationMessageReceivedEventArgs e) { _handler(e); }
    }
}
