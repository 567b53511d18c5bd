/*
 * Plain holder of a data path, setting and log file names, a timestamp and an encoding.
 */
using System;
using System.Text;


namespace ytstest
{
    class drowLog
    {
        public string dataPath;
        public string settingFile;
        public string logFile;         //ログファイル名
        public string fileName;
        public DateTime dt;
        public System.Text.Encoding enc;
    }
}
