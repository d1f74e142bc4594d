/*
 * Reads and writes track layouts as XML, either as whole modules in files or as selections held in
 * strings. Loading first checks the root version against ModuleXmlVersion. It then walks layers,
 * tracks, branches and geometries, resolves each track's catalog profile from General.Catalogs,
 * and adds the track to the module before gluing its ports. Saving writes the same tree, with each
 * layer's colours first and then the tracks whose Layer is that layer. Branch and geometry y
 * offsets are negated on both write and read, so they round-trip while the file's y axis runs
 * opposite to the in-memory one.
 */
namespace TrackPLAN.DataAccess.Layout
{
	using System.Collections.Generic;
	using System.Drawing;
	using System.IO;
	using System.Text;
	using System.Xml;

	using TrackPLAN.BusinessComponents.Base;
	using TrackPLAN.BusinessComponents.Branch;
	using TrackPLAN.BusinessComponents.Catalog;
	using TrackPLAN.BusinessComponents.Geometry;
	using TrackPLAN.BusinessComponents.Helpers;
	using TrackPLAN.BusinessComponents.Layers;
	using TrackPLAN.BusinessComponents.Layout;
	using TrackPLAN.BusinessComponents.Track;
	using TrackPLAN.Properties;

	using Color = System.Drawing.Color;

	#region Module XML Structure

	// Version "0.1"
	//
	// <module version="0.1" width="d" height="d">
	//		<layer name="s">
	//			<lanescolor r="d" g="d" b="d"/>
	//			<trackscolor r="d" g="d" b="d"/>
	//			<labelscolor r="d" g="d" b="d"/>
	//			<track name="s" catalog="s" ref="s" tunnel="b">
	//				<origin x="f" y="f" angle="f"/>
	//				<branch x="f" y="f" direction="f" startelevation="f" endelevation="f"
	//				        uses: { length, noexit | inverted, radius, angle [, shift, extension] } />
	//				<geometry x="f" y="f" direction="f" elevation="f" thickness="f" foreground="b"
	//				          uses: { length, width | radius }>
	//					<bordercolor r="d" g="d" b="d"/>
	//					<fillcolor r="d" g="d" b="d"/>
	//				</geometry>
	//			</track>
	//		</layer>
	// </module>
	//
	// <selection version="0.1"> ::= <track> SEQ
	//
	// For 'track', the value of the 'ref' attribute is searched in the (actually collected) catalog list.
	// If more than one catalog holds the reference, the 'catalog' attribute selects among them.

	#endregion

	internal static class ModuleDal
	{
		/// <summary>
		/// Compared as an exact string by CheckXmlVersion and written as the version attribute of
		/// both the module and selection roots; a document with any other value, or none, is
		/// rejected by the loaders.
		/// </summary>
		private const string ModuleXmlVersion = "0.1";

		private const string NodeCodeModule = "module";
		private const string NodeCodeSelection = "selection";
		private const string NodeCodeLayer = "layer";
		private const string NodeCodeLayerLanes = "lanescolor";
		private const string NodeCodeLayerTracks = "trackscolor";
		private const string NodeCodeLayerLabels = "labelscolor";
		private const string NodeCodeTrack = "track";
		private const string NodeCodeBranch = "branch";
		private const string NodeCodeGeometry = "geometry";
		private const string NodeCodeGeometryBorder = "bordercolor";
		private const string NodeCodeGeometryFill = "fillcolor";
		private const string AttrCodeForeground = "foreground";
		private const string NodeCodeOrigin = "origin";

		private const string AttrCodeVersion = "version";
		private const string AttrCodeWidth = "width";
		private const string AttrCodeHeight = "height";
		private const string AttrCodeMagnetDistance = "magnetdistance";
		private const string AttrCodeName = "name";
		private const string AttrCodeRed = "r";
		private const string AttrCodeGreen = "g";
		private const string AttrCodeBlue = "b";

		private const string AttrCodeCatalog = "catalog";
		private const string AttrCodeRef = "ref";

		private const string AttrCodeX = "x";
		private const string AttrCodeY = "y";
		private const string AttrCodeAngle = "angle";
		private const string AttrCodeElevation = "elevation";
		private const string AttrCodeThickness = "thickness";
		private const string AttrCodeDirection = "direction";
		private const string AttrCodeStartElevation = "startelevation";
		private const string AttrCodeEndElevation = "endelevation";
		private const string AttrCodeInverted = "inverted";
		private const string AttrCodeLength = "length";
		private const string AttrCodeTunnel = "tunnel";
		private const string AttrCodeNoExit = "noexit";
		private const string AttrCodeRadius = "radius";
		private const string AttrCodeShift = "shift";
		private const string AttrCodeExtension = "extension";

		#region Public Functions

		/// <summary>
		/// Returns false instead of throwing for any failure: an unreadable file, a wrong version,
		/// a track whose catalog profile cannot be resolved, or an exception such as a colour
		/// component outside 0 to 255. The module is cleared as soon as the version matches, so a
		/// later failure leaves it holding the layers and tracks read before that point.
		/// </summary>
		public static bool LoadModule(string xmlFileName, ModuleBusComp module)
		{
			bool result = false;

			try
			{
				XmlDocument xDoc = new XmlDocument();
				// With no resolver, external DTDs and entities referenced by the document are not
				// fetched.
				xDoc.XmlResolver = null;
				xDoc.Load(xmlFileName);

				if (CheckXmlVersion(xDoc, NodeCodeModule))
				{
					module.Clear();

					// Size is read before layers; LoadModule returns nothing, so only
					// LoadModuleLayers decides the result.
					LoadModule(xDoc, module);
					result = LoadModuleLayers(xDoc, module);
				}

				// The filename is set and the modified flag reset only when the file loaded, so a
				// later save never writes another layout over it.
				if (result)
				{
					module.Filename = xmlFileName;
					module.ResetModified();
				}
			}
			catch (System.Exception)
			{
			}

			return result;
		}

		/// <summary>
		/// Parses a selection string as produced by SaveSelection and puts its tracks on the
		/// module's default layer. Unlike file loading, a track whose catalog reference cannot be
		/// resolved is skipped rather than failing the whole load. Returns false on a wrong version
		/// or on any exception; tracks added to the module before an exception stay there.
		/// </summary>
		public static bool LoadSelection(string xmlContent, ModuleBusComp module, Selection selection)
		{
			// The string is encoded as UTF-8 bytes so that XmlDocument can read it from a stream.
			byte[] byteArray = Encoding.UTF8.GetBytes(xmlContent);
			MemoryStream stream = new MemoryStream(byteArray);

			XmlDocument xDoc = new XmlDocument();
			xDoc.XmlResolver = null;
			try
			{
				xDoc.Load(stream);

				if (CheckXmlVersion(xDoc, NodeCodeSelection))
				{
					// The selection is cleared only after the version check passes, so a rejected
					// string leaves the existing selection as it was.
					selection.Clear();

					XmlNodeList xTracks = xDoc.SelectNodes("/selection/track");
					foreach (XmlNode xTrack in xTracks)
					{
						// Each track is added to the module inside LoadModuleTrack and glued
						// there, and is then also added to the selection.
						TrackBusComp track = LoadModuleTrack(xDoc, module, module.Layers.DefaultLayer, xTrack);
						if (track != null)
						{
							selection.Add(track);
						}
					}

					// The module is marked modified even when no track was added, because only the
					// version check gates this branch.
					module.SetModified();
					// Runs after the loop, so the (50, 50) offset is passed to Selection.Move with
					// every pasted track already in the selection.
					selection.Move(50, 50);

					return true;
				}
			}
			catch
			{
				// All exceptions for 'loading from text' are ignored.
			}

			return false;
		}

		/// <summary>
		/// Creates or overwrites the file at the given path. The writer is closed in the finally
		/// block even if writing throws, and exceptions propagate to the caller. No XML declaration
		/// is written because WriteStartDocument is never called.
		/// </summary>
		public static void SaveModule(string xmlFileName, ModuleBusComp module)
		{
			XmlTextWriter xWriter = new XmlTextWriter(xmlFileName, null);
			try
			{
				xWriter.Formatting = Formatting.Indented;
				SaveModule(xWriter, module);
			}
			finally
			{
				xWriter.Close();
			}

			// Reached only when writing succeeded, so the module adopts the new path and clears
			// its modified flag only for a completed save.
			module.Filename = xmlFileName;
			module.ResetModified();
		}

		/// <summary>
		/// Saves to the module's registered filename; a module that has none gets a
		/// FileNotFoundException.
		/// </summary>
		public static void SaveModule(ModuleBusComp module)
		{
			if (string.IsNullOrEmpty(module.Filename))
			{
				throw new FileNotFoundException("No registered file to save the module!");
			}

			SaveModule(module.Filename, module);
		}

		/// <summary>
		/// Serialises the selection to an XML string that LoadSelection can read back. The writer
		/// is flushed before the stream is rewound, otherwise buffered output would be missing from
		/// what the reader sees. Closing the writer after reading also closes the underlying
		/// stream.
		/// </summary>
		public static string SaveSelection(Selection selection)
		{
			MemoryStream stream = new MemoryStream();
			XmlTextWriter xWriter = new XmlTextWriter(stream, null);
			xWriter.Formatting = Formatting.Indented;
			SaveSelection(xWriter, selection);
			xWriter.Flush();
			stream.Position = 0;
			StreamReader sr = new StreamReader(stream);
			string s = sr.ReadToEnd();
			xWriter.Close();
			return s;
		}

		/// <summary>
		/// Works like the overload above but wraps a single track in a selection root, so the
		/// result loads through LoadSelection like any multi-track selection.
		/// </summary>
		public static string SaveSelection(TrackBusComp track)
		{
			MemoryStream stream = new MemoryStream();
			XmlTextWriter xWriter = new XmlTextWriter(stream, null);
			xWriter.Formatting = Formatting.Indented;
			SaveSelection(xWriter, track);
			xWriter.Flush();
			stream.Position = 0;
			StreamReader sr = new StreamReader(stream);
			string s = sr.ReadToEnd();
			xWriter.Close();
			return s;
		}

		#endregion Public Functions

		/// <summary>
		/// A missing version attribute yields the empty default and fails the check; the comparison
		/// is ordinal and exact, so "0.10" fails too.
		/// </summary>
		private static bool CheckXmlVersion(XmlDocument xDoc, string nodeCode)
		{
			string xmlVer = XmlHelper.GetValue(xDoc, XmlHelper.GetPath(nodeCode, AttrCodeVersion), string.Empty);
			return xmlVer == ModuleXmlVersion;
		}

		private static void LoadModule(XmlDocument xDoc, ModuleBusComp module)
		{
			// An absent width or height defaults to 0, giving a zero dimension rather than an
			// error.
			int width = XmlHelper.GetValue(xDoc, XmlHelper.GetPath(NodeCodeModule, AttrCodeWidth), 0);
			int height = XmlHelper.GetValue(xDoc, XmlHelper.GetPath(NodeCodeModule, AttrCodeHeight), 0);

			module.Size = new Size(width, height);
		}

		/// <summary>
		/// Layers load in document order, and the first failing layer stops the loop; layers added
		/// before it stay in the module.
		/// </summary>
		private static bool LoadModuleLayers(XmlDocument xDoc, ModuleBusComp module)
		{
			XmlNodeList xLayers = xDoc.SelectNodes("/module/layer");
			foreach (XmlNode node in xLayers)
			{
				if (!LoadModuleLayer(xDoc, module, node))
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Builds a Layer from its child elements in document order, ignoring unknown elements, and
		/// adds it to the module only after every track in it has loaded. If a track fails, false
		/// is returned without adding the layer, although tracks read before it were already added
		/// to the module with this layer assigned.
		/// </summary>
		private static bool LoadModuleLayer(XmlDocument xDoc, ModuleBusComp module, XmlNode layerNode)
		{
			string layerName = XmlHelper.GetValue(layerNode, AttrCodeName, string.Empty);
			Layer layer = new Layer(layerName);
			// The three colours start as Color.Empty, and each colour element calls Modify with
			// all current values, so the layer always holds the colours read so far. For example,
			// if trackscolor comes before lanescolor, the first Modify passes an empty lanes
			// colour, which the next element then replaces.
			Color lanesColor = Color.Empty;
			Color trackColor = Color.Empty;
			Color labelColor = Color.Empty;

			XmlNodeList xLayer = layerNode.ChildNodes;
			foreach (XmlNode node in xLayer)
			{
				if (node.Name == NodeCodeLayerLanes)
				{
					int r = XmlHelper.GetValue(node, AttrCodeRed, 0);
					int g = XmlHelper.GetValue(node, AttrCodeGreen, 0);
					int b = XmlHelper.GetValue(node, AttrCodeBlue, 0);
					// Color.FromArgb throws for a component outside 0 to 255; the public loaders
					// catch that exception and return false.
					lanesColor = Color.FromArgb(r, g, b);
					layer.Modify(layerName, lanesColor, trackColor, labelColor);
				}
				else if (node.Name == NodeCodeLayerTracks)
				{
					int r = XmlHelper.GetValue(node, AttrCodeRed, 0);
					int g = XmlHelper.GetValue(node, AttrCodeGreen, 0);
					int b = XmlHelper.GetValue(node, AttrCodeBlue, 0);
					trackColor = Color.FromArgb(r, g, b);
					layer.Modify(layerName, lanesColor, trackColor, labelColor);
				}
				else if (node.Name == NodeCodeLayerLabels)
				{
					int r = XmlHelper.GetValue(node, AttrCodeRed, 0);
					int g = XmlHelper.GetValue(node, AttrCodeGreen, 0);
					int b = XmlHelper.GetValue(node, AttrCodeBlue, 0);
					labelColor = Color.FromArgb(r, g, b);
					layer.Modify(layerName, lanesColor, trackColor, labelColor);
				}
				else if (node.Name == NodeCodeTrack)
				{
					// A track whose profile cannot be resolved fails the whole layer here, whereas
					// LoadSelection only skips it.
					if (LoadModuleTrack(xDoc, module, layer, node) == null)
					{
						return false;
					}
				}
			}

			module.Layers.AddLayer(layer);

			return true;
		}

		/// <summary>
		/// Returns null and adds nothing when no catalog profile matches. Otherwise it applies the
		/// origin, assigns the layer, and appends branches and geometries in document order before
		/// adding the track to the module.
		/// </summary>
		private static TrackBusComp LoadModuleTrack(XmlDocument xDoc, ModuleBusComp module, Layer layer, XmlNode trackNode)
		{
			CatalogProfile profile = GetTrackProfile(trackNode);
			if (profile.IsEmpty)
			{
				return null;
			}

			TrackBusComp track = new TrackBusComp(new BasePoint(), profile);
			track.Name = XmlHelper.GetValue(trackNode, AttrCodeName, string.Empty);
			track.Ref = XmlHelper.GetValue(trackNode, AttrCodeRef, string.Empty);
			track.ChangeOrigin(GetTrackOrigin(trackNode));
			track.Layer = layer;

			foreach (XmlNode node in trackNode.ChildNodes)
			{
				if (node.Name == NodeCodeBranch)
				{
					LoadModuleBranch(xDoc, track, node);
				}
				else if (node.Name == NodeCodeGeometry)
				{
					LoadModuleGeometry(xDoc, track, node);
				}
			}

			// Any non-empty tunnel value sets the flag, including "0"; SaveTrack writes "1" when
			// the flag is set and omits the attribute otherwise.
			track.IsTunnel = (XmlHelper.GetValue(trackNode, AttrCodeTunnel, string.Empty) != string.Empty);

			// The track is added first and then passed to GlueUnconnectedPorts with the glue
			// distance from settings, so gluing runs once for each track as it is loaded.
			module.AddTrack(track);
			module.GlueUnconnectedPorts(track, Settings.Default.GlueDistance);

			return track;
		}

		/// <summary>
		/// Resolves a profile from the track's ref and catalog attributes against General.Catalogs.
		/// An empty ref, or a ref found in no catalog, gives CatalogProfile.Empty. A ref found in
		/// exactly one catalog uses that catalog, whatever the catalog attribute says. When several
		/// catalogs hold the ref, the one whose Profile.Reference equals the catalog attribute is
		/// used: with the ref in catalogs A and B, catalog="B" picks B, while catalog="C" falls
		/// through to Empty.
		/// </summary>
		private static CatalogProfile GetTrackProfile(XmlNode trackNode)
		{
			string catalogRef = XmlHelper.GetValue(trackNode, AttrCodeCatalog, string.Empty);
			string trackRef = XmlHelper.GetValue(trackNode, AttrCodeRef, string.Empty);

			if (!string.IsNullOrEmpty(trackRef))
			{
				List<CatalogBusComp> foundCatalogItems = General.Catalogs.FindAll(catalog => catalog.Exists(track => track.Ref == trackRef));

				// If we don't find a track we assume it isn't ready yet and we ignore this.
				if (foundCatalogItems.Count == 0)
				{
					return CatalogProfile.Empty;
				}
				else if (foundCatalogItems.Count == 1)
				{
					return foundCatalogItems[0].Profile;
				}
				else
				{
					// we have a more specific catalog given - if it exists in the found catalog item's reference then we can use that.
					CatalogBusComp specificCatalog = foundCatalogItems.Find((catalog) => catalog.Profile.Reference == catalogRef);
					if (specificCatalog != null)
					{
						return specificCatalog.Profile;
					}
				}
			}
			return CatalogProfile.Empty;
		}

		/// <summary>
		/// The first origin child wins; a missing x, y or angle reads as 0, and a track with no
		/// origin element gets a default BasePoint. The y value is taken as written, unlike branch
		/// and geometry offsets.
		/// </summary>
		private static BasePoint GetTrackOrigin(XmlNode trackNode)
		{
			foreach (XmlNode node in trackNode.ChildNodes)
			{
				if (node.Name == NodeCodeOrigin)
				{
					float x = XmlHelper.GetValue(node, AttrCodeX, 0f);
					float y = XmlHelper.GetValue(node, AttrCodeY, 0f);
					float angle = XmlHelper.GetValue(node, AttrCodeAngle, 0f);

					BasePoint origin = new BasePoint(x, y, angle, 0);
					return origin;
				}
			}

			return new BasePoint();
		}

		/// <summary>
		/// Picks the branch type from which attributes are present. No radius means straight; a
		/// radius without shift or extension means curve; a radius with either shift or extension
		/// means extended. For example, radius="300" shift="20" gives an extended branch whose
		/// Extension defaults to 0. The rad variable is reused to hold the shift text and then the
		/// extension text.
		/// </summary>
		private static void LoadModuleBranch(XmlDocument doc, TrackBusComp track, XmlNode branchNode)
		{
			string rad = XmlHelper.GetValue(branchNode, AttrCodeRadius, string.Empty);
			if (rad == string.Empty) // Straight
			{
				StraightBranchBusComp branch = new StraightBranchBusComp();

				branch.OffsetX = XmlHelper.GetValue(branchNode, AttrCodeX, 0f);
				// The y attribute is negated to match SaveBranch, which writes -OffsetY; an
				// OffsetY of -5 is stored as y=5 and read back as -5.
				branch.OffsetY = -XmlHelper.GetValue(branchNode, AttrCodeY, 0f);
				branch.OffsetAngle = XmlHelper.GetValue(branchNode, AttrCodeDirection, 0f);
				branch.StartElevation = XmlHelper.GetValue(branchNode, AttrCodeStartElevation, 0f);
				branch.EndElevation = XmlHelper.GetValue(branchNode, AttrCodeEndElevation, 0f);
				branch.Length = XmlHelper.GetValue(branchNode, AttrCodeLength, 0f);
				// Any non-empty noexit value sets the flag; the saver writes "1" when the flag is
				// set.
				branch.NoExit = XmlHelper.GetValue(branchNode, AttrCodeNoExit, string.Empty) != string.Empty;

				track.AddItem(branch);
			}
			else
			{
				rad = XmlHelper.GetValue(branchNode, AttrCodeShift, string.Empty);
				if (rad == string.Empty)
				{
					rad = XmlHelper.GetValue(branchNode, AttrCodeExtension, string.Empty);
				}

				if (rad == string.Empty) // Circle
				{
					CurveBranchBusComp branch = new CurveBranchBusComp();

					branch.OffsetX = XmlHelper.GetValue(branchNode, AttrCodeX, 0f);
					branch.OffsetY = -XmlHelper.GetValue(branchNode, AttrCodeY, 0f);
					branch.OffsetAngle = XmlHelper.GetValue(branchNode, AttrCodeDirection, 0f);
					branch.StartElevation = XmlHelper.GetValue(branchNode, AttrCodeStartElevation, 0f);
					branch.EndElevation = XmlHelper.GetValue(branchNode, AttrCodeEndElevation, 0f);
					branch.IsInverted = XmlHelper.GetValue(branchNode, AttrCodeInverted, string.Empty) != string.Empty;
					branch.Radius = XmlHelper.GetValue(branchNode, AttrCodeRadius, 0f);
					branch.Angle = XmlHelper.GetValue(branchNode, AttrCodeAngle, 0f);

					track.AddItem(branch);
				}
				else
				{
					ExtendedBranchBusComp branch = new ExtendedBranchBusComp();

					branch.OffsetX = XmlHelper.GetValue(branchNode, AttrCodeX, 0f);
					branch.OffsetY = -XmlHelper.GetValue(branchNode, AttrCodeY, 0f);
					branch.OffsetAngle = XmlHelper.GetValue(branchNode, AttrCodeDirection, 0f);
					branch.StartElevation = XmlHelper.GetValue(branchNode, AttrCodeStartElevation, 0f);
					branch.EndElevation = XmlHelper.GetValue(branchNode, AttrCodeEndElevation, 0f);
					branch.IsInverted = XmlHelper.GetValue(branchNode, AttrCodeInverted, string.Empty) != string.Empty;
					branch.Radius = XmlHelper.GetValue(branchNode, AttrCodeRadius, 0f);
					branch.Angle = XmlHelper.GetValue(branchNode, AttrCodeAngle, 0f);
					branch.Shift = XmlHelper.GetValue(branchNode, AttrCodeShift, 0f);
					branch.Extension = XmlHelper.GetValue(branchNode, AttrCodeExtension, 0f);

					track.AddItem(branch);
				}
			}
		}

		/// <summary>
		/// Reads the border and fill colour children first, leaving Color.Empty for any that is
		/// absent. It then builds a circle if a radius attribute is present and a rectangle
		/// otherwise. Length and width are read only for rectangles, and radius only for circles.
		/// </summary>
		private static void LoadModuleGeometry(XmlDocument doc, TrackBusComp track, XmlNode geometryNode)
		{
			Color borderColor = Color.Empty;
			Color fillColor = Color.Empty;

			foreach (XmlNode node in geometryNode.ChildNodes)
			{
				if (node.Name == NodeCodeGeometryBorder)
				{
					int r = XmlHelper.GetValue(node, AttrCodeRed, 0);
					int g = XmlHelper.GetValue(node, AttrCodeGreen, 0);
					int b = XmlHelper.GetValue(node, AttrCodeBlue, 0);
					borderColor = Color.FromArgb(r, g, b);
				}
				else if (node.Name == NodeCodeGeometryFill)
				{
					int r = XmlHelper.GetValue(node, AttrCodeRed, 0);
					int g = XmlHelper.GetValue(node, AttrCodeGreen, 0);
					int b = XmlHelper.GetValue(node, AttrCodeBlue, 0);
					fillColor = Color.FromArgb(r, g, b);
				}
			}

			string rad = XmlHelper.GetValue(geometryNode, AttrCodeRadius, string.Empty);
			if (rad == string.Empty) // Rectangle
			{
				RectangleGeometryBusComp geometry = new RectangleGeometryBusComp();

				geometry.OffsetX = XmlHelper.GetValue(geometryNode, AttrCodeX, 0f);
				geometry.OffsetY = -XmlHelper.GetValue(geometryNode, AttrCodeY, 0f);
				geometry.OffsetAngle = XmlHelper.GetValue(geometryNode, AttrCodeDirection, 0f);
				geometry.Elevation = XmlHelper.GetValue(geometryNode, AttrCodeElevation, 0f);
				geometry.Thickness = XmlHelper.GetValue(geometryNode, AttrCodeThickness, 0f);
				geometry.IsForeground = XmlHelper.GetValue(geometryNode, AttrCodeForeground, string.Empty) != string.Empty;

				geometry.BorderColor = borderColor;
				geometry.FillColor = fillColor;

				geometry.Length = XmlHelper.GetValue(geometryNode, AttrCodeLength, 0f);
				geometry.Width = XmlHelper.GetValue(geometryNode, AttrCodeWidth, 0f);

				track.AddItem(geometry);
			}
			else
			{
				CircleGeometryBusComp geometry = new CircleGeometryBusComp();

				geometry.OffsetX = XmlHelper.GetValue(geometryNode, AttrCodeX, 0f);
				geometry.OffsetY = -XmlHelper.GetValue(geometryNode, AttrCodeY, 0f);
				geometry.OffsetAngle = XmlHelper.GetValue(geometryNode, AttrCodeDirection, 0f);
				geometry.Elevation = XmlHelper.GetValue(geometryNode, AttrCodeElevation, 0f);
				geometry.Thickness = XmlHelper.GetValue(geometryNode, AttrCodeThickness, 0f);
				geometry.IsForeground = XmlHelper.GetValue(geometryNode, AttrCodeForeground, string.Empty) != string.Empty;

				geometry.BorderColor = borderColor;
				geometry.FillColor = fillColor;

				geometry.Radius = XmlHelper.GetValue(geometryNode, AttrCodeRadius, 0f);

				track.AddItem(geometry);
			}
		}

		/// <summary>
		/// WriteFullEndElement emits an explicit closing tag even for a module with no layers,
		/// instead of a self-closing one. Layers are written in the order in which module.Layers
		/// enumerates them.
		/// </summary>
		private static void SaveModule(XmlTextWriter xWriter, ModuleBusComp module)
		{
			xWriter.WriteStartElement(NodeCodeModule);
			{
				XmlHelper.WriteAttrStr(xWriter, AttrCodeVersion, ModuleXmlVersion);
				XmlHelper.WriteAttrInt(xWriter, AttrCodeWidth, module.Size.Width);
				XmlHelper.WriteAttrInt(xWriter, AttrCodeHeight, module.Size.Height);

				foreach (Layer layer in module.Layers)
				{
					SaveLayer(xWriter, module, layer);
				}
			}
			xWriter.WriteFullEndElement();
		}

		/// <summary>
		/// Writes each selected item's track, in selection order, under a versioned selection root.
		/// Track elements carry no layer, and LoadSelection places every track on the default
		/// layer.
		/// </summary>
		private static void SaveSelection(XmlTextWriter xWriter, Selection selection)
		{
			xWriter.WriteStartElement(NodeCodeSelection);
			{
				XmlHelper.WriteAttrStr(xWriter, AttrCodeVersion, ModuleXmlVersion);

				foreach (SelectionItem item in selection.Items)
				{
					SaveTrack(xWriter, item.Track);
				}
			}
			xWriter.WriteFullEndElement();
		}

		private static void SaveSelection(XmlTextWriter xWriter, TrackBusComp track)
		{
			xWriter.WriteStartElement(NodeCodeSelection);
			{
				XmlHelper.WriteAttrStr(xWriter, AttrCodeVersion, ModuleXmlVersion);
				SaveTrack(xWriter, track);
			}
			xWriter.WriteFullEndElement();
		}

		/// <summary>
		/// Writes the three layer colours before the tracks. It then scans every module track and
		/// keeps those whose Layer is this exact layer object, so a track whose layer is not in
		/// module.Layers is not written. Each save makes one pass over all tracks per layer.
		/// </summary>
		private static void SaveLayer(XmlTextWriter xWriter, ModuleBusComp module, Layer layer)
		{
			xWriter.WriteStartElement(NodeCodeLayer);
			{
				XmlHelper.WriteAttrStr(xWriter, AttrCodeName, layer.Name);

				xWriter.WriteStartElement(NodeCodeLayerLanes);
				WriteRGB(xWriter, layer.LanesColor);
				xWriter.WriteEndElement();

				xWriter.WriteStartElement(NodeCodeLayerTracks);
				WriteRGB(xWriter, layer.TrackColor);
				xWriter.WriteEndElement();

				xWriter.WriteStartElement(NodeCodeLayerLabels);
				WriteRGB(xWriter, layer.LabelColor);
				xWriter.WriteEndElement();

				foreach (TrackBusComp track in module.Tracks)
				{
					if (track.Layer == layer)
					{
						SaveTrack(xWriter, track);
					}
				}
			}
			xWriter.WriteEndElement();
		}

		/// <summary>
		/// Writes a track's identity attributes and its origin, then its branches and geometries in
		/// item order; items of any other type are skipped. The catalog attribute comes from
		/// track.Catalog.Reference, which GetTrackProfile compares with Profile.Reference when
		/// several catalogs share the ref.
		/// </summary>
		private static void SaveTrack(XmlTextWriter xWriter, TrackBusComp track)
		{
			xWriter.WriteStartElement(NodeCodeTrack);
			{
				XmlHelper.WriteAttrStr(xWriter, AttrCodeName, track.Name);
				XmlHelper.WriteAttrStr(xWriter, AttrCodeCatalog, track.Catalog.Reference);
				XmlHelper.WriteAttrStr(xWriter, AttrCodeRef, track.Ref);
				// The tunnel attribute is written only when the flag is set; the loader reads its
				// absence as false.
				if (track.IsTunnel)
				{
					XmlHelper.WriteAttrStr(xWriter, AttrCodeTunnel, "1");
				}

				xWriter.WriteStartElement(NodeCodeOrigin);
				WritePoint(xWriter, track.Origin.Point);
				XmlHelper.WriteAttrFloat(xWriter, AttrCodeAngle, track.Origin.RotAngleDegrees);
				xWriter.WriteEndElement();

				foreach (BaseItemBusComp item in track.Items)
				{
					if (item is BranchBusComp)
					{
						SaveBranch(xWriter, track, (BranchBusComp)item);
					}
					else if (item is GeometryBusComp)
					{
						SaveGeometry(xWriter, track, (GeometryBusComp)item);
					}
				}
			}
			xWriter.WriteEndElement();
		}

		/// <summary>
		/// The five common attributes come before the type-specific ones. What is written decides
		/// the type on reload. Straight branches write no radius; curves write radius and angle but
		/// no shift or extension; extended branches always write both shift and extension. Each
		/// therefore reloads as the same type.
		/// </summary>
		private static void SaveBranch(XmlTextWriter xWriter, TrackBusComp track, BranchBusComp branch)
		{
			xWriter.WriteStartElement(NodeCodeBranch);
			{
				XmlHelper.WriteAttrFloat(xWriter, AttrCodeX, branch.OffsetX);
				// Negated here and negated again in LoadModuleBranch, so OffsetY round-trips.
				XmlHelper.WriteAttrFloat(xWriter, AttrCodeY, -branch.OffsetY);
				XmlHelper.WriteAttrFloat(xWriter, AttrCodeDirection, branch.OffsetAngle);
				XmlHelper.WriteAttrFloat(xWriter, AttrCodeStartElevation, branch.StartElevation);
				XmlHelper.WriteAttrFloat(xWriter, AttrCodeEndElevation, branch.EndElevation);

				if (branch is StraightBranchBusComp) // type: straight
				{
					StraightBranchBusComp sBranch = (StraightBranchBusComp)branch;
					XmlHelper.WriteAttrFloat(xWriter, AttrCodeLength, sBranch.Length);
					if (sBranch.NoExit)
					{
						XmlHelper.WriteAttrStr(xWriter, AttrCodeNoExit, "1");
					}
				}
				else if (branch is CurveBranchBusComp) // type: circle
				{
					CurveBranchBusComp cBranch = (CurveBranchBusComp)branch;
					if (cBranch.IsInverted)
					{
						XmlHelper.WriteAttrStr(xWriter, AttrCodeInverted, "1");
					}
					XmlHelper.WriteAttrFloat(xWriter, AttrCodeRadius, cBranch.Radius);
					XmlHelper.WriteAttrFloat(xWriter, AttrCodeAngle, cBranch.Angle);
				}
				else if (branch is ExtendedBranchBusComp) // type: trail
				{
					ExtendedBranchBusComp tBranch = (ExtendedBranchBusComp)branch;
					if (tBranch.IsInverted)
					{
						XmlHelper.WriteAttrStr(xWriter, AttrCodeInverted, "1");
					}
					XmlHelper.WriteAttrFloat(xWriter, AttrCodeRadius, tBranch.Radius);
					XmlHelper.WriteAttrFloat(xWriter, AttrCodeAngle, tBranch.Angle);
					XmlHelper.WriteAttrFloat(xWriter, AttrCodeShift, tBranch.Shift);
					XmlHelper.WriteAttrFloat(xWriter, AttrCodeExtension, tBranch.Extension);
				}
			}
			xWriter.WriteEndElement();
		}

		/// <summary>
		/// All attributes, including the type-specific ones, must be written before the colour
		/// child elements, because an XmlWriter cannot add attributes to an element once child
		/// content has started. The radius attribute, written only for circles, is what makes
		/// LoadModuleGeometry rebuild a circle.
		/// </summary>
		private static void SaveGeometry(XmlTextWriter xWriter, TrackBusComp track, GeometryBusComp geometry)
		{
			xWriter.WriteStartElement(NodeCodeGeometry);
			{
				XmlHelper.WriteAttrFloat(xWriter, AttrCodeX, geometry.OffsetX);
				XmlHelper.WriteAttrFloat(xWriter, AttrCodeY, -geometry.OffsetY);
				XmlHelper.WriteAttrFloat(xWriter, AttrCodeDirection, geometry.OffsetAngle);
				XmlHelper.WriteAttrFloat(xWriter, AttrCodeElevation, geometry.Elevation);
				XmlHelper.WriteAttrFloat(xWriter, AttrCodeThickness, geometry.Thickness);
				if (geometry.IsForeground)
				{
					XmlHelper.WriteAttrStr(xWriter, AttrCodeForeground, "1");
				}

				// Details
				if (geometry is RectangleGeometryBusComp)
				{
					// type: rectangle
					RectangleGeometryBusComp rectGeometry = (RectangleGeometryBusComp)geometry;
					XmlHelper.WriteAttrFloat(xWriter, AttrCodeLength, rectGeometry.Length);
					XmlHelper.WriteAttrFloat(xWriter, AttrCodeWidth, rectGeometry.Width);
				}
				else if (geometry is CircleGeometryBusComp)
				{
					// type: circle
					CircleGeometryBusComp cirGeometry = (CircleGeometryBusComp)geometry;
					XmlHelper.WriteAttrFloat(xWriter, AttrCodeRadius, cirGeometry.Radius);
				}

				xWriter.WriteStartElement(NodeCodeGeometryBorder);
				WriteRGB(xWriter, geometry.BorderColor);
				xWriter.WriteEndElement();

				xWriter.WriteStartElement(NodeCodeGeometryFill);
				WriteRGB(xWriter, geometry.FillColor);
				xWriter.WriteEndElement();
			}
			xWriter.WriteEndElement();
		}

		/// <summary>
		/// Only R, G and B are written, so alpha is dropped, and the loader's Color.FromArgb(r, g,
		/// b) restores it as fully opaque. Color.Empty is written as 0, 0, 0.
		/// </summary>
		private static void WriteRGB(XmlTextWriter xWriter, Color color)
		{
			XmlHelper.WriteAttrInt(xWriter, AttrCodeRed, color.R);
			XmlHelper.WriteAttrInt(xWriter, AttrCodeGreen, color.G);
			XmlHelper.WriteAttrInt(xWriter, AttrCodeBlue, color.B);
		}

		/// <summary>
		/// Writes x and y unchanged; it is used for the track origin, whose y is not negated.
		/// </summary>
		private static void WritePoint(XmlTextWriter xWriter, PointF point)
		{
			XmlHelper.WriteAttrFloat(xWriter, AttrCodeX, point.X);
			XmlHelper.WriteAttrFloat(xWriter, AttrCodeY, point.Y);
		}
	}
}
