/*
 * Runs the MQTT connection on a polling loop. ServiceLoop copies the settings under
 * AwConfig.Mqtt.ThreadLock and reads farm_id and location_id from the JWT token. It then connects,
 * and every 500 ms it compares a fresh copy of the settings with the values it holds and stops or
 * restarts the client when they differ. MqttConnect turns the URL scheme into TCP or WebSocket
 * options, with or without TLS. The MQTTnet callbacks update _isConnected and raise
 * onConnectionChanged. They also set ConnectionError, which the loop reads on its next pass and
 * uses to stop the client.
 */
using MQTTnet;
using MQTTnet.Adapter;
using MQTTnet.Client;
using MQTTnet.Client.Connecting;
using MQTTnet.Client.Disconnecting;
using MQTTnet.Client.Options;
using MQTTnet.Client.Receiving;
using MQTTnet.Exceptions;
using MQTTnet.Extensions.ManagedClient;
using MQTTnet.Formatter;
using MQTTnet.Protocol;
using System;
using System.Text;
using System.Threading.Tasks;
using JWT;
using JWT.Serializers;
using JWT.Algorithms;
using System.Collections.Generic;
using JWT.Builder;
using System.Threading;

namespace Quaroza
{
	/// <summary>
	/// Keeps one managed MQTT client alive on a background loop and restarts it whenever the
	/// enabled flag, or while enabled the broker URL, GUID or token in AwConfig.Mqtt, changes.
	/// </summary>
	public class Mqtt
	{
		public TraceItem Trace = new TraceItem();
		/// <summary>
		/// ServiceLoop checks this only at the end of a pass, so stopping waits for any connect,
		/// stop or sleep that is already running.
		/// </summary>
		private volatile bool abort;
		public void Abort() { abort = true; }

		private volatile bool _isConnected;
		private volatile bool _isEnabled;
		/// <summary>
		/// Set when the token fails to decode or the broker refuses the connection for a reason
		/// other than being busy. The loop then stops the client and clears the flag, and the
		/// client stays stopped until the enabled flag, URL, GUID or token changes.
		/// </summary>
		private volatile bool ConnectionError;

		/// <summary>
		/// The settings the current connection was started with. Each pass compares them with
		/// AwConfig.Mqtt to detect changes.
		/// </summary>
		private volatile string HostURL;
		private volatile string GUID;
		private volatile string Token;
		/// <summary>
		/// Made once per ServiceLoop call, so every reconnect reuses the same client id.
		/// </summary>
		private string ClientId;

		public EventHandler onConnectionChanged;
		public class ConnectionArgs : EventArgs { public bool connected { get; set; } public bool enabled { get; set; } }
		public bool isConnected { get { return _isConnected; } }

		public EventHandler onLog;
		public class logArgs : EventArgs { public string text { get; set; } }

		Home MP;
		public void Initialize(Home mp)
		{
			MP = mp;
		}

		/// <summary>
		/// These defaults hold until a token decodes. location_id falls back to the text "null"
		/// when the claim is missing or null.
		/// </summary>
		string farm_id = "-1";
		string location_id = "null";
		public async void ServiceLoop()
		{
			ProgLog.WriteThreadLog(ProgLog.LogThread.Mqtt, "Mqtt thread started");
			NativeMethods.SetThreadExecutionState(0x80000001u);
			var mqttClient = new MqttFactory().CreateManagedMqttClient();

			mqttClient.ApplicationMessageReceivedHandler = new MqttApplicationMessageReceivedHandlerDelegate(e => OnAppMessage(e));
			mqttClient.ConnectedHandler = new MqttClientConnectedHandlerDelegate(e => OnConnected(e));
			mqttClient.DisconnectedHandler = new MqttClientDisconnectedHandlerDelegate(e => OnDisconnected(e));
			mqttClient.ConnectingFailedHandler = new ConnectingFailedHandlerDelegate(e => OnConnectingFailed(e));

			IJsonSerializer serializer = new JsonNetSerializer();
			IDateTimeProvider provider = new UtcDateTimeProvider();
			IJwtValidator validator = new JwtValidator(serializer, provider);
			IBase64UrlEncoder urlEncoder = new JwtBase64UrlEncoder();
			IJwtAlgorithm algorithm = new HMACSHA256Algorithm();
			IJwtDecoder decoder = new JwtDecoder(serializer, validator, urlEncoder, algorithm);

			ClientId = "PC-" + Guid.NewGuid();

			lock (AwConfig.Mqtt.ThreadLock)
			{
				_isEnabled = AwConfig.Mqtt.Enabled;
				HostURL = AwConfig.Mqtt.HostURL;
				GUID = AwConfig.Mqtt.GUID;
				Token = AwConfig.Mqtt.Token;
			}
			// Subscribers always get a first notice of "not connected", with the current enabled
			// state, before any connect attempt.
			onConnectionChanged?.Invoke(this, new ConnectionArgs() { connected = false, enabled = _isEnabled });
			if (_isEnabled)
			{
				try
				{
					// A missing farm_id claim throws, which the catch reports as a malformed
					// token.
					IDictionary<string, object> claims = decoder.DecodeToObject<IDictionary<string, object>>(Token);
					farm_id = claims["farm_id"].ToString();
					location_id = (claims.ContainsKey("location_id") && claims["location_id"] != null) ? claims["location_id"].ToString() : "null";
					// This sits inside the same try, so a failure to connect is also logged as
					// "Malformed token" and sets ConnectionError.
					await MqttConnect(mqttClient, HostURL, GUID, Token);
				}
				catch (Exception)
				{
					LogEvent("Malformed token");
					ConnectionError = true;
				}
			}

			while (true)
			{
				try
				{
					bool privEna;
					string privUrl, privGUID, privToken;
					lock (AwConfig.Mqtt.ThreadLock)
					{
						privEna = AwConfig.Mqtt.Enabled;
						privUrl = AwConfig.Mqtt.HostURL;
						privGUID = AwConfig.Mqtt.GUID;
						privToken = AwConfig.Mqtt.Token;
					}
					// The new token is decoded here before the Token field changes, so the later
					// comparison still sees the difference and restarts the client.
					if (privToken != Token)
					{
						try
						{
							IDictionary<string, object> claims = decoder.DecodeToObject<IDictionary<string, object>>(privToken);
							farm_id = claims["farm_id"].ToString();
							location_id = (claims.ContainsKey("location_id") && claims["location_id"] != null) ? claims["location_id"].ToString() : "null";
						}
						catch (Exception)
						{
							LogEvent("Malformed token");
							ConnectionError = true;
						}
					}
					// A change to the enabled flag is handled first. If the URL, GUID or token
					// also changed, the next pass restarts the client with those new values.
					if (privEna != _isEnabled)
					{
						if (_isEnabled)
						{
							await mqttClient.StopAsync();
							LogEvent("Stopped and disabled");
						}
						else
						{
							// This connects with the stored settings, not the fresh copy.
							await MqttConnect(mqttClient, HostURL, GUID, Token);
						}
						_isEnabled = privEna;
					}
					else if ((privUrl != HostURL) || (privGUID != GUID) || (privToken != Token))
					{
						await mqttClient.StopAsync();
						HostURL = privUrl;
						GUID = privGUID;
						Token = privToken;
						if (_isEnabled)
						{
							await MqttConnect(mqttClient, HostURL, GUID, Token);
						}
					}
					else if (ConnectionError)
					{
						await mqttClient.StopAsync();
						ConnectionError = false;
					}
					else
					{
						Thread.Sleep(500);
					}
					if (abort) { break; }
				}
				catch (Exception e)
				{
					_isConnected = false;
					onConnectionChanged?.Invoke(this, new ConnectionArgs() { connected = false, enabled = _isEnabled });
					await mqttClient.StopAsync();
					ProgLog.WriteProgLog(ProgLog.LogThread.Mqtt, e.ToString());
					Trace.ExceptionTrace = e.ToString();
					// The wait is five one-second sleeps. The break only leaves this wait; the
					// outer loop still runs one more pass and exits at the abort check.
					for (int i = 0; i < 5; i++)
					{
						if (abort) { break; }
						Thread.Sleep(1 * 1000);
					}
				}
			}
		}

		/// <summary>
		/// The GUID is sent as the username and the token as the password over MQTT 5. The managed
		/// client reconnects every 5 s by itself until StopAsync is called.
		/// </summary>
		async Task MqttConnect(IManagedMqttClient mqttClient, string url, string guid, string token)
		{
			var clientOptions = new MqttClientOptionsBuilder()
				// Client id
				.WithClientId(ClientId)
				// Client password and client username
				.WithCredentials(guid, token)
				// Use MQTT v5 protocol
				.WithProtocolVersion(MqttProtocolVersion.V500);

			if (url.StartsWith("ws://"))
			{
				clientOptions.WithWebSocketServer(url.Substring(5));								// Url of MQTT broker
			}
			else if (url.StartsWith("wss://"))
			{
				clientOptions.WithWebSocketServer(url.Substring(6));								// Url of MQTT broker
				clientOptions.WithTls();														// and must use TLS
			}
			else if (url.StartsWith("mqtts://"))
			{
				clientOptions.WithTcpServer(url.Substring(8));										// Url of MQTT broker
				clientOptions.WithTls();														// and must use TLS
			}
			else if (url.StartsWith("mqtt://"))
			{
				clientOptions.WithTcpServer(url.Substring(7));                                      // Url of MQTT broker
			}
			else
			{
				clientOptions.WithTcpServer(url);													// Url of MQTT broker
			}

			var options = new ManagedMqttClientOptionsBuilder()

				// Retry Delay
				.WithAutoReconnectDelay(TimeSpan.FromSeconds(5))
				.WithClientOptions(clientOptions.Build())

				.Build();

			await mqttClient.StartAsync(options);

			// Subscribe to a topic
			await mqttClient.SubscribeAsync(new MqttTopicFilterBuilder().WithTopic("$SYS/#").Build());
		}

		void LogEvent(string value)
		{
			Console.WriteLine(value);
			onLog?.Invoke(this, new logArgs() { text = value });
		}

		private void OnAppMessage(MqttApplicationMessageReceivedEventArgs e)
		{
			Console.WriteLine("### RECEIVED APPLICATION MESSAGE ###");
			Console.WriteLine($"+ Topic = {e.ApplicationMessage.Topic}");
			Console.WriteLine($"+ Payload = {Encoding.UTF8.GetString(e.ApplicationMessage.Payload)}");
			Console.WriteLine($"+ QoS = {e.ApplicationMessage.QualityOfServiceLevel}");
			Console.WriteLine($"+ Retain = {e.ApplicationMessage.Retain}");
		}

		private void OnConnected(MqttClientConnectedEventArgs e)
		{
			_isConnected = true;
			onConnectionChanged?.Invoke(this, new ConnectionArgs() { connected = true, enabled = _isEnabled });
			LogEvent($"Connected {e.ConnectResult}");
		}

		private void OnDisconnected(MqttClientDisconnectedEventArgs e)
		{
			_isConnected = false;
			onConnectionChanged?.Invoke(this, new ConnectionArgs() { connected = false, enabled = _isEnabled });
			LogEvent($"Disconnected {e.Reason}");
		}

		private void OnConnectingFailed(ManagedProcessFailedEventArgs e)
		{
			_isConnected = false;
			onConnectionChanged?.Invoke(this, new ConnectionArgs() { connected = false, enabled = _isEnabled });
			// The exception types are matched exactly with GetType, so subclasses of these
			// exceptions fall through to the generic branch.
			if (e.Exception.GetType() == typeof(MqttCommunicationException))
			{
				LogEvent($"Unable to reach server");
			}
			else if (e.Exception.GetType() == typeof(MqttConnectingFailedException))
			{
				var ex = (MqttConnectingFailedException)e.Exception;
				var code = ex.ResultCode;
				// A busy or unavailable server is only logged, and the managed client keeps
				// retrying on its own.
				if ((code == MqttClientConnectResultCode.ServerBusy) || (code == MqttClientConnectResultCode.ServerUnavailable))
				{
					LogEvent($"Server Busy");
				}
				else
				{
					LogEvent($"{ex.ResultCode}");
					// Any other refusal code sets the flag that makes ServiceLoop stop the client,
					// so it does not keep retrying with rejected credentials.
					ConnectionError = true;
				}
			}
			else
			{
				LogEvent($"{e.Exception.GetType()} {e.Exception.ToString()}");
			}
		}
	}
}
