namespace TrackPLAN.BusinessComponents.Catalog
{
    using System;
    using System.Collections;
    using System.IO;

    using TrackPLAN.BusinessComponents.Helpers;
    using TrackPLAN.DataAccess.Catalog;

    /// <summary>
    /// Holds information about track stock item.
    /// </summary>
    public struct StockItem
    {
        #region Fields

        /// <summary>
        /// Catalog reference.
        /// </summary>
        public string CatalogRef;

        /// <summary>
        /// Track reference.
        /// </summary>
        public string TrackRef;

        /// <summary>
        /// Stock track count.
        /// </summary>
        public int Count;

        #endregion

        #region Methods

        /// <summary>
        /// Constructs a default <c>StockItem</c>.
        /// </summary>
        /// <param name="catalogRef">Catalog reference</param>
        /// <param name="trackRef">Track reference</param>
        /// <returns><c>StockItem</c>.</returns>
        public static StockItem Default(string catalogRef, string trackRef)
        {
            // The struct is built field by field; every field must be assigned before it is
            // returned.
            StockItem result;
            result.CatalogRef = catalogRef;
            result.TrackRef = trackRef;
            result.Count = 0;

            return result;
        }

        #endregion
    }

    /// <summary>
    /// Represents a stock of track items.
    /// </summary>
    internal class StockBusComp : IEnumerable
    {
        #region Fields

        /// <summary>
        /// List of stock items.
        /// </summary>
        private ArrayList _items;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <c>StockBusComp</c> class.
        /// </summary>
        public StockBusComp()
        {
            _items = new ArrayList();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the number of items in the stock.
        /// </summary>
        public int Count
        {
            get { return _items.Count; }
        }

        /// <summary>
        /// Retrieves the stock item at index.
        /// </summary>
        public StockItem this[int index]
        {
            get { return (StockItem) _items[index]; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds a new item to the stock.
        /// </summary>
        /// <param name="item">New stock item</param>
        /// <returns>Index of the new item.</returns>
        public int Add(StockItem item)
        {
            // Items are boxed into the list, so changing a returned StockItem never changes the
            // stored one.
            return _items.Add(item);
        }

        /// <summary>
        /// Clears all the stock items.
        /// </summary>
        public void Clear()
        {
            _items.Clear();
        }

        /// <summary>
        /// Gets the count for a given stock item.
        /// </summary>
        /// <param name="catalogRef">Catalog reference</param>
        /// <param name="trackRef">Track reference</param>
        /// <returns>Count for the given stock item, 0 if stock not found.</returns>
		public int GetCount(String catalogRef, String trackRef)
		{
			// Linear search over all items; the first match by catalog and track reference wins,
			// so duplicates after it are never read.
			foreach (StockItem item in this)
			{
				if (item.CatalogRef == catalogRef && item.TrackRef == trackRef)
				{
					return item.Count;
				}
			}

			// An unknown pair reports zero rather than failing, which is the same count a default
			// item carries.
			return 0;
		}

        /// <summary>
        /// Gets a given stock item.
        /// </summary>
        /// <param name="catalogRef">Catalog reference</param>
        /// <param name="trackRef">Track reference</param>
        /// <returns>Stock item, default if stock not found.</returns>
		public StockItem GetItem(String catalogRef, String trackRef)
		{
			foreach (StockItem item in this)
			{
				if (item.CatalogRef == catalogRef && item.TrackRef == trackRef)
				{
					return item;
				}
			}

			// A missing pair yields a fresh item with count zero; it is not added to the stock.
			return StockItem.Default(catalogRef, trackRef);
		}

        /// <summary>
        /// Deletes a stock item.
        /// </summary>
        /// <param name="item">Stock item reference</param>
		public void Remove(StockItem item)
		{
            // Matches by references and removes the stored entry rather than the argument, so a
            // caller's copy with a different count still removes the right item. If the pair is
            // absent, the default item matches nothing and nothing is removed.
            _items.Remove(GetItem(item.CatalogRef, item.TrackRef));
		}

        /// <summary>
        /// Loads the stock items from the stock file.
        /// </summary>
        /// <param name="xmlFileName">Stock file</param>
        /// <returns>Stock bus comp.</returns>
        public static StockBusComp LoadStock(String xmlFileName)
        {
            return StockDal.LoadStock(xmlFileName);
        }

        /// <summary>
        /// Saves all the stock items into the stock file.
        /// </summary>
        /// <param name="xmlFileName">Stock file</param>
        /// <param name="stock">Stock bus comp</param>
        public static void SaveStock(String xmlFileName, StockBusComp stock)
        {
            // The target folder is created first so saving into a new directory does not fail;
            // existing folders are left alone. A plain file name has the current folder.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(xmlFileName)));
            StockDal.SaveStock(xmlFileName, stock);
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Gets an iterable enumerator.
        /// </summary>
        /// <returns>Enumerator</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        #endregion
    }
}
