/*
 * File helpers that catch every exception: the save and append methods report failure only as
 * false, and saveLog fails silently.
 */
using System;
using System.IO;

namespace TrackManage_v_1_0
{
    public class LibIO
    {
        public static string STR_LOG_FILE = "TrackManage.log";

        public static bool saveDataToFile( string v_strFullFN, string v_strData )
        {
            try
            {
                File.WriteAllText( v_strFullFN, v_strData );
                return true;
            }
            catch
            {
            }
            return false;
        }

        public static bool appendDataToFile( string v_strFullFN, string v_strData )
        {
            try
            {
                File.AppendAllText( v_strFullFN, v_strData );
                return true;
            }
            catch
            {
            }
            return false;
        }

        // 로그파일에 시간과 함께 한줄 추가
        public static void saveLog( string v_strLog )
        {
            try
            {
                // Each line is prefixed with local time in yyyy/MM/dd HH:mm:ss form and appended
                // to the log in the executable's folder.
                File.AppendAllText( FrmMain.getAppFilePath( STR_LOG_FILE ),
                    DateTime.Now.ToString( "yyyy/MM/dd HH:mm:ss" ) + " " + v_strLog + Environment.NewLine );
            }
            catch
            {
            }
        }
    }
}
