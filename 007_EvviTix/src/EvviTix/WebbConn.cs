/*
 * Downloads an XML banner list from a fixed URL and turns each Banner element into a BannerData
 * record, returned in document order in an ArrayList. The call blocks until the download finishes.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Xml;

namespace EvviTix
{
    class WebbConn
    {
        public static ArrayList GetBannerData()
        {
            string url = "http://www.vendor.example/banners/banners_folder.xml";
            WebClient req = new WebClient();
            // A failed download throws from DownloadString, and nothing here catches it, so the
            // error reaches the caller.
            string bannersXmlStr = req.DownloadString(url);

            ArrayList retList = new ArrayList();

            XmlDocument xDoc = new System.Xml.XmlDocument();
            // With no resolver, the parser does not fetch external DTDs or entities named in the
            // downloaded text.
            xDoc.XmlResolver = null;
            xDoc.Load(new System.IO.StringReader(bannersXmlStr));

            XmlNodeList itemsListXml = xDoc.GetElementsByTagName("Banner");
            for (int i = 0; i < itemsListXml.Count; i++)
            {
                XmlNode node = itemsListXml[i];
                
                BannerData bData = new BannerData();
                // Only direct children are read, and names are case-sensitive. A repeated child
                // name overwrites the earlier value, and a missing child leaves its field null or
                // 0.
                for (int j = 0; j < node.ChildNodes.Count; j++)
                {
                    if (node.ChildNodes[j].Name == "HoverText")
                    {
                        bData.hoverText = node.ChildNodes[j].InnerText;
                    }
                    if (node.ChildNodes[j].Name == "Link")
                    {
                        bData.link = node.ChildNodes[j].InnerText;
                    }
                    if (node.ChildNodes[j].Name == "BannerImage")
                    {
                        bData.bannerImageUrl = node.ChildNodes[j].InnerText;
                    }
                    if (node.ChildNodes[j].Name == "DisplayTime")
                    {
                        // Text that is not a number or is out of Int16 range (e.g. "40000") falls
                        // back to 90.
                        try
                        {
                            bData.displayTime = Convert.ToInt16(node.ChildNodes[j].InnerText);
                        }
                        catch (Exception)
                        {
                            bData.displayTime = 90;
                        }
                    }
                }
                retList.Add(bData);
            }

            return retList;
        }
    }
    class BannerData
    {
        public string hoverText;
        public string link;
        public string bannerImageUrl;
        public int displayTime; 
    }
}
