using UnityEngine;
using System;
using System.Collections.Generic;

public class AdvertLoader{
    public FileDownloader downloader;
    JsonStore indexStore;
    
    List<string> theAdverts = new List<string>();
    List<string> theAdvertLinks = new List<string>();

    public AdvertLoader(){
        indexStore = new JsonStore();

        indexStore.setLong("INDEX",0);

        indexStore.init("ADVERTDATA","popupadvertindex.txt",null);

        downloader = new FileDownloader();
        
        string DATAPATH = AppSettings.GetApiBaseUrl();
        
        downloader.startDownload(DATAPATH+"/popup.txt");
    }

    public void fillAdData(string FILE){
        string[] adlist = FILE.Split('\n');

        int ABUF = 0;
        

        foreach(string ss in adlist){
            string T1 = Utils.TRIM_EOL(ss);
            
            string[] parts = T1.Split('|');
            
            if(parts.Length != 4){
                continue;
            }
            
            string strText = parts[0];
            string strAddress = parts[1];
            
            ABUF++;

            string finalText = strText.Replace("\\n",Environment.NewLine);
            strText = finalText;
            
            theAdverts.Add(strText);
            theAdvertLinks.Add(strAddress);
        }

    }

    public string getNextAdvert(){
        bool CONN = isReady();
        if(CONN == false){
            return null;
        }

        string fromFile = downloader.getText();

        fillAdData(fromFile);

        int countAds = theAdverts.Count;

        if(countAds == 0)
            return null;

        long AD_INDEX = indexStore.getLong("INDEX");

        if(AD_INDEX >= countAds){
            AD_INDEX = 0;
        }
        
        string getText = theAdverts[(int)AD_INDEX];
        string getLink = theAdvertLinks[(int)AD_INDEX];

        string RETURNVALUE = getText +"|"+getLink;

        AD_INDEX++;

        if(AD_INDEX >= countAds){
            AD_INDEX = 0;
        }

        indexStore.setLong("INDEX",AD_INDEX);
        indexStore.save();

        return RETURNVALUE;
    }
    
    public bool isReady(){
        if ((downloader != null) && (downloader.isDone()))
        {
            if (downloader.hasError() == false)
            {
                return true;
            }
        }
        
        return false;
    }

    public void checkDownload(){

        if (downloader != null)
        {
            if(downloader.isDone())
            {
                if (downloader.hasError() == false)
                {
                    // done loading, read it out to a string
                    string fromFile = downloader.getText();

                    fillAdData(fromFile);
                }

                downloader = null;
            }
        }
    }
}
