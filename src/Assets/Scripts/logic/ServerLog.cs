/*
 * Sends analytics as GET requests. Each message is appended to a base URL that carries the app
 * identifier, an MD5 of the device identifier, a hash group and the cohort. A request is created
 * and not awaited; only on the web player is its error read back, straight away. logDeviceInfo
 * sends device and screen properties to the server. getDeviceReport formats the same kind of data
 * for the debug log. reset turns logging back on and restores the placeholder cohort.
 */
using UnityEngine;
using System.Collections;

public class ServerLog{
    public ServerLog() {
    }

    static bool loggingEnabled = true;

    public static string cohort = "???";

    public static void reset(){
        loggingEnabled = true;

        cohort = "???";
    }

    public static void logDeviceInfo(){

        string info = string.Empty;

        info += "INFO";
        
        // System values are URL-escaped because they go straight into the query string; the screen
        // sizes below are plain numbers.
        info += "&model=" + WWW.EscapeURL(SystemInfo.deviceModel);
        
        info += "&dname=" + WWW.EscapeURL(SystemInfo.deviceName);
        
        info += "&dtype=" + WWW.EscapeURL(SystemInfo.deviceType+"");
        
        info += "&os=" + WWW.EscapeURL(SystemInfo.operatingSystem);
        
        info += "&mem=" + WWW.EscapeURL(""+SystemInfo.systemMemorySize);
        
        info += "&pCount=" + WWW.EscapeURL(""+SystemInfo.processorCount);
        
        info += "&pType=" + WWW.EscapeURL(SystemInfo.processorType);
        
        info += "&gfxMemSize=" + WWW.EscapeURL(""+SystemInfo.graphicsMemorySize);
        
        info += "&gfxFillRate=" + WWW.EscapeURL(""+SystemInfo.graphicsPixelFillrate);
        
        info += "&pixelSize="+Futile.screen.pixelWidth+","+Futile.screen.pixelHeight;
        
        info += "&pointSize="+Futile.screen.width+","+Futile.screen.height;
        
        info += "&resScale="+Futile.resourceScale;

        log(info);
    }

    public static string getBaseUrl(){
        string theUID = Utils.get_md5(SystemInfo.deviceUniqueIdentifier);

        int caseGroup = DeviceInfo.getHashGroup();

        // The URL ends with "&mz=", so the message follows it directly. For example,
        // log("INFO&model=X") yields "...&mz=INFO&model=X", which makes the keys inside the
        // message separate query parameters.
        string str = AppSettings.ServerUrl + "/u.txt" + "?m=" + AppSettings.AppIdentifier + "&cid=" + theUID + "&grp="+caseGroup+"&coh="+cohort+"&mz=";

        return str;
    }

    public static string getDeviceReport(){
        string report = string.Empty;

        string theUID = Utils.get_md5(SystemInfo.deviceUniqueIdentifier);

        int caseGroup = DeviceInfo.getHashGroup();

        // The report contains the raw device identifier; the log URL carries only its MD5.
        report += "UNIQUE DEVICE ID = "+SystemInfo.deviceUniqueIdentifier+"\n";
        
        report += "MD5              = "+theUID+"\n";

        report += "CASE GROUP       = "+caseGroup+"\n";
        
        report += "DEVICE MODEL     = "+SystemInfo.deviceModel+"\n";
        
        report += "DEVICE NAME      = "+SystemInfo.deviceName+"\n";
        
        report += "DEVICE TYPE      = "+SystemInfo.deviceType+"\n";
        
        report += "OS               = "+SystemInfo.operatingSystem+"\n";
        
        report += "MEMORY SIZE      = "+SystemInfo.systemMemorySize+"\n";
        
        report += "PROCESSOR COUNT  = "+SystemInfo.processorCount+"\n";
        
        report += "PROCESSOR TYPE   = "+SystemInfo.processorType+"\n";
        
        report += "GFX MEM SIZE     = "+SystemInfo.graphicsMemorySize+"\n";
        
        report += "GFX FILL RATE    = "+SystemInfo.graphicsPixelFillrate+"\n";

        report += "PIXEL SIZE       = "+Futile.screen.pixelWidth+","+Futile.screen.pixelHeight+"\n";

        report += "WIDTH HEIGHT     = "+Futile.screen.width+","+Futile.screen.height+"\n";

        report += "RES SCALE        = "+Futile.resourceScale+"\n";

        Debug.Log(report);

        return report;
    }
    
    public static void log(string message){
        if(loggingEnabled == false)
            return;

        // Newlines become literal backslash-n so the message stays on one URL line. The message
        // itself is not escaped here, so callers escape any values that need it.
        string escapedMessage = message.Replace("\n","\\n");

        string str = getBaseUrl() + escapedMessage;

        Debug.Log("LOG: " + str);
        
        System.Collections.Hashtable clientHeader = new System.Collections.Hashtable();
        
        if(Application.isWebPlayer == false)
        {	
            // The custom User-Agent header is sent only outside the web player.
            clientHeader.Add("User-Agent", "rs");

    	    new WWW(str,null, clientHeader);
        }else{
    		WWW request = new WWW(str);
    		Debug.Log("ERROR : "+request.error);
        }
    }
}
