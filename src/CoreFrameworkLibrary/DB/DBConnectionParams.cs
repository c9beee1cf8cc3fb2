/*
 * Holds the settings for one database connection and reads or writes them as a section of an
 * XmlConfiguration. Loading and saving use the same key names and the same section, "DBConnection"
 * unless KeySection names another, so a saved set reads back as written; Provider is neither
 * loaded nor saved. GetConnectionString is virtual and returns "" here.
 */
using System;
using CoreFrameworkLibrary.Interfaces;

namespace CoreFrameworkLibrary.DB
{
    public class DBConnectionParams : CoreClass
    {
        private String DatabaseName_;
        private String UserName_;
        private String Password_;
        private String ServerAddress_;
        private String Provider_;
        private RDBMSType DatabaseType_;

        public String DatabaseName
        {
            get
            {
                return DatabaseName_;
            }
            set
            {
                DatabaseName_ = value;
            }
        }

        public String UserName
        {
            get
            {
                return UserName_;
            }
            set
            {
                UserName_ = value;
            }
        }

        public String Password
        {
            get
            {
                return Password_;
            }
            set
            {
                Password_ = value;
            }
        }

        public String ServerAddress
        {
            get
            {
                return ServerAddress_;
            }
            set
            {
                ServerAddress_ = value;
            }
        }

        public String Provider
        {
            get
            {
                return Provider_;
            }
            set
            {
                Provider_ = value;
            }
        }

        public RDBMSType DatabaseType
        {
            get
            {
                return DatabaseType_;
            }
            set
            {
                DatabaseType_ = value;
            }
        }

        public virtual String GetConnectionString()
        {
            return "";
        }

        public void LoadFromConfig(XmlConfiguration Config, String KeySection = "")
        {
            // An empty KeySection selects the "DBConnection" section.
            string Parent = (KeySection == "") ? "DBConnection" : KeySection;

            // Missing keys fall back to defaults: no database name, type 0, server "localhost", no
            // password and user "root".
            DatabaseName = Config.ReadString(Parent, "DatabaseName", "");            
            // The type is stored as an integer, so the RDBMSType members must keep their numeric
            // values for saved files to load back correctly.
            DatabaseType = (RDBMSType)Config.ReadInt(Parent, "DatabaseType", 0);
            ServerAddress = Config.ReadString(Parent, "ServerAddress", "localhost");
            Password = Config.ReadString(Parent, "Password", "");
            UserName = Config.ReadString(Parent, "Username", "root");
        }

        public void SaveToConfig(XmlConfiguration Config, String KeySection = "")
        {
            string Parent = (KeySection == "") ? "DBConnection" : KeySection;

            Config.WriteString(Parent, "DatabaseName", DatabaseName);
            Config.WriteInt(Parent, "DatabaseType", (int)DatabaseType);
            Config.WriteString(Parent, "ServerAddress", ServerAddress);
            // The password is written exactly as held in the property.
            Config.WriteString(Parent, "Password", Password);
            Config.WriteString(Parent, "Username", UserName);
        }

        /// <summary>
        /// Both base arguments are null.
        /// </summary>
        public DBConnectionParams() : base(null, null)
        {
        }
    }
}
