/*
 * Holds four string values behind plain get/set properties, with no other logic; each property
 * reads and writes its own private field, and all of them stay null until a caller assigns them.
 */
using System;

namespace AndroidSevice.Model
{
    /// <summary>
    /// No constructor is declared, so the compiler's parameterless one leaves every field null.
    /// </summary>
    public class AutoUpdate
    {
        
		#region Model
        private string _dbname;
		private string _editionname;
		private string _version;
		private string _codeword;
        public string DbName
        {
            set { _dbname = value; }
            get { return _dbname; }
        }
        public string EditionName
        {
            set { _editionname = value; }
            get { return _editionname; }
        }
        public string Version
        {
            set { _version = value; }
            get { return _version; }
        }
        public string CodeWord
        {
            set { _codeword = value; }
            get { return _codeword; }
        }
		#endregion Model

    }
}
