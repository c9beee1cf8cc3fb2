/*
 * Keeps a settings file as an XML document whose root holds one element per section, each
 * containing one element per key whose CDATA child holds the value as text. The constructor loads
 * the file, first writing an empty root if it is missing, and indexes the root's children by
 * decoded name in a dictionary that every read and write goes through. Typed Read methods return
 * the given default when the section, key or value node is missing, and Write methods create the
 * section and key as needed. Changes stay in memory until Save writes the whole document back to
 * the path given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;

namespace CoreFrameworkLibrary
{
    public class XmlConfiguration : CoreClass
    {
        /// <summary>
        /// Maps decoded section names to their elements. Section lookups and creation go through
        /// it, so it must stay in step with the root's children.
        /// </summary>
        private Dictionary<string, XmlNode> SectionList;
        /// <summary>
        /// Set to the root element by FillDictionary; new sections are appended to it.
        /// </summary>
        private XmlElement CurrentSection;
        private XmlDocument document;
        private string FileLocation;

        public XmlConfiguration(string FileName)
        {
            FileStream fs;
            
            if (File.Exists(FileName))
                fs = new FileStream(FileName, FileMode.Open);
            else
            {
                // The directory part is taken up to the last backslash; a name without one is
                // created in the current folder.
                if (FileName.LastIndexOf('\\') > 0 && !Directory.Exists(FileName.Substring(0, FileName.LastIndexOf('\\'))))
                    Directory.CreateDirectory(FileName.Substring(0, FileName.LastIndexOf('\\')));
                using (fs = new FileStream(FileName, FileMode.Create))
                {
                    // A new file gets just an empty root element, so loading it yields no
                    // sections.
                    Byte[] config = Encoding.Default.GetBytes("<configuration/>");
                    fs.Write(config, 0, config.Length);
                    fs.Flush(true);
                    fs.Close();
                }
                // The stream is reopened for reading because the using block closed the one that
                // wrote the file.
                fs = new FileStream(FileName, FileMode.Open);
            }
            document = new XmlDocument();
            document.Load(fs);
            // The file is closed right after loading; Save later writes by path, not through this
            // stream.
            fs.Close();
            SectionList = new Dictionary<string, XmlNode>();
            FillDictionary();
            FileLocation = FileName;
        }

        private void FillDictionary()
        {
            CurrentSection = document.DocumentElement;
            // Dictionary.Add throws ArgumentException if two child elements decode to the same
            // name, so such a file cannot be loaded.
            foreach (XmlElement el in CurrentSection.ChildNodes)
                SectionList.Add(XmlConvert.DecodeName(el.Name), el);
        }

        #region Private methods
        /// <summary>
        /// Returns the first child element named Key in the section, creating the key with an empty
        /// CDATA value when CreateIfCannotFind is set. A missing section is created first even for
        /// a plain lookup, and the recursive call then finds it in SectionList.
        /// </summary>
        private XmlNode GetValueNode(string Section, string Key,bool CreateIfCannotFind = false)
        {
            XmlNode tempnode = null;
            if (IsSectionExists(Section))
            {
                XmlNode sec = SectionList[Section];
                tempnode = sec[Key];
                if (tempnode == null && CreateIfCannotFind)
                    tempnode = CreateKeyNode(sec, Key);
            }
            else
            {
                CreateNewSection(Section);
                tempnode = GetValueNode(Section, Key, CreateIfCannotFind);
            }
            return tempnode;
        }

        #endregion

        /// <summary>
        /// Typed reads all work alike: only the first child of the section named Key counts, and if
        /// it has no child the default is kept. For a key holding "8080" this returns 8080; text
        /// that is not an integer makes Int32.Parse throw.
        /// </summary>
        public int ReadInt(string Section, string Key, int Default = 0)
        {
            int value = Default;
            XmlNode node;
            if (IsSectionExists(Section))
                if (SectionList.TryGetValue(Section, out node))
                    foreach (XmlNode keynode in node.ChildNodes)
                    {
                        if (keynode.Name == Key)
                        {
                            if (!keynode.HasChildNodes)
                                break;
                            value = Int32.Parse(keynode.ChildNodes[0].Value);
                            break;
                        }
                    }
            return value;
        }

        public void WriteInt(string Section, string Key, int Value)
        {
            // Writes store the value's text in the key's first child. A key created here already
            // has its CDATA child, but an existing key element with no child is left unchanged.
            XmlNode node = GetValueNode(Section, Key, true);
            if (node.HasChildNodes)
                node.ChildNodes[0].Value = Value.ToString();
        }

        /// <summary>
        /// The default is an int, widened to Int64.
        /// </summary>
        public Int64 ReadInt64(string Section, string Key, int Default = 0)
        {
            Int64 value = Default;
            XmlNode node;
            if (IsSectionExists(Section))
                if (SectionList.TryGetValue(Section, out node))
                    foreach (XmlNode keynode in node.ChildNodes)
                    {
                        if (keynode.Name == Key)
                        {
                            if (!keynode.HasChildNodes)
                                break;
                            value = Int64.Parse(keynode.ChildNodes[0].Value);
                            break;
                        }
                    }
            return value;
        }

        public void WriteInt64(string Section, string Key, Int64 Value)
        {
            XmlNode node = GetValueNode(Section, Key, true);
            if (node.HasChildNodes)
                node.ChildNodes[0].Value = Value.ToString();
        }

        public void Save()
        {
            // Writes the whole in-memory document to the constructor's path, including sections
            // that reads created through GetValueNode.
            document.Save(FileLocation);
        }

        private void CreateNewSection(string SectionName)
        {
            if (!IsSectionExists(SectionName))
            {
                // A section name such as "IP&Ports" is no valid element name: it is stored
                // encoded ("IP_x0026_Ports") and decoded again when the file is read.
                XmlNode node = document.CreateElement(XmlConvert.EncodeLocalName(SectionName));
                CurrentSection.AppendChild(node);
                // Registered under the plain name, matching what FillDictionary stores after
                // decoding.
                SectionList.Add(SectionName, node);
            }
        }

        private XmlNode CreateKeyNode(XmlNode Section,string Key)
        {
            XmlNode node = document.CreateElement(Key);
            // The CDATA child starts empty. Until a value is written, ReadString returns "",
            // ReadBoolean returns false, and numeric reads throw on the empty text.
            XmlNode valnode = document.CreateNode(XmlNodeType.CDATA, Key, "");
            node.AppendChild(valnode);
            Section.AppendChild(node);
            return node;
        }

        /// <summary>
        /// Looks up by decoded name; a null name makes ContainsKey throw.
        /// </summary>
        public bool IsSectionExists(string SectionName)
        {
            return SectionList.ContainsKey(SectionName);
        }

        public string ReadString(string Section, string Key, string Default = "")
        {
            string value = Default;
            XmlNode node;
            if (IsSectionExists(Section))
                if (SectionList.TryGetValue(Section, out node))
                    for (int i = 0; i < node.ChildNodes.Count; i++)
                    {
                        if (node.ChildNodes[i].Name == Key)
                        {
                            if (!node.ChildNodes[i].HasChildNodes)
                                break;
                            // Returns straight from the loop, so the default is used only when no
                            // key matches or the key has no child.
                            return node.ChildNodes[i].ChildNodes[0].Value;
                        }
                    }
            return value;
        }

        public void WriteString(string Section, string Key, string Value)
        {
            XmlNode node = GetValueNode(Section, Key, true);
            // Unlike the other writes, this gives a key element without a child a new CDATA node,
            // so the value is always stored.
            if (!node.HasChildNodes)
                node.AppendChild(document.CreateNode(XmlNodeType.CDATA, Key, ""));
            node.ChildNodes[0].Value = Value;
        }

        public bool ReadBoolean(string Section, string Key, bool Default = false)
        {
            bool value = Default;
            XmlNode node;
            if (IsSectionExists(Section))
                if (SectionList.TryGetValue(Section, out node))
                    foreach (XmlNode keynode in node.ChildNodes)
                    {
                        if (keynode.Name == Key)
                        {
                            if (!keynode.HasChildNodes)
                                break;
                            // Only a value whose first character is '1' reads as true: "1" and
                            // "10" give true, while "0", "true" and "" give false.
                            value = (keynode.ChildNodes[0].Value.Length > 0 ? keynode.ChildNodes[0].Value.ToCharArray()[0] == '1' : false);
                            break;
                        }
                    }
            return value;
        }

        public void WriteBoolean(string Section, string Key, bool Value)
        {
            XmlNode node = GetValueNode(Section, Key, true);
            if (node.HasChildNodes)
            {
                XmlNode text = node.ChildNodes[0];
                // Stored as "0" or "1", the form ReadBoolean checks.
                text.Value = (!Value ? "0" : "1");
            }
        }

        public float ReadFloat(string Section, string Key, float Default = 0)
        {
            float value = Default;
            XmlNode node;
            if (IsSectionExists(Section))
                if (SectionList.TryGetValue(Section, out node))
                    foreach (XmlNode keynode in node.ChildNodes)
                    {
                        if (keynode.Name == Key)
                        {
                            if (!keynode.HasChildNodes)
                                break;
                            // Float, double and DateTime values are written with ToString and read
                            // with Parse under the current culture, so the text reads back as
                            // written only when both run with the same culture settings.
                            value = float.Parse(keynode.ChildNodes[0].Value.ToString());
                            break;
                        }
                    }
            return value;
        }

        public void WriteFloat(string Section, string Key, float Value)
        {
            XmlNode node = GetValueNode(Section, Key, true);
            if (node.HasChildNodes)
            {
                XmlNode text = node.ChildNodes[0];
                text.Value = Value.ToString();
            }
        }

        /// <summary>
        /// The default parameter is a float, converted to double.
        /// </summary>
        public double ReadDouble(string Section, string Key, float Default = 0)
        {
            double value = Default;
            XmlNode node;
            if (IsSectionExists(Section))
                if (SectionList.TryGetValue(Section, out node))
                    foreach (XmlNode keynode in node.ChildNodes)
                    {
                        if (keynode.Name == Key)
                        {
                            if (!keynode.HasChildNodes)
                                break;
                            value = double.Parse(keynode.ChildNodes[0].Value.ToString());
                            break;
                        }
                    }
            return value;
        }

        public void WriteDouble(string Section, string Key, double Value)
        {
            XmlNode node = GetValueNode(Section, Key, true);
            if (node.HasChildNodes)
            {
                XmlNode text = node.ChildNodes[0];
                text.Value = Value.ToString();
            }
        }

        public DateTime ReadDateTime(string Section, string Key, DateTime Default)
        {
            DateTime value = Default;
            XmlNode node;
            if (IsSectionExists(Section))
                if (SectionList.TryGetValue(Section, out node))
                    foreach (XmlNode keynode in node.ChildNodes)
                    {
                        if (keynode.Name == Key)
                        {
                            if (!keynode.HasChildNodes)
                                break;
                            value = DateTime.Parse(keynode.ChildNodes[0].Value.ToString());
                            break;
                        }
                    }
            return value;
        }

        public void WriteDateTime(string Section, string Key, DateTime Value)
        {
            XmlNode node = GetValueNode(Section, Key, true);
            if (node.HasChildNodes)
            {
                XmlNode text = node.ChildNodes[0];
                text.Value = Value.ToString();
            }
        }

        /// <summary>
        /// A null Section or Key, a missing section or key, or a key with no child gives
        /// default(T). Otherwise Convert.ChangeType converts the text, for example "42" to 42 for
        /// int, and throws if the text doesn't fit T.
        /// </summary>
        public T ReadValue<T>(string Section, string Key)
        {
            XmlNode node;
            if (Section != null && Key != null && IsSectionExists(Section))
            {
                if (SectionList.TryGetValue(Section, out node))
                {
                    foreach (XmlNode keynode in node.ChildNodes)
                    {
                        if (keynode.Name == Key)
                        {
                            if (!keynode.HasChildNodes)
                                break;

                            return (T) Convert.ChangeType(keynode.ChildNodes[0].Value.ToString(), typeof (T));
                        }
                    }
                }
            }

            return default(T);
        }
    }
}
