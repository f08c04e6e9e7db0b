/*
 * Lists the five answers a message box can return, numbered zero to four.
 */
namespace TrackManage_v_1_0 {
    
    
    public enum MsgBoxResult : int {
        
        Yes = 0,
        
        YesToAll = 1,
        
        No = 2,
        
        NoToAll = 3,
        
        Cancel = 4,
    }
}
