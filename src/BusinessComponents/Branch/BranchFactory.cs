/*
 * Declares a static class with two private helpers, one taking an XML track node and one taking a
 * branch by reference with a name and value; neither body does any work.
 */
using System.Xml;
using TrackPLAN.BusinessComponents.Base;
using TrackPLAN.BusinessComponents.Catalog;
using TrackPLAN.BusinessComponents.Layers;

namespace TrackPLAN.BusinessComponents.Branch
{
    static class BranchFactory
    {
        private static void ExtractXmlData(XmlNode xmlTrackNode)
        {
            
        }

        private static void SetTrackProperty(ref BranchBusComp newBranch, string name, string value)
        {
            
        }
    }
}
