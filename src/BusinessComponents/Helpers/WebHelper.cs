using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;

namespace TrackPLAN.BusinessComponents.Helpers
{
	/// <summary>
	/// Utility/business library functionality for <see cref="System.Web"/>
	/// related Controls and navigation.
	/// </summary>
	internal static class WebHelper
	{
		/// <summary>
		/// Downloads a string resource from the specified URL.
		/// </summary>
		/// <param name="url">The URL specification.</param>
		/// <param name="userAgent">The user agent.</param>
		/// <returns>The string content.</returns>
		public static string DownloadString(string url, string userAgent)
		{
			//request string from URL
			WebClient oClient = new WebClient();

			//set user agent
			oClient.Headers.Add("user-agent", userAgent);

			// The string is decoded using the client's Encoding setting, which is left at its
			// default here.
			string sResult = oClient.DownloadString(url);

			return sResult;
		}

		/// <summary>
		/// Posts a <see cref="NameValueCollection"/> to the specified URL.
		/// </summary>
		/// <param name="url">The URL specification.</param>
		/// <param name="userAgent">The user agent.</param>
		/// <param name="args">The arguments.</param>
		/// <returns>The string result.</returns>
		public static string Post(string url, string userAgent, NameValueCollection args)
		{
			//file upload
			WebClient oClient = new WebClient();

			//set user agent
			oClient.Headers.Add("user-agent", userAgent);

			byte[] bResponse = oClient.UploadValues(url, "POST", args);

			// The response bytes are decoded as UTF-8, which keeps ASCII as it is and non-ASCII
			// characters intact.
			return Encoding.UTF8.GetString(bResponse);
		}

		/// <summary>
		/// Downloads the web page.
		/// </summary>
		/// <param name="url">The URL specification.</param>
		/// <param name="userAgent">The user agent.</param>
		/// <param name="referer">The referer.</param>
		/// <returns>The web response.</returns>
		public static WebResponse DownloadWebPage(string url, string userAgent, string referer)
		{
			//download web page content from requested url
			HttpWebRequest oRequest = (HttpWebRequest)WebRequest.Create(url);
			oRequest.UserAgent = userAgent;
			oRequest.Referer = referer;
			// The caller owns the returned response and has to dispose of it.
			return oRequest.GetResponse();
		}

		/// <summary>
		/// Gets the web page content.
		/// </summary>
		/// <param name="url">The URL specification.</param>
		/// <param name="userAgent">The user agent.</param>
		/// <param name="referer">The referer.</param>
		/// <returns>The string content.</returns>
		public static string GetWebPageContent(string url, string userAgent, string referer)
		{
			string sContent = string.Empty;

			//download web page content from requested url
			using (WebResponse oResponse = DownloadWebPage(url, userAgent, referer))
			using (Stream oStream = oResponse.GetResponseStream())
			{
				// All three using blocks close the reader, stream and response even when reading
				// throws.
				using (StreamReader oReader = new StreamReader(oStream))
				{
					sContent = oReader.ReadToEnd();
				}
			}

			return sContent;
		}

		/// <summary>
		/// Downloads a web page from a provided URL.
		/// </summary>
		/// <param name="url">The URL.</param>
		/// <returns>The requested page content.</returns>
		public static string DownloadWebPage(string url)
		{
			HttpWebRequest oRequest = (HttpWebRequest)WebRequest.Create(url);
			oRequest.UserAgent = ".NET Framework/2.0";
			oRequest.Referer = "http://www.example.com/";
			// A fixed user agent and referer are sent here, and the objects are closed even when
			// reading throws.
			using (WebResponse oResponse = oRequest.GetResponse())
			using (Stream oStream = oResponse.GetResponseStream())
			using (StreamReader oReader = new StreamReader(oStream))
			{
				return oReader.ReadToEnd();
			}
		}
	
	}

}
