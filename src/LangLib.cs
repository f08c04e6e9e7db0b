/*
 * Looks up screen captions in a key=value language file beside the executable. The file is loaded
 * on the first call and kept for the life of the process. A null or unknown key is returned
 * unchanged.
 */
using System;
using System.Collections;
using System.IO;

namespace TrackManage_v_1_0
{
    // 화면 문자열 : 실행파일 옆의 key=value 파일
    public class LangLib
    {
        public static string STR_LANG_FILE = "TrackManage.lang";

        private static Hashtable htCaption = null;

        public static string getCaption( string v_strKey )
        {
            if ( htCaption == null )
            {
                htCaption = FrmMain.readKeyValueFile( FrmMain.getAppFilePath( STR_LANG_FILE ) );
            }
            if ( v_strKey != null && htCaption.ContainsKey( v_strKey ) )
            {
                return (string)htCaption[v_strKey];
            }
            return v_strKey;
        }
    }
}
