/*
 * Reads and writes an XML document with root Contenu that holds an array of Config entries under
 * Content, using XmlSerializer. Save writes the file in UTF-8, and Load and LoadFromText parse a
 * file or a string into a new instance.
 */
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

[XmlRootAttribute("Contenu")]
public class PreferencesManager
{
    [XmlArray("Content")]
    [XmlArrayItem("Config")]
    public Config[] Content;

    public void Save(string path)
    {
        var serializer = new XmlSerializer(typeof(PreferencesManager));
        System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("UTF-8");
        // false means overwrite rather than append, so each save replaces the whole file.
        using (StreamWriter stream = new StreamWriter(path, false, encoding))
        {
            serializer.Serialize(stream, this);
        }
    }

    public static PreferencesManager Load(string path)
    {
        var serializer = new XmlSerializer(typeof(PreferencesManager));
        System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("UTF-8");
        using (StreamReader stream = new StreamReader(path, encoding))
        {
            XmlTextReader reader = new XmlTextReader(stream);
            // With no XmlResolver, external entities and DTD references are not fetched while
            // parsing.
            reader.XmlResolver = null;
            return serializer.Deserialize(reader) as PreferencesManager;
        }
    }

    public static PreferencesManager LoadFromText(string text)
    {
        var serializer = new XmlSerializer(typeof(PreferencesManager));
        XmlTextReader reader = new XmlTextReader(new StringReader(text));
        reader.XmlResolver = null;
        return serializer.Deserialize(reader) as PreferencesManager;
    }
}
