/*
 * Reads catalogue XML files from a folder into catalogue, track, branch and geometry objects, and
 * lists the tracks of active catalogues in a Windows Forms list view. LoadCatalogs checks each
 * file's root element, then LoadCatalog reads the profile before the tracks, because every track
 * is built with the catalogue's profile object. Each track takes its branch and geometry child
 * elements in document order. Which class is created for each child depends on which attributes it
 * carries. PopulateCatalogs later turns each active catalogue into one list-view group, with one
 * item per track that carries the track object in its Tag.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Drawing;

using TrackPLAN.BusinessComponents.Catalog;
using TrackPLAN.BusinessComponents.Track;
using TrackPLAN.BusinessComponents.Geometry;
using TrackPLAN.BusinessComponents.Branch;
using TrackPLAN.BusinessComponents.Base;
using TrackPLAN.BusinessComponents.Helpers;

namespace TrackPLAN.DataAccess.Catalog
{
    /// <summary>
    /// Holds no state, so every method works only from its arguments and the files it opens.
    /// </summary>
    internal static class CatalogDal
    {
        #region XML Constants
        /// <summary>
        /// Used as the pattern "*.tpc" in LoadCatalogs; with a three-letter extension, Directory
        /// GetFiles on Windows also matches longer extensions that begin with these letters.
        /// </summary>
        private const string CatalogFileExtension = "tpc";

        /// <summary>
        /// Element names: catalog is the document root, with profile and track directly under it,
        /// branch and geometry under track, and bordercolor and fillcolor under geometry.
        /// </summary>
        private const string NodeCodeCatalog = "catalog";
        private const string NodeCodeProfile = "profile";
        private const string NodeCodeTrack = "track";
        private const string NodeCodeBranch = "branch";
        private const string NodeCodeGeometry = "geometry";
        private const string NodeCodeGeometryBorder = "bordercolor";
        private const string NodeCodeGeometryFill = "fillcolor";

        /// <summary>
        /// Attribute names read from those elements; foreground, inverted and noexit are flags
        /// where any non-empty value means true.
        /// </summary>
        private const string AttrCodeForeground = "foreground";
        private const string AttrCodeVersion = "version";
        private const string AttrCodeWidth = "width";
        private const string AttrCodeName = "name";
        private const string AttrCodeRed = "r";
        private const string AttrCodeGreen = "g";
        private const string AttrCodeBlue = "b";
        private const string AttrCodeRef = "ref";
        private const string AttrCodeScale = "scale";
        private const string AttrCodeLineSpace = "linespace";
        private const string AttrCodeLineWidth = "linewidth";
        private const string AttrCodeTrackWidth = "trackwidth";
        private const string AttrCodeX = "x";
        private const string AttrCodeY = "y";
        private const string AttrCodeDirection = "direction";
        private const string AttrCodeInverted = "inverted";
        private const string AttrCodeNoExit = "noexit";
        private const string AttrCodeLength = "length";
        private const string AttrCodeRadius = "radius";
        private const string AttrCodeAngle = "angle";
        private const string AttrCodeShift = "shift";
        private const string AttrCodeExtension = "extension";
        #endregion

        #region Methods

        /// <summary>
        /// Returns an empty list when the folder is missing or holds no usable catalogue; files
        /// failing the root check or failing to load are skipped silently.
        /// </summary>
        public static CatalogListBusComp LoadCatalogs(String path) 
        {
            // Set again for every file, so a file that throws leaves null here instead of the
            // previous file's catalogue.
            CatalogBusComp catalog;
            CatalogListBusComp catalogs = new CatalogListBusComp();

            // A missing folder gives an empty list rather than an exception from GetFiles.
            if (Directory.Exists(path))
            {
                DirectoryInfo di = new DirectoryInfo(path);
                foreach (FileInfo fi in di.GetFiles("*." + CatalogFileExtension))
                {
                    // Each accepted file is parsed twice, once for the check and once here; a
                    // value LoadCatalog cannot read skips this file only.
                    if (IsValidCatalogFile(fi.FullName))
                    {
                        // Catches every exception type, so malformed numbers or out-of-range
                        // colours drop only this file.
                        try
                        {
                            catalog = LoadCatalog(fi.FullName);
                        }
                        catch
                        {
                            catalog = null;
                        }

                        if (catalog != null)
                            catalogs.Add(catalog);
                    }
                }
            }

            return catalogs;
        }

        /// <summary>
        /// Adds to the given collections without clearing them, so a second call adds the groups
        /// and items again; inactive catalogues are left out and the list order is kept.
        /// </summary>
        public static void PopulateCatalogs(
            CatalogListBusComp catalogs, 
            ListViewGroupCollection groups, 
            ListView.ListViewItemCollection items) 
        {
            catalogs
                .FindAll(catalog => { return (catalog.Active); })
                .ForEach(
                    catalog => { PopulateCatalog(catalog, groups, items); }
                );
        }

        /// <summary>
        /// Exceptions from loading or reading propagate to the caller; LoadCatalogs catches them.
        /// </summary>
        private static CatalogBusComp LoadCatalog(String xmlFileName) 
        {
            CatalogBusComp catalog = new CatalogBusComp();
            XmlDocument doc = new XmlDocument();
            // With no resolver, external resources such as a referenced DTD are not fetched while
            // the file loads.
            doc.XmlResolver = null;

            doc.Load(xmlFileName);

            // Must come before FillCatalogTracks, which hands catalog.Profile to every new track.
            catalog.Profile = FillCatalogProfile(doc);

            FillCatalogTracks(doc, catalog);

            return catalog;
        }

        private static void PopulateCatalog(
            CatalogBusComp catalog, 
            ListViewGroupCollection groups, 
            ListView.ListViewItemCollection items) 
        {
            // For example, scale "N" and name "Set A" give the caption "[N] Set A"; empty values
            // from a file without them give "[] ".
            String caption = "[" + catalog.Profile.Scale + "] " + catalog.Profile.Name;
            ListViewGroup group = new ListViewGroup(caption);
            groups.Add(group);

            ListViewItem item;

            foreach (TrackBusComp track in catalog)
            {
                // For example, name "Curve" and ref "12" give the text "Curve (12)".
                item = new ListViewItem(track.Name + " (" + track.Ref + ")", group);

                // Any other track type leaves ImageKey unset.
                switch (track.TrackType)
                {
                    case TrackTypes.TrackTypeStraight:
                        item.ImageKey = Constants.KeyTrackStraight;
                        break;
                    case TrackTypes.TrackTypeCurve:
                        item.ImageKey = Constants.KeyTrackCurve;
                        break;
                    case TrackTypes.TrackTypeSplit:
                        item.ImageKey = Constants.KeyTrackSplit;
                        break;
                }

                // The item keeps the track object itself, so it leads back to the catalogue data.
                item.Tag = track;
                items.Add(item);
            }
        }

        /// <summary>
        /// True only when the file exists, parses as XML and its root element is named catalog; any
        /// exception while loading gives false.
        /// </summary>
        private static Boolean IsValidCatalogFile(String fileName) 
        {
            try
            {
                if (File.Exists(fileName))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;

                    doc.Load(fileName);

                    // An absolute path of one step matches only the document element, so catalog
                    // elsewhere in the file does not count.
                    XmlNode record = doc.SelectSingleNode("/" + CatalogDal.NodeCodeCatalog);

                    return (record != null);
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Version, name and ref come from the root element; scale and the three widths come from
        /// its profile child. When a float value is missing, the defaults passed are 2 for line
        /// spacing, 1 for line width and 5 for track width.
        /// </summary>
        private static CatalogProfile FillCatalogProfile(XmlDocument doc)
        {
            return new CatalogProfile()
            {
                Version = XmlHelper.GetValue<String>(doc,
                    XmlHelper.GetPath(
                        NodeCodeCatalog,
                        AttrCodeVersion
                    ),
                    String.Empty
                ),
                Name = XmlHelper.GetValue<String>(doc,
                    XmlHelper.GetPath(
                        NodeCodeCatalog,
                        AttrCodeName
                    ),
                    String.Empty
                ),
                Reference = XmlHelper.GetValue<String>(doc,
                    XmlHelper.GetPath(
                        NodeCodeCatalog,
                        AttrCodeRef
                    ),
                    String.Empty
                ),
                Scale = XmlHelper.GetValue<String>(doc,
                    XmlHelper.GetPath(
                        NodeCodeCatalog,
                        NodeCodeProfile,
                        AttrCodeScale
                    ),
                    String.Empty
                ),
                LineSpace = XmlHelper.GetValue<float>(doc,
                    XmlHelper.GetPath(
                        NodeCodeCatalog,
                        NodeCodeProfile,
                        AttrCodeLineSpace
                    ),
                    2F
                ),
                LineWidth = XmlHelper.GetValue<float>(doc,
                    XmlHelper.GetPath(
                        NodeCodeCatalog,
                        NodeCodeProfile,
                        AttrCodeLineWidth
                    ),
                    1F
                ),
                TrackWidth = XmlHelper.GetValue<float>(doc,
                    XmlHelper.GetPath(
                        NodeCodeCatalog,
                        NodeCodeProfile,
                        AttrCodeTrackWidth
                    ),
                    5F
                )
            };
        }

        private static void FillCatalogTracks(XmlDocument doc, CatalogBusComp catalog) 
        {
            // Only track elements directly under the root are read, in document order, which also
            // sets their order in the catalogue and the list view.
            XmlNodeList trackNodes = doc.SelectNodes("/" + NodeCodeCatalog + "/" + NodeCodeTrack);

            foreach(XmlNode trackNode in trackNodes)
            {
                FillCatalogTrack(doc, catalog, trackNode);
            }
        }

        private static void FillCatalogTrack(XmlDocument doc, CatalogBusComp catalog, XmlNode trackNode)
        {
            // Every track starts at a new BasePoint and shares the one profile object of its
            // catalogue.
            TrackBusComp track = new TrackBusComp(new BasePoint(), catalog.Profile);
            
            track.Name = XmlHelper.GetValue<String>(trackNode, AttrCodeName, String.Empty);
            track.Ref = XmlHelper.GetValue<String>(trackNode, AttrCodeRef, String.Empty);

            // Child elements with other names, as well as comments and text nodes, are ignored;
            // items are added in document order.
            foreach (XmlNode node in trackNode.ChildNodes)
            {
                if (node.Name == NodeCodeBranch)
                {
                    FillCatalogBranch(doc, track, node);
                }
                else if (node.Name == NodeCodeGeometry)
                {
                    FillCatalogGeometry(doc, track, node);
                }
            }

            // Added only after all its branches and geometry are in place.
            catalog.Add(track);
        }

        /// <summary>
        /// The branch class is chosen by attribute presence. No radius gives a straight branch. A
        /// radius alone gives a curve. A radius together with a shift or extension gives an
        /// extended branch. For example, radius="300" with extension="50" makes an extended branch
        /// with shift 0, since a missing shift reads as 0. An attribute given as an empty string
        /// counts as missing here.
        /// </summary>
        private static void FillCatalogBranch(XmlDocument doc, TrackBusComp track, XmlNode branchNode)
        {
            String value = XmlHelper.GetValue<String>(branchNode, AttrCodeRadius, String.Empty);

            if (value == String.Empty)
            {
                StraightBranchBusComp straightBranch = new StraightBranchBusComp();

                straightBranch.OffsetX = XmlHelper.GetValue<float>(branchNode, AttrCodeX, 0F);
                // The file's y value is stored with its sign reversed, so y="10" gives OffsetY
                // -10; branches and geometry all follow this convention.
                straightBranch.OffsetY = -XmlHelper.GetValue<float>(branchNode, AttrCodeY, 0F);
                straightBranch.OffsetAngle = XmlHelper.GetValue<float>(branchNode, AttrCodeDirection, 0F);
                // Any non-empty value sets the flag, so noexit="0" or noexit="false" still gives
                // true.
                straightBranch.NoExit = (XmlHelper.GetValue<String>(branchNode, AttrCodeNoExit, String.Empty) != String.Empty);
                straightBranch.Length = XmlHelper.GetValue<float>(branchNode, AttrCodeLength, 0F);

                track.AddItem(straightBranch);
            }
            else
            {
                // Only a non-empty shift or extension decides the type; the radius check above
                // already passed.
                value = XmlHelper.GetValue<String>(branchNode, AttrCodeShift, String.Empty);

                if (value == String.Empty)
                    value = XmlHelper.GetValue<String>(branchNode, AttrCodeExtension, String.Empty);

                if (value == String.Empty)
                {
                    CurveBranchBusComp curveBranch = new CurveBranchBusComp();

                    curveBranch.OffsetX = XmlHelper.GetValue<float>(branchNode, AttrCodeX, 0F);
                    curveBranch.OffsetY = -XmlHelper.GetValue<float>(branchNode, AttrCodeY, 0F);
                    curveBranch.OffsetAngle = XmlHelper.GetValue<float>(branchNode, AttrCodeDirection, 0F);
                    curveBranch.NoExit = (XmlHelper.GetValue<String>(branchNode, AttrCodeNoExit, String.Empty) != String.Empty);
                    // Read the same way as noexit: present and non-empty means inverted.
                    curveBranch.IsInverted = (XmlHelper.GetValue<String>(branchNode, AttrCodeInverted, String.Empty) != String.Empty);
                    curveBranch.Radius = XmlHelper.GetValue<float>(branchNode, AttrCodeRadius, 0F);
                    curveBranch.Angle = XmlHelper.GetValue<float>(branchNode, AttrCodeAngle, 0F);

                    track.AddItem(curveBranch);
                }
                else
                {
                    ExtendedBranchBusComp extendedBranch = new ExtendedBranchBusComp();

                    extendedBranch.OffsetX = XmlHelper.GetValue<float>(branchNode, AttrCodeX, 0F);
                    extendedBranch.OffsetY = -XmlHelper.GetValue<float>(branchNode, AttrCodeY, 0F);
                    extendedBranch.OffsetAngle = XmlHelper.GetValue<float>(branchNode, AttrCodeDirection, 0F);
                    extendedBranch.NoExit = (XmlHelper.GetValue<String>(branchNode, AttrCodeNoExit, String.Empty) != String.Empty);
                    extendedBranch.IsInverted = (XmlHelper.GetValue<String>(branchNode, AttrCodeInverted, String.Empty) != String.Empty);
                    extendedBranch.Radius = XmlHelper.GetValue<float>(branchNode, AttrCodeRadius, 0F);
                    extendedBranch.Angle = XmlHelper.GetValue<float>(branchNode, AttrCodeAngle, 0F);
                    // Both values are read whichever one chose this branch; the other falls back
                    // to 0.
                    extendedBranch.Shift = XmlHelper.GetValue<float>(branchNode, AttrCodeShift, 0F);
                    extendedBranch.Extension = XmlHelper.GetValue<float>(branchNode, AttrCodeExtension, 0F);

                    track.AddItem(extendedBranch);
                }
            }
        }

        /// <summary>
        /// A non-empty radius attribute makes a circle, otherwise a rectangle; the colours come
        /// from child elements and apply to either shape.
        /// </summary>
        private static void FillCatalogGeometry(XmlDocument doc, TrackBusComp track, XmlNode geometryNode)
        {
            String value = XmlHelper.GetValue<String>(geometryNode, AttrCodeRadius, String.Empty);

            // GET COLORS
            Color borderColor = Color.Empty;
            // Stays Color.Empty when there is no matching child; if several appear, the last one
            // wins.
            Color fillColor = Color.Empty;

            int red;
            int green;
            int blue;

            foreach (XmlNode child in geometryNode.ChildNodes)
            {
                if (child.Name == CatalogDal.NodeCodeGeometryBorder)
                {
                    // Missing components read as 0, so an element with no r, g or b gives black
                    // rather than Color.Empty.
                    red = XmlHelper.GetValue<int>(child, AttrCodeRed, 0);
                    green = XmlHelper.GetValue<int>(child, AttrCodeGreen, 0);
                    blue = XmlHelper.GetValue<int>(child, AttrCodeBlue, 0);

                    // Color.FromArgb throws for a component outside 0..255, so a bad value in the
                    // file aborts loading of this catalogue, and LoadCatalogs skips it.
                    borderColor = Color.FromArgb(red, green, blue);
                }
                else if (child.Name == CatalogDal.NodeCodeGeometryFill)
                {
                    red = XmlHelper.GetValue<int>(child, AttrCodeRed, 0);
                    green = XmlHelper.GetValue<int>(child, AttrCodeGreen, 0);
                    blue = XmlHelper.GetValue<int>(child, AttrCodeBlue, 0);

                    fillColor = Color.FromArgb(red, green, blue);
                }
            }

            // FILL RECTANGLE / CIRCLE
            if (value == String.Empty)
            {
                // Uses length and width, which default to 0 when missing; radius is not read for a
                // rectangle.
                RectangleGeometryBusComp rectangle = new RectangleGeometryBusComp();

                rectangle.OffsetX = XmlHelper.GetValue<float>(geometryNode, AttrCodeX, 0F);
                rectangle.OffsetY = -XmlHelper.GetValue<float>(geometryNode, AttrCodeY, 0F);
                rectangle.OffsetAngle = XmlHelper.GetValue<float>(geometryNode, AttrCodeDirection, 0F);
                rectangle.IsForeground = (XmlHelper.GetValue<String>(geometryNode, AttrCodeForeground, String.Empty) != String.Empty);
                rectangle.BorderColor = borderColor;
                rectangle.FillColor = fillColor;
                rectangle.Length = XmlHelper.GetValue<float>(geometryNode, AttrCodeLength, 0F);
                rectangle.Width = XmlHelper.GetValue<float>(geometryNode, AttrCodeWidth, 0F);

                track.AddItem(rectangle);
            }
            else
            {
                // Uses only radius for its size; length and width attributes are ignored for a
                // circle.
                CircleGeometryBusComp circle = new CircleGeometryBusComp();

                circle.OffsetX = XmlHelper.GetValue<float>(geometryNode, AttrCodeX, 0F);
                circle.OffsetY = -XmlHelper.GetValue<float>(geometryNode, AttrCodeY, 0F);
                circle.OffsetAngle = XmlHelper.GetValue<float>(geometryNode, AttrCodeDirection, 0F);
                circle.IsForeground = (XmlHelper.GetValue<String>(geometryNode, AttrCodeForeground, String.Empty) != String.Empty);
                circle.BorderColor = borderColor;
                circle.FillColor = fillColor;
                circle.Radius = XmlHelper.GetValue<float>(geometryNode, AttrCodeRadius, 0F);

                track.AddItem(circle);
            }
        }

        #endregion
    }
}
