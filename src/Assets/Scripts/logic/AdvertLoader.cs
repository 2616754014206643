/*
 * Downloads a text list of pop-up adverts when it is constructed and hands them out one at a time
 * in rotation, keeping the next position in a persisted JsonStore under "INDEX". Each downloaded
 * line must have exactly four pipe-separated fields, of which only the first two (text and link)
 * are kept. getNextAdvert reads the downloaded text, returns a "text|link" string and saves the
 * advanced index, wrapping it to zero. It returns null until the download has finished without
 * error.
 */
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
        
        string apiBaseUrl = AppSettings.GetApiBaseUrl();
        
        downloader.startDownload(apiBaseUrl+"/popup.txt");
    }

    /// <summary>
    /// Appends to both lists in step, so the same index in theAdverts and theAdvertLinks always
    /// refers to the same advert.
    /// </summary>
    public void fillAdData(string fileText){
        string[] adlist = fileText.Split('\n');

        int adCount = 0;
        

        foreach(string line in adlist){
            string trimmedLine = Utils.TRIM_EOL(line);
            
            string[] parts = trimmedLine.Split('|');
            
            // Lines with any other field count, including blank lines, are skipped. For example,
            // "Hi|url|a|b" keeps "Hi" and "url".
            if(parts.Length != 4){
                continue;
            }
            
            string strText = parts[0];
            string strAddress = parts[1];
            
            adCount++;

            // Turns literal backslash-n pairs in the advert text into real line breaks.
            strText = strText.Replace("\\n",Environment.NewLine);
            
            theAdverts.Add(strText);
            theAdvertLinks.Add(strAddress);
        }

    }

    public string getNextAdvert(){
        bool ready = isReady();
        if(ready == false){
            return null;
        }

        string fromFile = downloader.getText();

        fillAdData(fromFile);

        int countAds = theAdverts.Count;

        if(countAds == 0)
            return null;

        // The stored index can be past the end if the list got shorter, so it restarts at 0. With
        // 3 adverts, a stored index of 2 returns the third advert and saves 0 for next time.
        long adIndex = indexStore.getLong("INDEX");

        if(adIndex >= countAds){
            adIndex = 0;
        }
        
        string adText = theAdverts[(int)adIndex];
        string adLink = theAdvertLinks[(int)adIndex];

        string advert = adText +"|"+adLink;

        adIndex++;

        if(adIndex >= countAds){
            adIndex = 0;
        }

        // Saved after every advert handed out, so the rotation carries on across runs.
        indexStore.setLong("INDEX",adIndex);
        indexStore.save();

        return advert;
    }
    
    /// <summary>
    /// False while the downloader is null or unfinished, and also when it finished with an error.
    /// </summary>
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

    /// <summary>
    /// Parses a finished download once and then drops the downloader, whether or not it succeeded.
    /// After that, isReady stays false.
    /// </summary>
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
