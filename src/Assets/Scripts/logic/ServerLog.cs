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

        int caseGroup = DeviceInfo.getVersion();

        string tu = cohort;

        string str = AppSettings.ServerUrl + "/u.txt" + "?m=" + AppSettings.AppIdentifier + "&cid=" + theUID + "&grp="+caseGroup+"&coh="+tu+"&mz=";

        return str;
    }

    public static string getDeviceReport(){
        string D = string.Empty;

        string theUID = Utils.get_md5(SystemInfo.deviceUniqueIdentifier);

        int caseGroup = DeviceInfo.getVersion();

        D += "UNIQUE DEVICE ID = "+SystemInfo.deviceUniqueIdentifier+"\n";
        
        D += "MD5              = "+theUID+"\n";

        D += "CASE GROUP       = "+caseGroup+"\n";
        
        D += "DEVICE MODEL     = "+SystemInfo.deviceModel+"\n";
        
        D += "DEVICE NAME      = "+SystemInfo.deviceName+"\n";
        
        D += "DEVICE TYPE      = "+SystemInfo.deviceType+"\n";
        
        D += "OS               = "+SystemInfo.operatingSystem+"\n";
        
        D += "MEMORY SIZE      = "+SystemInfo.systemMemorySize+"\n";
        
        D += "PROCESSOR COUNT  = "+SystemInfo.processorCount+"\n";
        
        D += "PROCESSOR TYPE   = "+SystemInfo.processorType+"\n";
        
        D += "GFX MEM SIZE     = "+SystemInfo.graphicsMemorySize+"\n";
        
        D += "GFX FILL RATE    = "+SystemInfo.graphicsPixelFillrate+"\n";

        D += "PIXEL SIZE       = "+Futile.screen.pixelWidth+","+Futile.screen.pixelHeight+"\n";

        D += "WIDTH HEIGHT     = "+Futile.screen.width+","+Futile.screen.height+"\n";

        D += "RES SCALE        = "+Futile.resourceScale+"\n";

        Debug.Log(D);

        return D;
    }
    
    public static void log(string message){
        if(loggingEnabled == false)
            return;

        string ESTRING = message.Replace("\n","\\n");

        string str = getBaseUrl() + ESTRING;

        Debug.Log("LOG: " + str);
        
        System.Collections.Hashtable clientHeader = new System.Collections.Hashtable();
        
        if(Application.isWebPlayer == false)
        {	
            clientHeader.Add("User-Agent", "rs");

    	    new WWW(str,null, clientHeader);
        }else{
    		WWW d = new WWW(str);
    		Debug.Log("ERROR : "+d.error);
        }
    }
}
