/*
 * Maps text emoticons such as ":-)" to EmoticonCategory values and turns a category into a WPF
 * Image. A single static instance builds its table during type initialization: the embedded XML is
 * loaded into an XmlDocument, and PopulateHashTable walks its Emoticon children into a Hashtable
 * keyed by the exact text. FindEmoticon looks text up in that table, and GetEmoticonImage loads
 * the packed PNG resource for a category.
 */
using System;
using System.Windows;
using System.Windows.Media.Imaging;
using Intel.Wireless.ComputeContinuum.Dashboard.Model;
using System.Windows.Controls;
using System.Xml;
using System.Linq;
using System.Collections;

namespace Intel.Wireless.ComputeContinuum.Dashboard.Database
{
    /// <summary>
    /// This class is the database object for text emoticons
    /// </summary>
    class EmoticonDB : IDisposable
    {
        /// <summary>
        /// This Singleton is best way to prepare the database for the next caller to consume the data.
        /// The database is loaded on construction, so callers can simply call: EmoticonDB.Singleton.FindEmoticon.
        /// </summary>
        static readonly EmoticonDB _instance = new EmoticonDB();
        /// <summary>
        /// Created once when the type is first used, so the table is ready before the first
        /// FindEmoticon call.
        /// </summary>
        public static EmoticonDB Singleton { get { return _instance; } }

        /// <summary>
        /// Keys are the emoticon strings and values are boxed EmoticonCategory; string keys compare
        /// case-sensitively, so ":P" and ":p" are separate entries.
        /// </summary>
        private Hashtable _hashTable;
        private XmlDocument _xmlDoc;
        /// <summary>
        /// Each enumVal is cast straight to EmoticonCategory, and each text must be unique, because
        /// Hashtable.Add throws on a duplicate key.
        /// </summary>
        private string _defaultXml = "<Emoticons>" +
            "<Emoticon enumVal=\"1\">:-)</Emoticon>" +
            "<Emoticon enumVal=\"1\">:)</Emoticon>" +
            "<Emoticon enumVal=\"1\">:]</Emoticon>" +
            "<Emoticon enumVal=\"1\">=)</Emoticon>" +
            "<Emoticon enumVal=\"2\">:-(</Emoticon>" +
            "<Emoticon enumVal=\"2\">:(</Emoticon>" +
            "<Emoticon enumVal=\"2\">:[</Emoticon>" +
            "<Emoticon enumVal=\"2\">=(</Emoticon>" +
            "<Emoticon enumVal=\"3\">;-)</Emoticon>" +
            "<Emoticon enumVal=\"3\">;)</Emoticon>" +
            "<Emoticon enumVal=\"4\">:-D</Emoticon>" +
            "<Emoticon enumVal=\"4\">:D</Emoticon>" +
            "<Emoticon enumVal=\"5\">:-P</Emoticon>" +
            "<Emoticon enumVal=\"5\">:P</Emoticon>" +
            "<Emoticon enumVal=\"5\">:-p</Emoticon>" +
            "<Emoticon enumVal=\"5\">:p</Emoticon>" +
            "<Emoticon enumVal=\"5\">=p</Emoticon>" +
            "<Emoticon enumVal=\"6\">:-O</Emoticon>" +
            "<Emoticon enumVal=\"6\">:-o</Emoticon>" +
            "<Emoticon enumVal=\"6\">:O</Emoticon>" +
            "<Emoticon enumVal=\"6\">:o</Emoticon>" +
            "<Emoticon enumVal=\"7\">:@</Emoticon>" +
            "<Emoticon enumVal=\"7\">:-@</Emoticon>"
            + "</Emoticons>";

        public EmoticonDB()
        {
            _xmlDoc = new XmlDocument();
            LoadDB();
        }

        ~EmoticonDB()
        {
            Dispose();
        }

        /// <summary>
        /// Disposal routine
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Always parses the embedded string; nothing is read from disk. Calling it again rebuilds
        /// the table from scratch.
        /// </summary>
        public void LoadDB()
        {
            _xmlDoc.LoadXml(_defaultXml);
            PopulateHashTable();
        }

        /// <summary>
        /// Populate the hash table with emoticon text and it's enumerated value
        /// </summary>
        private void PopulateHashTable()
        {
            _hashTable = new Hashtable();

            // FirstChild is the Emoticons element, as the string has no XML declaration before it.
            XmlNode node = _xmlDoc.FirstChild;
            if (node.HasChildNodes)
            {
                for (int i = 0; i < node.ChildNodes.Count; i++)
                {
                    // Reads the first attribute by position, so enumVal must stay the first
                    // attribute; non-numeric text makes Convert.ToUInt32 throw.
                    EmoticonCategory val = (EmoticonCategory)Convert.ToUInt32(node.ChildNodes[i].Attributes[0].Value);
                    string key = node.ChildNodes[i].InnerText;
                    // Entries with empty text or a zero value are skipped rather than added.
                    if (key.Count() > 0 && val > 0)
                    {
                        _hashTable.Add(key, val);
                    }
                }
            }
        }

        /// <summary>
        /// Look for the text emoticon and return a category
        /// </summary>
        /// <param name="inEmoticonText">Text emoticon found in a message</param>
        /// <returns>The enumerated value of the emoticon found. </returns>
        public EmoticonCategory FindEmoticon(string inEmoticonText)
        {
            // The match is exact and whole-string; callers must pass a single token, not a
            // sentence, and anything not found yields EmoticonCategory.Nothing.
            if (_hashTable.ContainsKey(inEmoticonText))
            {
                return (EmoticonCategory)_hashTable[inEmoticonText];
            }
            else
            {
                return EmoticonCategory.Nothing;
            }
        }

        /// <summary>
        /// Convert the category to a windows image
        /// </summary>
        /// <param name="inIconType">Category of emoticons </param>
        /// <returns></returns>
        public Image GetEmoticonImage(EmoticonCategory inIconType)
        {
            // Nothing gives null so callers can skip the image.
            if (inIconType == EmoticonCategory.Nothing) 
                return null;

            // Between BeginInit and EndInit only the source is set; a category with no case below
            // leaves no source, and EndInit then throws.
            BitmapImage bitmapImage = new BitmapImage(); 
            bitmapImage.BeginInit();
            switch (inIconType)
            {
                case EmoticonCategory.SmileyFace:
                    bitmapImage.UriSource = new Uri("pack://application:,,,/CCDash;component/Images/Emoticons/Emoticon_Happy.png", UriKind.Absolute);
                    break;
                case EmoticonCategory.FrownyFace:
                    bitmapImage.UriSource = new Uri("pack://application:,,,/CCDash;component/Images/Emoticons/Emoticon_Sad.png", UriKind.RelativeOrAbsolute);
                    break;
                case EmoticonCategory.LaughingFace:
                    bitmapImage.UriSource = new Uri("pack://application:,,,/CCDash;component/Images/Emoticons/Emoticon_BigSmile.png", UriKind.RelativeOrAbsolute);
                    break;
                case EmoticonCategory.SurpisedFace:
                    bitmapImage.UriSource = new Uri("pack://application:,,,/CCDash;component/Images/Emoticons/Emoticon_Surprised.png", UriKind.RelativeOrAbsolute);
                    break;
                case EmoticonCategory.WinkyFace:
                    bitmapImage.UriSource = new Uri("pack://application:,,,/CCDash;component/Images/Emoticons/Emoticon_Wink.png", UriKind.RelativeOrAbsolute);
                    break;
                case EmoticonCategory.TongueFace:
                    bitmapImage.UriSource = new Uri("pack://application:,,,/CCDash;component/Images/Emoticons/Emoticon_Tongue.png", UriKind.RelativeOrAbsolute);
                    break;
                case EmoticonCategory.AngryFace:
                    bitmapImage.UriSource = new Uri("pack://application:,,,/CCDash;component/Images/Emoticons/Emoticon_Angry.png", UriKind.RelativeOrAbsolute);
                    break;
            }

            bitmapImage.EndInit();
            // A new Image is built on every call, so each result can be placed in its own spot in
            // the visual tree.
            return new Image { Source = bitmapImage };
        }
    }
}
