/*
 * Wraps a Unity WWW request: it starts a fetch, reports completion and error state, and decodes
 * the response bytes with the platform's default text encoding.
 */
using UnityEngine;
using System.Text;

public class FileDownloader{

	private WWW downloadFile;
	private double startTime;
	private double checkTime;
	
	public FileDownloader(){
	}
	
	public void startDownload(string fileURL){
		startTime = Utils.getTimestamp();
		checkTime = startTime;
		downloadFile = new WWW(fileURL);
	}

	public bool isDone(){
		// On the web player this always reports not done, so callers that wait on isDone never go
		// further there.
		if(Application.isWebPlayer){
			return false;
		}
		
        if (downloadFile == null)
        {
            return false;
        }

        // checkTime is taken only on the first poll after startDownload; this class never reads
        // it.
        if (checkTime == startTime)
        {
            checkTime = Utils.getTimestamp();
        }

		return downloadFile.isDone;
	}

	/// <summary>
	/// startDownload must have run first, since this reads downloadFile directly.
	/// </summary>
	public bool hasError(){
		if (downloadFile.error == null){
			return false;
		}else{
			return true;
		}
	}

	public string getError(){
		return downloadFile.error;
	}

	public string getText(){
		if (hasError() == false){
			string theString = System.Text.Encoding.Default.GetString(downloadFile.bytes);
			return theString;
		}else{
			return null;
		}
	}
}
