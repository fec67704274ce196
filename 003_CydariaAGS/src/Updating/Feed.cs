using System;
using Microsoft.Win32;
using System.Collections.Generic;

namespace Cydaria.AGS.Updating
{
	public static class Feed
	{
		private const string UPDATE_ADDRESS = "http://www.ags.org.uk/site/datatransferv4/rss.xml";
        /// <summary>
        /// Only items whose link text equals this address exactly are selected, so surrounding
        /// whitespace in the link excludes an item.
        /// </summary>
        private const string XPATH_UPDATE_ITEMS = "/rss/channel/item[link/text()=\"http://www.ags.org.uk/site/datatransferv4/abbrdownload.cfm\"]";
		private const string HTTP_COMPRESSION_FORMATS = "gzip,deflate";
		private const string USER_AGENT = "KeyAGS 4";

        private const string REGISTRY_KEYAGS = @"Software\Cydaria\KeyAGS4";
		private const string UPDATE_TIMESTAMP = "LastUpdateTimestamp";

		private const string TAG_LINK = "link";
		private const string TAG_PUBLISH_DATE = "pubDate";

		public static event UpdateEventHandler UpdateStateChanged;

		/// <summary>
		/// Sets the stored timestamp of the last update performed.
		/// </summary>
		/// <param name="timestamp">The new timestamp to store.</param>
		private static void SetLastUpdateTimestamp(string timestamp)
		{
			RegistryKey key = Registry.CurrentUser;

            // Opened writable. OpenSubKey does not create the key, so it must already exist.
            key = key.OpenSubKey(REGISTRY_KEYAGS, true);
			key.SetValue(UPDATE_TIMESTAMP, timestamp);
			key.Close();
		}

		/// <summary>
		/// Gets the timestamp of the last update performed.
		/// </summary>
		/// <returns>A string containing the timestamp of the last update performed.</returns>
		private static string GetLastUpdateTimestamp()
		{
			RegistryKey key = Registry.CurrentUser;

            key = key.OpenSubKey(REGISTRY_KEYAGS);
			object value = key.GetValue(UPDATE_TIMESTAMP, null, RegistryValueOptions.None);
			key.Close();

			// Null means no update has been recorded, which Update treats as needing an import.
			return (value != null) ? value.ToString() : null;
		}

		/// <summary>
		/// Raise an update event.
		/// </summary>
		/// <param name="state">The state of the UpdateEventArgs raised by this event.</param>
		private static void RaiseEvent(UpdateEventArgs.UpdateState state)
		{
			// Copying the delegate first means a handler removed after the null check cannot cause
			// a null call.
			UpdateEventHandler updateEvent = UpdateStateChanged;
			if (updateEvent != null)
			{
				// The sender is null because the class is static and has no instance.
				updateEvent(null, new UpdateEventArgs(state));
			}
		}

        /// <summary>
        /// Resets the last update so that the update month can be re-imported
        /// </summary>
        public static void ResetLastUpdateTimestamp()
        {
            // MinValue is earlier than any feed date, so the next Update imports the newest item
            // again.
            SetLastUpdateTimestamp(DateTime.MinValue.ToString());
        }

		/// <summary>
		/// Performs an update process of the data currently present in the AGS types.
		/// </summary>
		/// <returns>UpdateResult.UpdateImported if update was performed and data imported. 
		/// UpdateResult.NoUpdatesNeeded if the AGS data is currently up to date. 
		/// UpdateResult.MissingFeed if an error was encountered loading the update file. 
		/// UpdateResult.MalformedFeed if the RSS file is structurally flawed. 
        /// UpdateResult.NoUpdatesPresent if there are no updates present in the feed. 
		/// UpdateResult.CouldNotImportUpdate if the AGS data was invalid and could not be imported. </returns>
		public static UpdateResult Update(ImportDataHandler importer)
		{
			// This check comes before any event is raised or any request is made.
			if (importer == null)
			{
				throw new ArgumentNullException("importer");
			}

			RaiseEvent(UpdateEventArgs.UpdateState.CheckingForUpdate);

			string feed = Get(UPDATE_ADDRESS);

			if (feed != null)
			{
				FeedItem[] updateItems = GetFeedItems(feed);

				if (updateItems != null)
				{
					if (updateItems.Length > 0) {
						bool update = false;
						
						string lastUpdateTimestamp = GetLastUpdateTimestamp(); //stored locally
						// This relies on GetFeedItems returning items in ascending date order, so
						// the last item is the newest.
						FeedItem latestFeedItem = updateItems[updateItems.Length - 1]; //online
						
						if (lastUpdateTimestamp == null) { //an update is needed if never been done before
							update = true;
						} else { //an update is needed if the datestamps are different
							DateTime lastUpdate = DateTime.MinValue; //date of local data
							// If parsing fails, TryParse leaves lastUpdate at DateTime.MinValue,
							// so any dated feed item triggers an update.
							DateTime.TryParse(lastUpdateTimestamp, out lastUpdate);

							// The comparison is strict, so a feed date equal to the stored one
							// counts as up to date.
							update = latestFeedItem.PublishDate > lastUpdate;
						}

						if (update)
						{
							RaiseEvent(UpdateEventArgs.UpdateState.DownloadingUpdate);
							// Get returns null when the download fails, and that null is passed to
							// the importer as is.
							string agsData = Get(latestFeedItem.Link);
							RaiseEvent(UpdateEventArgs.UpdateState.PerformingUpdate);

							//import the data and check if it was performed ok
							if (importer(agsData))
							{
                                // The timestamp is stored only after a successful import, so a
                                // failed import is retried on the next call. It is written with
                                // ToString and read back with TryParse, both in the current
                                // culture.
                                SetLastUpdateTimestamp(latestFeedItem.PublishDate.ToString());
								RaiseEvent(UpdateEventArgs.UpdateState.UpdateApplied);
								return UpdateResult.UpdateImported;
							}
							else
							{
								RaiseEvent(UpdateEventArgs.UpdateState.CouldNotImport);
								return UpdateResult.CouldNotImportUpdate;
							}
						}
						else
						{
							RaiseEvent(UpdateEventArgs.UpdateState.NoUpdatesNeeded);
							return UpdateResult.NoUpdatesNeeded;
						}
					}
					else
					{
						RaiseEvent(UpdateEventArgs.UpdateState.NoUpdatesAvailable);
						return UpdateResult.NoUpdatesPresent;
					}
				}
				else
				{
					RaiseEvent(UpdateEventArgs.UpdateState.MalformedFeed);
					return UpdateResult.MalformedFeed;
				}
			}
			else
			{
				RaiseEvent(UpdateEventArgs.UpdateState.MissingFeed);
				return UpdateResult.MissingFeed;
			}

		}

		/// <summary>
		/// Processes a string containing XML data as a RSS feed 
		/// returning the update items on the feed.
		/// </summary>
		/// <param name="feed">A variable containing the feed data.</param>
		/// <returns>An array of FeedItems sorted by ascending date if feed was processed. 
		/// Otherwise, null if feed did not parse correctly.</returns>
		public static FeedItem[] GetFeedItems(string feed)
		{
			FeedItem[] items = null;

			if (feed != null)
			{
				try
				{
					System.Xml.XmlDocument xmldoc = TextToXML(feed);
					System.Xml.XmlNodeList nl = xmldoc.SelectNodes(XPATH_UPDATE_ITEMS);

					System.Xml.XmlNode nlink;
					System.Xml.XmlNode npubdate;
					string sLink;
					string sDate;
					List<FeedItem> updateItems = new List<FeedItem>();

					foreach (System.Xml.XmlNode n in nl)
					{
						nlink = n.SelectSingleNode(TAG_LINK);
						npubdate = n.SelectSingleNode(TAG_PUBLISH_DATE);

						if (nlink != null && npubdate != null)
						{
							sLink = nlink.InnerText.Trim();
							sDate = npubdate.InnerText.Trim();

							// Items missing a link or a date, or blank after trimming, are skipped
							// without error.
							if (sLink.Length > 0 && sDate.Length > 0)
							{
								updateItems.Add(new FeedItem(sLink, sDate));
							}
						}
					}

					updateItems.Sort();
					items = updateItems.ToArray();
				}
				catch (System.Xml.XmlException xe)
				{
					Console.WriteLine(xe.ToString());
				}
			}

			return items;
		}

		/// <summary>
		/// The delegate that is used to import downloaded AGS data.
		/// </summary>
		/// <param name="agsData">The downloaded AGS data.</param>
		/// <returns>true if the data was imported.</returns>
		public delegate bool ImportDataHandler(string agsData);

		/// <summary>
		/// The delegate that is used to raise the UpdateStateChanged event.
		/// </summary>
		/// <param name="sender">The object raising the event.</param>
		/// <param name="e">The event arguments that encapsulate the current state.</param>
		public delegate void UpdateEventHandler(object sender, UpdateEventArgs e);

		/// <summary>
		/// Defines the result of an update operation.
		/// </summary>
		public enum UpdateResult
		{
			/// <summary>
			/// There was an error connecting/receiving the feed.
			/// </summary>
			MissingFeed,
			/// <summary>
			/// There was an error processing the feed data.
			/// </summary>
			MalformedFeed,
            /// <summary>
            /// There were no updates present in the feed.
            /// </summary>
            NoUpdatesPresent,
			/// <summary>
			/// The data is up to date.
			/// </summary>
			NoUpdatesNeeded,
			/// <summary>
			/// There was an error processing the AGS data.
			/// </summary>
			CouldNotImportUpdate,
			/// <summary>
			/// A new update was found and imported.
			/// </summary>
			UpdateImported
		}

		/// <summary>
		/// Processes a string by converting it to its XML representation.
		/// </summary>
		/// <param name="source">The data to convert to XML.</param>
		/// <returns>An XmlDocument representation of 'source'.</returns>
		public static System.Xml.XmlDocument TextToXML(string source)
		{
			System.Xml.XmlDocument d = new System.Xml.XmlDocument();
			// With no resolver, LoadXml fetches no external DTDs or entities named in the feed.
			d.XmlResolver = null;
			d.LoadXml(source);
			return d;
		}

		/// <summary>
		/// Performs a web GET request to pull the contents of 'url'.
		/// </summary>
		/// <param name="url">Required. The web URL to GET.</param>
		/// <returns>A 'string' variable containing the response from 'url'. Otherwise, 'null' if there was an error connecting to the server.</returns>
		public static string Get(string url)
		{
			if (url == null)
			{
				throw new ArgumentNullException("url");
			}

			try
			{
				System.Net.HttpWebRequest httpRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);

				httpRequest.UserAgent = USER_AGENT;
				httpRequest.Headers.Add(System.Net.HttpRequestHeader.AcceptEncoding, HTTP_COMPRESSION_FORMATS);
				// Responses are decompressed before reading, so callers always receive plain text.
				httpRequest.AutomaticDecompression = System.Net.DecompressionMethods.GZip | System.Net.DecompressionMethods.Deflate;

				System.Net.HttpWebResponse httpResponse = (System.Net.HttpWebResponse)httpRequest.GetResponse();
				// StreamReader defaults to UTF-8 and switches encoding only on a byte order mark.
				// It ignores the response charset.
				System.IO.StreamReader streamReader = new System.IO.StreamReader(httpResponse.GetResponseStream());

				string response = streamReader.ReadToEnd();

				streamReader.Close();
				httpResponse.Close();

				return response;
			}
			catch (System.Net.WebException we)
			{
				Console.WriteLine(we.ToString());
				return null;
			}
			catch (ApplicationException ae)
			{
				Console.WriteLine(ae.ToString());
				return null;
			}
		}
	}
}
