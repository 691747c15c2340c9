// Stand-in for MQTTnet.Extensions.ManagedClient 3: a client that keeps its connection up,
// reconnecting after a delay, and subscribes again after each reconnect.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MQTTnet.Client;
using MQTTnet.Client.Connecting;
using MQTTnet.Client.Disconnecting;
using MQTTnet.Client.Options;
using MQTTnet.Client.Receiving;

namespace MQTTnet.Extensions.ManagedClient
{
    public static class MqttFactoryExtensions
    {
        public static IManagedMqttClient CreateManagedMqttClient(this MqttFactory factory)
        {
            return new ManagedMqttClient();
        }
    }

    public class ManagedMqttClientOptions
    {
        public MqttClientOptions ClientOptions { get; set; }
        public TimeSpan AutoReconnectDelay { get; set; } = TimeSpan.FromSeconds(5);
    }

    public class ManagedMqttClientOptionsBuilder
    {
        private readonly ManagedMqttClientOptions _options = new ManagedMqttClientOptions();

        public ManagedMqttClientOptionsBuilder WithAutoReconnectDelay(TimeSpan value)
        {
            _options.AutoReconnectDelay = value;
            return this;
        }

        public ManagedMqttClientOptionsBuilder WithClientOptions(MqttClientOptions value)
        {
            _options.ClientOptions = value;
            return this;
        }

        public ManagedMqttClientOptions Build()
        {
            if (_options.ClientOptions == null) throw new InvalidOperationException("The client options are not set.");
            return _options;
        }
    }

    public class ManagedProcessFailedEventArgs : EventArgs
    {
        public ManagedProcessFailedEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
    }

    public class ConnectingFailedHandlerDelegate
    {
        private readonly Action<ManagedProcessFailedEventArgs> _handler;

        public ConnectingFailedHandlerDelegate(Action<ManagedProcessFailedEventArgs> handler) { _handler = handler; }

        internal void Handle(ManagedProcessFailedEventArgs e) { _handler(e); }
    }

    public interface IManagedMqttClient
    {
        MqttApplicationMessageReceivedHandlerDelegate ApplicationMessageReceivedHandler { get; set; }
        MqttClientConnectedHandlerDelegate ConnectedHandler { get; set; }
        MqttClientDisconnectedHandlerDelegate DisconnectedHandler { get; set; }
        ConnectingFailedHandlerDelegate ConnectingFailedHandler { get; set; }
        Task StartAsync(ManagedMqttClientOptions options);
        Task StopAsync();
        Task SubscribeAsync(params MqttTopicFilter[] topicFilters);
    }

    public class ManagedMqttClient : IManagedMqttClient
    {
        private readonly object _lock = new object();
        private readonly List<MqttTopicFilter> _subscriptions = new List<MqttTopicFilter>();
        private readonly List<MqttTopicFilter> _pending = new List<MqttTopicFilter>();
        private ManagedMqttClientOptions _options;
        private CancellationTokenSource _stop;
        private Task _maintenance;
        private MqttClient _client;

        public MqttApplicationMessageReceivedHandlerDelegate ApplicationMessageReceivedHandler { get; set; }
        public MqttClientConnectedHandlerDelegate ConnectedHandler { get; set; }
        public MqttClientDisconnectedHandlerDelegate DisconnectedHandler { get; set; }
        public ConnectingFailedHandlerDelegate ConnectingFailedHandler { get; set; }

        private bool IsStarted { get { return _maintenance != null; } }
        private bool IsConnected { get { MqttClient client = _client; return client != null && !client.Closed.IsCompleted; } }

        /// <summary>
        /// Unlike MQTTnet, which throws ArgumentNullException for null options and rejects options
        /// without ClientOptions, this stub checks neither and starts the connection loop anyway.
        /// </summary>
        public Task StartAsync(ManagedMqttClientOptions options)
        {
            if (IsStarted) throw new InvalidOperationException("The managed client is already started.");
            _options = options;
            _stop = new CancellationTokenSource();
            CancellationToken token = _stop.Token;
            _maintenance = Task.Run(() => MaintainConnectionAsync(token));
            return Task.FromResult(0);
        }

        /// <summary>Stops reconnecting and disconnects; does nothing if not started.</summary>
        public async Task StopAsync()
        {
            if (!IsStarted) return;
            _stop.Cancel();
            await _maintenance;
            _maintenance = null;
            if (IsConnected) await _client.DisconnectAsync();
            _client = null;
        }

        /// <summary>Keeps the topics; they are subscribed while connected and again after every reconnect.</summary>
        public Task SubscribeAsync(params MqttTopicFilter[] topicFilters)
        {
            lock (_lock)
            {
                // Filters are appended as given, so a topic subscribed twice stays in the list
                // twice and is sent twice after each reconnect; MQTTnet keys its subscriptions by
                // topic, so a later QoS replaces the earlier one.
                _subscriptions.AddRange(topicFilters);
                _pending.AddRange(topicFilters);
            }
            return Task.FromResult(0);
        }

        private async Task MaintainConnectionAsync(CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                try
                {
                    if (!IsConnected)
                    {
                        await ConnectAsync();
                    }
                    MqttTopicFilter[] pending;
                    lock (_lock)
                    {
                        pending = _pending.ToArray();
                        _pending.Clear();
                    }
                    if (pending.Length > 0) await _client.SubscribeAsync(pending);
                    await Task.WhenAny(_client.Closed, Task.Delay(1000, token));
                }
                catch (Exception e)
                {
                    ConnectingFailedHandler?.Handle(new ManagedProcessFailedEventArgs(e));
                    await Task.WhenAny(Task.Delay(_options.AutoReconnectDelay, token));
                }
            }
        }

        private async Task ConnectAsync()
        {
            var client = new MqttClient(_options.ClientOptions);
            client.MessageReceived = e => ApplicationMessageReceivedHandler?.Handle(e);
            client.Disconnected = e => DisconnectedHandler?.Handle(e);
            _client = null;
            MqttClientConnectResult result = await client.ConnectAsync();
            _client = client;
            lock (_lock)
            {
                _pending.Clear();
                _pending.AddRange(_subscriptions);
            }
            ConnectedHandler?.Handle(new MqttClientConnectedEventArgs(result));
        }
    }
}
