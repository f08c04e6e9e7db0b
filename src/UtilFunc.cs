/*
 * Walks a form's control tree depth-first and sets each control's Text wherever the language file
 * has an entry for that control's Name.
 */
using System;
using System.Windows.Forms;

namespace TrackManage_v_1_0
{
    public class UtilFunc
    {
        // Form과 모든 Control의 Text를 LangLib에서 가져온다. (Name이 key)
        public static void initUILangFrom( Form v_form )
        {
            setCtrlLang( v_form );
            setCtrlCollectionLang( v_form.Controls );
        }

        public static void setCtrlCollectionLang( Control.ControlCollection v_ctrls )
        {
            foreach ( Control ctrl in v_ctrls )
            {
                setCtrlLang( ctrl );
                setCtrlCollectionLang( ctrl.Controls );
            }
        }

        private static void setCtrlLang( Control v_ctrl )
        {
            string strCaption = LangLib.getCaption( v_ctrl.Name );
            // getCaption returns the key itself when there is no entry, so Text is left alone in
            // that case.
            if ( strCaption != v_ctrl.Name )
            {
                v_ctrl.Text = strCaption;
            }
        }
    }
}
