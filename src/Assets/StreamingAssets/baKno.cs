/*
 * Connects to an application store's authorization service through a native library named "baKno"
 * and shows the outcome as text on a GUIText. CheckApplication connects and turns the returned
 * integer code into a message. UpdateStatus reads the current status the same way. The event and
 * disconnect methods pass straight through to the library. Every method is private, and no Unity
 * callback calls them here.
 */
using UnityEngine;

public class baKno : MonoBehaviour
{
    /// <summary>
    /// Both CheckApplication and UpdateStatus write to this without a null check, so it must be
    /// assigned, for example in the Inspector, before either runs.
    /// </summary>
    public GUIText thetext;

    /// <summary>
    /// Each extern binds to an export of the native "baKno" library, resolved on first call; if the
    /// library is absent, that call throws DllNotFoundException.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("baKno")]
    private static extern int ConnectToIntelADP( uint l1, uint l2, uint l3, uint l4, string bkid);
    [System.Runtime.InteropServices.DllImport("baKno")]
    private static extern int GetIntelADPStatus();
    [System.Runtime.InteropServices.DllImport("baKno")]
    private static extern int BeginIntelEvent();
            [System.Runtime.InteropServices.DllImport("baKno")]
    private static extern int EndIntelEvent();
    [System.Runtime.InteropServices.DllImport("baKno")]
    private static extern void DisconnectFromIntel();
    
    private void CheckApplication() {
        int result;
        
        result = baKno.ConnectToIntelADP( 0x11111111, 0x11111111, 0x11111111, 0x11111111, "11111111-1111-1111-1111-111111111111"); 

        switch( result )
        {
            // Codes 0 and 5 both count as authorized at connect time.
            case 0 :
            case 5 :
                thetext.text = "Authorized Application";
                break;
            // The general message is set first so unlisted codes keep it, and each if overwrites
            // it for its own code. For example, 3 ends as "Error: Incompatible version.", while 9
            // keeps the general text. Only non-authorized codes reach Debug.Log.
            default:
                thetext.text = "General failure initializing the application.";
                if( result == -1 ) thetext.text = "Failure communicating with the Application Store.";
                if( result == 1 )  thetext.text = "General failure initializing the application.";
                if( result == 2 )  thetext.text = "Error: The Client Agent is not available.";
                if( result == 3 )  thetext.text = "Error: Incompatible version.";
                if( result == 4 )  thetext.text = "Error: Communication data too big.";
                if( result == 6 )  thetext.text = "Error: Application is not authorized to run.";
                if( result == 7 )  thetext.text = "Error: Authorization token could not be refreshed.";
                if( result == 8 )  thetext.text = "Error: No application begin event.";
                if( result == -10 )  thetext.text = "Error: The baKno ID is invalid.";

                Debug.Log(result);

                break;
        }       
    }

    private void UpdateStatus() {
        int result;
        result = baKno.GetIntelADPStatus();

        switch( result )
        {
            case 5 : 
                thetext.text = "Authorized Application";
                break;
            default:
                thetext.text = "General failure updating the application status.";
                if( result == 6 )    thetext.text = "Error: Application is not authorized to run.";
                if( result == 7 )    thetext.text = "Error: Authorization token could not be refreshed.";
                break;
        }       
    }
    
    /// <summary>
    /// These three calls discard the native return codes, so a failure in them shows nothing on
    /// screen.
    /// </summary>
    private void DisconnectFromStore() { baKno.DisconnectFromIntel();   }

    private void StartEvent() { baKno.BeginIntelEvent(); }

    private void FinishEvent() { baKno.EndIntelEvent(); }
}
