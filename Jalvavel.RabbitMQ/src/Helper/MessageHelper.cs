/*
 * Publishes messages, command requests and command responses to RabbitMQ through a Publisher, and
 * reads the broker's binding list over HTTP. Each entry point builds a config object, fills its
 * host and credentials via LoadConnectionSettings, wraps the payload in a RabbitMQMessage,
 * publishes it and disposes the Publisher in a finally block. Command responses that carry a
 * successful directory result also stream the result file in chunks on the same route.
 * GetActiveItemList and GetPlmCustomerTopicConfig write the shared
 * Variables.MessagerieBindingListURL, which GetItemList then reads, so that URL must be set before
 * GetItemList runs.
 */
namespace Jalvavel.RabbitMQ.Helper
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Net.Http;
	using System.Net.Http.Headers;
	using System.Text;
	using System.Threading.Tasks;
	using ValvoNia.Base;
	using ValvoNia.Base.Enums;
	using Jalvavel.RabbitMQ;
	using Jalvavel.RabbitMQ.Config;
	using Jalvavel.RabbitMQ.Model;
	using Newtonsoft.Json;
	public static class MessageHelper
	{
		/// <summary>
		/// Largest number of file bytes sent in one chunk message.
		/// </summary>
		private const int ChunkSize = 4096;
		private const string MessageBackup = "Msg.Backup";
		private const string CommandConfig = "Cmd.Config";
		private const string ItemList = "Item.List";
		private const string PublishGroup = "Pub.Group";
		private const string PublishTopic = "Pub.Top";

		/// <summary>
		/// When appName is empty the config's own AppName is the lookup key. The three keys are
		/// preset to null, so after a successful load every TryGetValue succeeds and each value
		/// overwrites the config, even a null the loader left in place. If the loader returns false
		/// the config is left unchanged.
		/// </summary>
		private static void LoadConnectionSettings(BaseConfig config, string appName = "")
		{
			Dictionary<string, string> settings = new Dictionary<string, string>() { { "HostName", null }, { "UserName", null }, { "Password", null } };
			string serviceName = appName;
			if (string.IsNullOrEmpty(serviceName))
			{
				serviceName = config.AppName;
			}
			if (ConfigurationHelper.LoadServiceDatabaseConfiguration(serviceName, settings))
			{
				string value;
				if (settings.TryGetValue("HostName", out value))
				{
					config.HostName = value;
				}
				if (settings.TryGetValue("UserName", out value))
				{
					config.UserName = value;
				}
				if (settings.TryGetValue("Password", out value))
				{
					config.Password = value;
				}
			}
		}

		/// <summary>
		/// A 10000-byte file goes out as chunks of 4096, 4096 and 1808 bytes, reporting 40, 81 and
		/// 100 percent, and only the last one is marked Complete. An empty file publishes nothing
		/// and returns true, and total is never used as a divisor.
		/// </summary>
		private static bool PublishFileInChunks(Publisher publisher, List<string> routingKeys, RabbitMQMessageEvent message, PlmCommandConfig config, MessageContent content, string fileName)
		{
			bool success = true;
			using (FileStream stream = File.OpenRead(fileName))
			{
				// Convert.ToInt32 throws OverflowException for files larger than int.MaxValue
				// bytes, and that exception leaves this method.
				int remaining = Convert.ToInt32(stream.Length);
				int total = Convert.ToInt32(stream.Length);
				bool isLast = false;
				double percent = 0d;
				// The loop stops after the first failed publish, because success is AND-ed with
				// each result. An exception while publishing is logged and also counts as a
				// failure, so no further chunk is tried.
				while (success)
				{
					if (remaining <= 0)
					{
						break;
					}
					byte[] buffer;
					int read = 0;
					if (remaining > ChunkSize)
					{
						buffer = new byte[ChunkSize];
						read = stream.Read(buffer, 0, ChunkSize);
					}
					else
					{
						buffer = new byte[remaining];
						read = stream.Read(buffer, 0, remaining);
						isLast = true;
					}
					// Subtracting the count actually read, not the count requested, keeps
					// remaining in step with the stream position.
					remaining -= read;
					// The cast to int truncates, so 40.96 percent is reported as 40.
					percent = 100d * (total - remaining) / total;
					MessageProgress progress = new MessageProgress
					{
						Complete = isLast,
						PercentProgress = (int)percent
					};
					// Each chunk copies the issuer fields and stamp of the original content and
					// carries its progress as JSON in Args.
					MessageContent chunk = new MessageContent
					{
						Args = Serialize(progress),
						Issuer = content.Issuer,
						IssuerId = content.IssuerId,
						IssuerType = content.IssuerType,
						Message = Encoding.UTF8.GetString(buffer),
						Stamp = content.Stamp
					};
					try
					{
						// The chunk reuses the original conversation id, routing key and message
						// GUID, so a receiver can relate the chunks to the response they follow.
						RabbitMQMessage chunkMessage = new RabbitMQMessage(config, message.ConversationId, new List<MessageContent>() { chunk }, MessagePriority.Normal, message.RoutingKey, message.MessageGuid);
						success &= publisher.Publish(routingKeys, chunkMessage, MessageBackup);
					}
					catch (Exception ex)
					{
						Log.WriteLog(ex);
						success = false;
					}
				}
			}
			return success;
		}

		/// <summary>
		/// Copies the event's fields and retryLeft into a new message and keeps the original GUID.
		/// An empty routing key falls back to ItemList. Any exception, including one from creating
		/// the Publisher, is logged and turns into a false result.
		/// </summary>
		internal static bool Publish(string exchangeName, RabbitMQMessageEvent message, int retryLeft, int expiration = -1)
		{
			string routingKey = default;
			bool result = false;
			PlmGroupConfig config = CreateGroupConfig();
			if (config != null)
			{
				try
				{
					Publisher publisher = new Publisher(config);
					try
					{
						RabbitMQMessage rabbitMessage = new RabbitMQMessage(config, message.ConversationId, message.Title, message.MessageContents, MessagePriority.Normal, message.Type, message.Color, message.Duration, message.RouteReply, message.MessageTypeId, message.MessageGroupId, retryLeft);
						rabbitMessage.SetMessageGuid(message.MessageGuid);
						routingKey = message.RoutingKey;
						if (string.IsNullOrEmpty(routingKey))
						{
							routingKey = ItemList;
						}
						// Expiration is set only when positive, so the default -1 leaves the
						// message without a per-message TTL. AMQP carries that value as a string
						// of milliseconds.
						if (expiration > 0)
						{
							rabbitMessage.Properties.Expiration = expiration.ToString();
						}
						result = publisher.Publish(new List<string>() { routingKey }, rabbitMessage, exchangeName);
					}
					finally
					{
						if (publisher != null)
						{
							publisher.Dispose();
						}
					}
				}
				catch (Exception ex)
				{
					Log.WriteLog(ex);
				}
			}
			return result;
		}

		/// <summary>
		/// The group name is the process's friendly name with the PublishGroup suffix appended.
		/// </summary>
		private static PlmGroupConfig CreateGroupConfig()
		{
			PlmGroupConfig config = new PlmGroupConfig(string.Concat(AppDomain.CurrentDomain.FriendlyName, PublishGroup));
			LoadConnectionSettings(config);
			return config;
		}

		/// <summary>
		/// Sets the shared binding-list URL from the config's host, the fixed port 15672 and its
		/// AppName after the credentials are loaded, because the URL depends on the loaded
		/// HostName.
		/// </summary>
		public static PlmTopicCustomerConfig GetPlmCustomerTopicConfig(MessageCustomerCategory customerCategory, string customerName)
		{
			string topicName = default;
			PlmTopicCustomerConfig config = null;
			topicName = string.Format(PublishTopic, AppDomain.CurrentDomain.FriendlyName, CommandConfig, customerCategory);
			config = new PlmTopicCustomerConfig(customerCategory, customerName, topicName);
			LoadConnectionSettings(config);
			Variables.MessagerieBindingListURL = string.Format(MessageBackup, config.HostName, 15672, config.AppName);
			return config;
		}

		public static PlmGroupConfig GetPlmBackupConfig()
		{
			PlmGroupConfig config = new PlmGroupConfig(string.Concat(AppDomain.CurrentDomain.FriendlyName, MessageBackup));
			LoadConnectionSettings(config);
			return config;
		}

		/// <summary>
		/// Credentials are looked up under the config's CommonAppName rather than the
		/// caller-supplied name.
		/// </summary>
		public static PlmCommandConfig GetPlmCommandConfig(string plmVHostAppName, MessageCommandCategory endpointCategory, string endpointName)
		{
			PlmCommandConfig config = default;
			string queueName = string.Format(CommandConfig, AppDomain.CurrentDomain.FriendlyName, CommandConfig, endpointCategory, endpointName);
			config = new PlmCommandConfig(plmVHostAppName, endpointCategory, endpointName, queueName);
			LoadConnectionSettings(config, config.CommonAppName);
			return config;
		}

		/// <summary>
		/// The URL has to be written before GetItemList runs, because that call reads it. Blocking
		/// on Result wraps HTTP or JSON failures in an AggregateException, and a non-success
		/// response yields null.
		/// </summary>
		public static List<Bindings> GetActiveItemList(string plmVHostAppName, MessageCommandCategory endpointCategory)
		{
			PlmCommandConfig config = default;
			string queueName = string.Concat(AppDomain.CurrentDomain.FriendlyName, ItemList);
			config = new PlmCommandConfig(plmVHostAppName, endpointCategory, string.Empty, queueName);
			LoadConnectionSettings(config, config.CommonAppName);
			Variables.MessagerieBindingListURL = string.Format(ItemList, config.HostName, 15672, config.AppName, endpointCategory);
			return GetItemList(config.UserName, config.Password).Result;
		}

		/// <summary>
		/// Nothing is sent when the built message has a null Message, and false is returned.
		/// Exceptions are logged rather than thrown.
		/// </summary>
		public static bool PublishMessage(List<string> routingKeys, int conversationId, string title, List<MessageContent> messageContents, MessagePriority messagePriority, MessageType messageType, MessageColor messageColor, int durationInSeconds, string routeReply, int messageTypeId = -1, int messageGroupId = -1, string exchangeName = null)
		{
			bool result = false;
			PlmGroupConfig config = CreateGroupConfig();
			if (config != null)
			{
				try
				{
					Publisher publisher = new Publisher(config);
					try
					{
						RabbitMQMessage rabbitMessage = new RabbitMQMessage(config, conversationId, title, messageContents, messagePriority, messageType, messageColor, durationInSeconds, routeReply, messageTypeId, messageGroupId);
						if (rabbitMessage.Message != null)
						{
							result = publisher.Publish(routingKeys, rabbitMessage, exchangeName);
						}
					}
					finally
					{
						if (publisher != null)
						{
							publisher.Dispose();
						}
					}
				}
				catch (Exception ex)
				{
					Log.WriteLog(ex);
				}
			}
			return result;
		}

		public static bool MessageAcknowledge(RabbitMQMessageEvent message)
		{
			bool result = false;
			PlmGroupConfig config = CreateGroupConfig();
			if (config != null)
			{
				try
				{
					Publisher publisher = new Publisher(config);
					try
					{
						// The acknowledgement has no content. It keeps the original GUID and
						// routing key so the receiver can match it to the message it answers.
						RabbitMQMessage rabbitMessage = new RabbitMQMessage(config, message.ConversationId, string.Empty, null, MessagePriority.Normal, MessageType.Information, MessageColor.None, 0, message.RoutingKey);
						rabbitMessage.SetMessageGuid(message.MessageGuid);
						result = publisher.Publish(new List<string>() { message.RoutingKey }, rabbitMessage, PublishTopic);
					}
					finally
					{
						if (publisher != null)
						{
							publisher.Dispose();
						}
					}
				}
				catch (Exception ex)
				{
					Log.WriteLog(ex);
				}
			}
			return result;
		}

		/// <summary>
		/// itemId serves as both the conversation id and the endpoint name. Unlike the other
		/// publishing methods, exceptions from building the config or the Publisher reach the
		/// caller; only publish-time exceptions are logged.
		/// </summary>
		public static bool PublishCommandRequest(string plmVHostAppName, MessageCommandCategory category, int itemId, List<MessageContent> commands, MessageCommandCategory? categoryResponse = default)
		{
			bool result = false;
			PlmCommandConfig config = GetPlmCommandConfig(plmVHostAppName, category, itemId.ToString());
			if (config != null)
			{
				Publisher publisher = new Publisher(config);
				try
				{
					string routingKey = string.Format(PublishGroup, category, itemId);
					string routeReply;
					// Without a response category, replies are routed back on the request's own
					// routing key.
					if (categoryResponse.HasValue)
					{
						routeReply = string.Format(PublishGroup, categoryResponse, itemId);
					}
					else
					{
						routeReply = routingKey;
					}
					try
					{
						RabbitMQMessage rabbitMessage = new RabbitMQMessage(config, itemId, string.Empty, commands, MessagePriority.Normal, MessageType.Information, MessageColor.None, 0, routeReply);
						result = publisher.Publish(new List<string>() { routingKey }, rabbitMessage, PublishTopic);
					}
					catch (Exception ex)
					{
						Log.WriteLog(ex);
					}
				}
				finally
				{
					if (publisher != null)
					{
						publisher.Dispose();
					}
				}
			}
			return result;
		}

		/// <summary>
		/// The returned flag reflects only the main response publish, and the file chunks do not
		/// change it. Exceptions anywhere, including while chunking, are logged and leave result as
		/// it stood.
		/// </summary>
		public static bool PublishCommandResponse(string plmVHostAppName, MessageCommandCategory category, int itemId, RabbitMQMessageEvent message, List<MessageContent> results, string routeForced = null)
		{
			MessageCommandResult commandResult = default;
			bool result = false;
			PlmCommandConfig config = GetPlmCommandConfig(plmVHostAppName, category, itemId.ToString());
			if (config != null)
			{
				try
				{
					Publisher publisher = new Publisher(config);
					try
					{
						RabbitMQMessage rabbitMessage = new RabbitMQMessage(config, message.ConversationId, results, MessagePriority.Normal, message.RoutingKey, message.MessageGuid);
						string route = string.Format(ItemList, PublishTopic, message.ConversationId);
						// The sender's RouteReply replaces the default route only when it differs
						// from both the default and the request's routing key. A non-null
						// routeForced then overrides either choice.
						if (message.RouteReply != route && message.RouteReply != message.RoutingKey)
						{
							route = message.RouteReply;
						}
						if (routeForced != null)
						{
							route = routeForced;
						}
						result = publisher.Publish(new List<string>() { route }, rabbitMessage, PublishGroup);
						// Only results that decode as a CommandGetDirectory with Ok status have
						// their ResultFileName streamed, and the loop stops at the first file that
						// fails to publish.
						foreach (MessageContent content in results)
						{
							commandResult = MessageCommandResult.Deserialize(content.Message);
							if (commandResult.MessageCommand != MessageCommand.CommandGetDirectory)
							{
								continue;
							}
							if (commandResult.Status != MessageCommandStatus.Ok)
							{
								continue;
							}
							if (!PublishFileInChunks(publisher, new List<string>() { route }, message, config, content, commandResult.ResultFileName))
							{
								break;
							}
						}
					}
					finally
					{
						if (publisher != null)
						{
							publisher.Dispose();
						}
					}
				}
				catch (Exception ex)
				{
					Log.WriteLog(ex);
				}
			}
			return result;
		}

		/// <summary>
		/// Wraps the reply parameters in an event and forwards with no forced route.
		/// </summary>
		public static bool PublishCommandResponse(string plmVHostAppName, MessageCommandCategory category, int itemId, ParamMessageReplyBasic messageParams, List<MessageContent> results)
		{
			RabbitMQMessageEvent messageEvent = new RabbitMQMessageEvent(messageParams);
			return PublishCommandResponse(plmVHostAppName, category, itemId, messageEvent, results);
		}

		/// <summary>
		/// Sends HTTP Basic authentication, the Base64 of the UTF-8 bytes of "user:password", to
		/// the shared binding-list URL. It returns null on a non-success status and otherwise the
		/// JSON array deserialized as a list of Bindings.
		/// </summary>
		public static async Task<List<Bindings>> GetItemList(string userName, string userPassword)
		{
			List<Bindings> bindings = null;
			using (HttpClient client = new HttpClient())
			{
				client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(userName + ":" + userPassword)));
				using (HttpResponseMessage response = await client.GetAsync(Variables.MessagerieBindingListURL))
				{
					if (response.IsSuccessStatusCode)
					{
						string json = await response.Content.ReadAsStringAsync();
						bindings = JsonConvert.DeserializeObject<List<Bindings>>(json);
					}
				}
			}
			return bindings;
		}

		/// <summary>
		/// Null or empty input, or JSON that fails to parse, yields a freshly constructed T instead
		/// of an exception. The parse error is written to the console.
		/// </summary>
		public static T Deserialize<T>(string message) where T : new()
		{
			T result;
			result = default(T);
			if (string.IsNullOrEmpty(message))
			{
				result = Activator.CreateInstance<T>();
			}
			else
			{
				try
				{
					result = JsonConvert.DeserializeObject<T>(message);
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex);
					result = Activator.CreateInstance<T>();
				}
			}
			return result;
		}

		/// <summary>
		/// Returns null when serialization throws. Passing format as true produces indented JSON.
		/// </summary>
		public static string Serialize<T>(T processArgs, bool format = false)
		{
			string result = null;
			try
			{
				if (format)
				{
					result = JsonConvert.SerializeObject(processArgs, Formatting.Indented);
				}
				else
				{
					result = JsonConvert.SerializeObject(processArgs);
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Each field maps one property of the binding JSON returned by the management endpoint.
		/// </summary>
		public class Bindings
		{
			[JsonProperty("source")]
			public string Source;

			[JsonProperty("vhost")]
			public string Vhost;

			[JsonProperty("destination")]
			public string Destination;

			[JsonProperty("destination_type")]
			public string DestinationType;

			[JsonProperty("routing_key")]
			public string RoutingKey;

			[JsonProperty("arguments")]
			public Dictionary<string, string> arguments;

			[JsonProperty("properties_key")]
			public string PropertiesKey;

			/// <summary>
			/// Strips the source name and one separator character from the routing key. Source
			/// "abc" with routing key "abc.42" gives "42", and a routing key no longer than Source
			/// plus one character gives an empty string.
			/// </summary>
			public string ItemName
			{
				get
				{
					if (!string.IsNullOrEmpty(Source) && RoutingKey.Length > Source.Length + 1)
					{
						return RoutingKey.Substring(Source.Length + 1);
					}
					return string.Empty;
				}
			}

			/// <summary>
			/// Returns Source under the same length test, and only when the routing key also
			/// contains a dot. "abc.42" gives "abc", while "abcX42" gives an empty string.
			/// </summary>
			public string ItemType
			{
				get
				{
					if (!string.IsNullOrEmpty(Source) && RoutingKey.Length > Source.Length + 1 && RoutingKey.Contains('.'))
					{
						return Source;
					}
					return string.Empty;
				}
			}
		}
	}
}
