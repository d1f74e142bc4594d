using System.Xml;

using TrackPLAN.BusinessComponents.Catalog;
using TrackPLAN.BusinessComponents.Helpers;

namespace TrackPLAN.DataAccess.Catalog
{
	#region Class Declaration
	/// <summary>
	/// Implements behavior for retrieval and storage of track stock data.
	/// </summary>
	internal static class StockDal
	{
		#region Constant Definitions
		/// <summary>
		/// The root node that defines the track stock.
		/// </summary>
		private const string NodeCodeStock = "stock";

		/// <summary>
		/// Node that defines a stock track.
		/// </summary>
		private const string NodeCodeTrack = "track";

		/// <summary>
		/// The attribute in track node that identifies the catalog.
		/// </summary>
		private const string AttrCodeCatalog = "catalog";

		/// <summary>
		/// The attribute in track node that identifies the track reference.
		/// </summary>
		private const string AttrCodeTrack = "track";

		/// <summary>
		/// The attribute in track node that holds the stock count.
		/// </summary>
		private const string AttrCodeCount = "count";
		#endregion

		#region Routines
		/// <summary>
		/// Loads and fills a <see cref="StockBusComp"/> with 
		/// <see cref="StockItem"/> instances that have been find in the selected xml file.
		/// </summary>
		/// <param name="xmlFileName">The fully qualified file name and path.</param>
		/// <returns>A instance of the <see cref="StockBusComp"/> class.</returns>
		public static StockBusComp LoadStock(string xmlFileName)
		{
			StockBusComp oStock = new StockBusComp();

			// validate the selected file
			if (IsValidStockFile(xmlFileName))
			{
				// load content into xml document
				XmlDocument oDoc = new XmlDocument();
				// With no resolver set, external references such as DTDs and entities are not
				// fetched while loading.
				oDoc.XmlResolver = null;
				oDoc.Load(xmlFileName);

				// fill stock with stock items
				FillStockTracks(oDoc, oStock);
			}

			// A missing or invalid file gives an empty stock rather than an error.
			return oStock;
		}

		/// <summary>
		/// Saves the specified <see cref="StockBusComp"/> instance in the specified <paramref name="xmlFileName"/>.
		/// </summary>
		/// <param name="xmlFileName">The fully qualified file name and path.</param>
		/// <param name="stock">The provided <see cref="StockBusComp"/> instance.</param>
		public static void SaveStock(string xmlFileName, StockBusComp stock)
		{
			// setup an xml text writer for the expected file output
			XmlTextWriter xWriter = new XmlTextWriter(xmlFileName, null);
			xWriter.Formatting = Formatting.Indented;

			// save the stock items to xml
			SaveStock(xWriter, stock);

			// close the writer
			xWriter.Close();
		}

		#region Helpers
		/// <summary>
		/// Determines whether the selected xml file is a valid stock file.
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		/// <returns>
		/// 	<c>true</c> if the specified file name is a valid stock file; otherwise, <c>false</c>.
		/// </returns>
		private static bool IsValidStockFile(string fileName)
		{
			try
			{
				if (System.IO.File.Exists(fileName))
				{
					XmlDocument oDoc = new XmlDocument();
					oDoc.XmlResolver = null;
					oDoc.Load(fileName);

					// A file counts as stock only when its root element is named stock; load
					// failures are swallowed and also treated as invalid.
					XmlNode oNode = oDoc.SelectSingleNode("/" + NodeCodeStock);
					return oNode != null;
				}
			}
			catch {}

			return false;
		}

		/// <summary>
		/// Fills the specified <paramref name="stock"/> with
		/// tracks from the provided <paramref name="doc"/> instance.
		/// </summary>
		/// <param name="doc">The <see cref="XmlDocument"/> instance.</param>
		/// <param name="stock">The <see cref="StockBusComp"/> instance.</param>
		private static void FillStockTracks(XmlDocument doc, StockBusComp stock)
		{
			XmlNodeList oNodes = doc.SelectNodes("/" + NodeCodeStock + "/" + NodeCodeTrack);
			foreach (XmlNode oNode in oNodes)
			{
				FillStockTrack(doc, stock, oNode);
			}

		}

		/// <summary>
		/// Fills the specified <paramref name="stock"/> with stock units.
		/// </summary>
		/// <param name="doc">The <see cref="XmlDocument"/> instance.</param>
		/// <param name="stock">The <see cref="StockBusComp"/> instance.</param>
		/// <param name="trackNode">The track node.</param>
		private static void FillStockTrack(XmlDocument doc, StockBusComp stock, XmlNode trackNode)
		{
			// establish a stock item from XML data
			StockItem oItem = new StockItem();
			oItem.CatalogRef = XmlHelper.GetValue(trackNode, AttrCodeCatalog, string.Empty);
			oItem.TrackRef = XmlHelper.GetValue(trackNode, AttrCodeTrack, string.Empty);
			// A missing count attribute becomes 0.
			oItem.Count = XmlHelper.GetValue(trackNode, AttrCodeCount, 0);

			// store the stock in the array collection
			stock.Add(oItem);
		}

		/// <summary>
		/// Saves the specified <see cref="StockBusComp"/> stock instance.
		/// </summary>
		/// <param name="xWriter">The xml writer.</param>
		/// <param name="stock">The provided <see cref="StockBusComp"/> instance.</param>
		private static void SaveStock(XmlTextWriter xWriter, StockBusComp stock)
		{
			#region Main node
			xWriter.WriteStartElement(NodeCodeStock);
			#endregion

			#region Save individual tracks
			foreach (StockItem oItem in stock)
			{
				xWriter.WriteStartElement(NodeCodeTrack);
				xWriter.WriteAttributeString(AttrCodeCatalog, oItem.CatalogRef);
				xWriter.WriteAttributeString(AttrCodeTrack, oItem.TrackRef);
				xWriter.WriteAttributeString(AttrCodeCount, oItem.Count.ToString());
				xWriter.WriteEndElement();
			}
			#endregion

			#region End
			// WriteFullEndElement writes an explicit closing tag for stock even when there are no
			// items.
			xWriter.WriteFullEndElement();
			#endregion
		}
		#endregion Helpers
		#endregion
	}
	#endregion Class Declaration
}
