/*
 * Loads a KML file as XML and turns every Placemark element into one tab-separated string of name,
 * longitude and latitude. LoadPlacemarks loads the document and collects the elements.
 * ParsePlacemarks then reads each element's direct name child and the longitude and latitude
 * inside its LookAt child.
 */
using System.Xml;

namespace App.Interop
{
    //========================================================
    // KML 読み込みクラス
    //========================================================
    class KmlReader
    {
        //========================================================
        // XML を検索し、コレクションに堆積する
        //========================================================
        public System.Collections.ArrayList ParsePlacemarks(XmlNodeList nodes)
        {
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            // Every placemark yields a line even when parts are missing; absent values stay empty,
            // so a placemark that has only a name gives "name\t\t".
            foreach (XmlNode placemark in nodes)
            {
                string name = "";
                string longitude = "";
                string latitude = "";
                // Only direct children are examined, so coordinates held elsewhere, such as in a
                // Point element, are not read. If a child repeats, the last one wins.
                foreach (XmlNode child in placemark.ChildNodes)
                {
                    if (child.Name == "name")
                    {
                        name = child.InnerText;
                    }
                    else if (child.Name == "LookAt")
                    {
                        foreach (XmlNode lookAt in child.ChildNodes)
                        {
                            if (lookAt.Name == "longitude")
                            {
                                longitude = lookAt.InnerText;
                            }
                            else if (lookAt.Name == "latitude")
                            {
                                latitude = lookAt.InnerText;
                            }
                        }
                    }
                }
                // Longitude comes before latitude in the line.
                list.Add(name + "\t" + longitude + "\t" + latitude);
            }
            return list;
        }

        //========================================================
        // KMLデータを読み込む
        //========================================================
        public System.Collections.ArrayList LoadPlacemarks(string path)
        {
            XmlDocument document = new XmlDocument();
            // With no resolver set, external resources such as a referenced DTD are not fetched
            // while loading.
            document.XmlResolver = null;
            document.Load(path);
            // Matches by tag name across the whole document, so placemarks nested in folders are
            // included, in document order.
            XmlNodeList placemarks = document.GetElementsByTagName("Placemark");
            return this.ParsePlacemarks(placemarks);
        }
    }
}
