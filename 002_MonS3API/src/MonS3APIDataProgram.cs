using System;

namespace MonS3API
{
    public class MonS3APIDataProgram : MonS3APIDataBase
    {
        public MonS3APIDataProgram(MonS3APIDataMain parent, byte[] objectGUID)
            : base(parent, objectGUID)
        {
        }

        public MonS3APILoginInformation GetLoginInformation()
        {
            _MonS3APIParser parser = _CreateParser("ProgramGetLoginInformation");
            parser.Call();
            return (MonS3APILoginInformation)parser.GetByte();
        }

        /// <summary>
        /// The window handle is sent as Int64 or Int to match the process pointer size.
        /// </summary>
        public string LoginDialog(IntPtr parentForm)
        {
            _MonS3APIParser parser = _CreateParser("ProgramLoginDialog");
            if (Environment.Is64BitProcess)
                parser.AddInt64(parentForm.ToInt64());
            else
                parser.AddInt(parentForm.ToInt32());
            parser.Call();
            string guid = parser.GetStr();

            return guid;
        }

        /// <summary>
        /// Sends the password and returns the string the native side gives back.
        /// </summary>
        public string TranslatePassword(string Password)
        {
            _MonS3APIParser parser = _CreateParser("ProgramTranslatePassword");
            parser.AddStr(Password);
            parser.Call();
            string translated = parser.GetStr();

            return translated;
        }

        /// <summary>
        /// Returns the native success flag rather than throwing on a wrong password.
        /// </summary>
        public bool Login(string Password)
        {
            _MonS3APIParser parser = _CreateParser("ProgramLogin");
            parser.AddStr(Password);
            parser.Call();
            bool ret = parser.GetBool();

            return ret;
        }

        public void Logout()
        {
            _MonS3APIParser parser = _CreateParser("ProgramLogout");
            parser.Call();
        }

		public MonS3APIUserInfo GetUserInfo()
		{
            _MonS3APIParser parser = _CreateParser("ProgramGetUserInformation");
            parser.Call();
            string Name = parser.GetStr();
            int UserID = parser.GetInt();
            string EMail = parser.GetStr();
            string UserGroup = parser.GetStr();
            string UserGroupID = parser.GetStr();

            return new MonS3APIUserInfo(Name, UserID, EMail, UserGroup, UserGroupID );
        }

        public MonS3APIUserRightList GetUserRights()
        {
            _MonS3APIParser parser = _CreateParser("ProgramGetUserRights");
            parser.Call();

            uint count = parser.GetArray();
            MonS3APIUserRightList list = new MonS3APIUserRightList();
            list.Capacity = (int)count;
            for (int i = 0; i < count; i++)
            {
                string right = parser.GetStr();
                string group = parser.GetStr();
                MonS3APIUserRight ur = new MonS3APIUserRight(right, group);
                list.Add(ur);
            }
            return list;
        }
        
        public MonS3APIAgendaList GetListAgend()
        {
            _MonS3APIParser parser = _CreateParser("ProgramGetListAgend");
            parser.Call();

            uint count = parser.GetArray();
            MonS3APIAgendaList list = new MonS3APIAgendaList();
            list.Capacity = (int)count;
            for(int i=0; i<count; i++)
            {
                MonS3APIAgenda a = _ParseAgendaInfo(parser);
                list.Add(a);
            }
            return list;
        }
        
        public MonS3APIAgenda GetAgendaInfo(string agendaExt)
        {
            _MonS3APIParser parser = _CreateParser("ProgramGetAgendaInfo");
            parser.AddStr(agendaExt);
            parser.Call();

            return _ParseAgendaInfo(parser);
        }




    }
}
