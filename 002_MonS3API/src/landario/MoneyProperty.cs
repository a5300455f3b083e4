using System;
using MonS3API;

namespace landario
{
    public class MoneyProperty
    {
        #region Fields
        private string agendaPath;
        private string yearPath;
        private string password;
        private string configName;
        private string version;
        private decimal versionAsDecimal;
        private string programPath;
        private string dataPath;
        private string confignameForXML;
        private string confignameForFile;
        private string agendaExt;
        private string yearExt;
        private string agendaIco;
        private string agendaName;
        private string symbolDomaciMeny;

        private MonS3APIDataMain aPIDataMain;

        private MonS3APIDataProgram aPIDataProgram;

        private MonS3APIDataAgenda aPIDataAgenda;

        private MonS3APIYear aPIYear;
        #endregion
        #region Property
        public string AgendaPath
        {
            set
            {
                agendaPath = value;
            }
            get
            {
                return agendaPath;
            }
        }
        public string YearPath
        {
            set
            {
                yearPath = value;
            }
            get
            {
                return yearPath;
            }
        }
        public string Password
        {
            set
            {
                password = value;
            }
            get
            {
                return password;
            }
        }
        public string ConfigName
        {
            get
            {
                return configName;
            }
            set
            {
                configName = value;
            }
        }
        public string Version
        {
            get
            {
                return version;
            }
            set
            {
                version = value;
            }
        }
        public decimal VersionAsDecimal
        {
            get
            {
                return versionAsDecimal;
            }
            set
            {
                versionAsDecimal = value;
            }
        }
        public string ProgramPath
        {
            set
            {
                programPath = value;
            }
            get
            {
                return programPath;
            }
        }
        public string DataPath
        {
            set
            {
                dataPath = value;
            }
            get
            {
                return dataPath;
            }
        }
        public string ConfigNameForXML
        {
            set
            {
                confignameForXML = value;
            }
            get
            {
                return confignameForXML;
            }
        }
        public string ConfigNameForFile
        {
            set
            {
                confignameForFile = value;
            }
            get
            {
                return confignameForFile;
            }
        }
        public string AgendaExt
        {
            set
            {
                agendaExt = value;
            }
            get
            {
                return agendaExt;
            }
        }
        public string YearExt
        {
            set
            {
                yearExt = value;
            }
            get
            {
                return yearExt;
            }
        }
        public string AgendaICO
        {
            set
            {
                agendaIco = value;
            }
            get
            {
                return agendaIco;
            }
        }
        public string AgendaName
        {
            get
            {
                return agendaName;
            }
            set
            {
                agendaName = value;
            }
        }

        public string SymbolDomaciMeny
        {
            get { return symbolDomaciMeny; }
            set { symbolDomaciMeny = value; }
        }

        public MonS3APIDataMain APIDataMain
        {
            get
            {
                return this.aPIDataMain;
            }
            set
            {
                this.aPIDataMain = value;
            }
        }

        public MonS3APIDataProgram APIDataProgram
        {
            get
            {
                return this.aPIDataProgram;
            }
            set
            {
                this.aPIDataProgram = value;
            }
        }

        public MonS3APIDataAgenda APIDataAgenda
        {
            get
            {
                return this.aPIDataAgenda;
            }
            set
            {
                this.aPIDataAgenda = value;
            }
        }

        public MonS3APIYear APIYear
        {
            get
            {
                return this.aPIYear;
            }
            set
            {
                this.aPIYear = value;
            }
        }


        #endregion
        #region Method -----------------
        public void DisconnectData()
        {
            if (this.APIDataAgenda != null)
            {
                this.APIDataAgenda.DisconnectData();
            }
            if (this.APIDataProgram != null)
            {
                this.APIDataProgram.DisconnectData();
            }
        }
        public void ConnectData()
        {
            try
            {
                if (this.APIDataAgenda != null)
                {
                    this.APIDataAgenda.ConnectData();
                }
            }
            catch (MonS3APIException ex)
            {
                if (ex.ExceptionType != MonS3APIExceptionType.AlreadyConnected)
                {
                    throw ex;
                }
            }
            try
            {
                if (this.APIDataProgram != null)
                {
                    this.APIDataProgram.ConnectData();
                }
            }
            catch (MonS3APIException ex)
            {
                if (ex.ExceptionType != MonS3APIExceptionType.AlreadyConnected)
                {
                    throw ex;
                }
            }
        }
        #endregion ---------------------


    }
}
