/*
 * Every 60 seconds the loop scans ponds 0 to 49 and collects each enabled, in-service pond that
 * has pending outgoing record bits. It posts them as JSON, together with the web page user and
 * password, to AwConfig.WebPage.RecordURL. Only after an HTTP 200 reply does it clear the sent
 * bits. It then reports each pond in the main window and appends the batch to ServiceRecords.txt.
 * A missing or failed reply leaves the bits set, so the same records are sent again on the next
 * scan.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using Quaroza.HttpUpload;
using Newtonsoft.Json.Linq;

namespace Quaroza
{
	public class ServiceRecords
    {
		private static readonly string RecordLogPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Quaroza\\\\Logs\\\\Records\\\\");

		public TraceItem Trace = new TraceItem();
		private volatile bool abort;
		public void Abort() { abort = true; }

		/// <summary>
		/// A copy taken under the pond's lock, so the HTTP post runs without holding any pond lock.
		/// Newtonsoft serializes its public properties as the JSON of each pond.
		/// </summary>
		private class Record
		{
			public Record(int Pond, string Name, string xtendId, string[] Records, uint intValue)
			{
				this.Pond = Pond;
				this.Name = Name;
				this.xtendId = xtendId;
				this.Records = Records;
				this.intValue = intValue;
			}
			public int Pond { get; set; }
			public string Name { get; set; }
			public string xtendId { get; set; }
			public string[] Records { get; set; }
			public uint intValue { get; set; }
		}

		Home MP;
		public void Initialize(Home mp)
		{
			MP = mp;
		}

		public void StatusLoop()
		{
			ProgLog.WriteThreadLog(ProgLog.LogThread.ServiceRecords, "Service records thread started");
			if (!Directory.Exists(Path.GetDirectoryName(RecordLogPath)))
			{
				Directory.CreateDirectory(Path.GetDirectoryName(RecordLogPath));
			}
			while (true)
			{
				try
				{
					List<Record> records = new List<Record>();
					// The fixed count of 50 indexes MP.Datalock, PondConfig.Pond and My_info.Pond.
					for (int id = 0; id < 50; id++)
					{
						lock (MP.Datalock[id])
						{
							if (MP.PondConfig.Pond[id].Enabled)
							{
								if (MP.PondConfig.Pond[id].InService)
								{
									if (MP.My_info.Pond[id].OutgoingRecordValue > 0)
									{
										records.Add(new Record(id, MP.PondConfig.Pond[id].Name, MP.PondConfig.Pond[id].Pond_ID, MP.My_info.Pond[id].OutRecordStrings, MP.My_info.Pond[id].OutgoingRecordValue));
									}
								}
							}
						}
					}
					if (records.Count > 0)
					{
						HandleRecordList(records.ToArray());    // records processed here
					}
					// The watchdog timer is refreshed only after a scan and any upload finish
					// without an exception.
					Trace.WatchDogKick();
					// 120 waits of 500 ms make 60 seconds, and abort is checked every half second.
					for (int i = 0; i < (1 * 120); i++)     // 60 seconds
					{
						if (abort) { return; }
						Thread.Sleep(1 * 500);
					}
				}
				catch (Exception exc)
				{
					if (abort) { break; }
					Trace.ExceptionTrace = exc.ToString();
					ProgLog.WriteProgLog(ProgLog.LogThread.ServiceRecords, exc.ToString());
					for (int i = 0; i < (1 * 120); i++)     // 60 seconds
					{
						if (abort) { return; }
						Thread.Sleep(1 * 500);
					}
				}
			}
		}

		private void HandleRecordList(Record[] records)
		{
			JObject jsonSend = new JObject();
			lock (AwConfig.WebPage.ThreadLock)
			{
				jsonSend["user"] = AwConfig.WebPage.Username;
				jsonSend["password"] = AwConfig.WebPage.Password;
			}
			JArray recs = new JArray();
			for (int i = 0; i < records.Length; i++)
			{
				recs.Add(JToken.FromObject(records[i]));
			}
			jsonSend["Ponds"] = recs;

			string postData = jsonSend.ToString();

			GenericHttp.Response response = GenericHttp.HttpPost(AwConfig.WebPage.RecordURL, postData, "application/json");
			// With no response nothing is cleared or written to the file.
			if (response == null) { ProgLog.WriteProgLog(ProgLog.LogThread.ServiceRecords, "Unable to connect to server."); return; }
			if (response.StatusCode != HttpStatusCode.OK)
			{
				if (response.StatusCode == HttpStatusCode.Unauthorized)
				{
					ProgLog.WriteProgLog(ProgLog.LogThread.ServiceRecords, "Unauthorized upload: " + response.Text);
				}
				else
				{
					ProgLog.WriteProgLog(ProgLog.LogThread.ServiceRecords, "Send record err: " + response.Text);
				}
				return;
			}
			string logString = "";
			for (int i = 0; i < records.Length; i++)
			{
				lock (MP.Datalock[records[i].Pond])
				{
					// Only the bits that were sent are cleared, so bits set while the post ran
					// remain. For example, sent 0b0101 with the current value at 0b0111 leaves
					// 0b0010.
					MP.My_info.Pond[records[i].Pond].OutgoingRecordValue &= ~records[i].intValue;
					logString += $"{records[i].Name}:{records[i].xtendId}:{string.Join(", ", records[i].Records)}\r\n";
				}
				MP.AppendWindow($"{records[i].Name} serviced {string.Join(", ", records[i].Records)}");
			}
			File.AppendAllText(RecordLogPath + "ServiceRecords.txt", logString);
		}
	}
}
