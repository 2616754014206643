/*
 * Shared static helpers. init must run first, because it creates the random source and texture
 * registry used by getRandomNumber, getRandomInt, Shuffle and addTexture. The other helpers cover
 * epoch timestamps, line-ending trimming, JSON save, load and merge via MiniJSON, MD5 hex and hash
 * groups, bounce-in scale tweens, and greedy word-wrapping of labels to a width.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

public static class Utils{
    static RandomNumbers randomNumbers;
    static int theOrder;
    static Dictionary<string,int> loadedTextures;
    
    public static void init(){
        randomNumbers = new RandomNumbers();
        theOrder = 0;
        
        loadedTextures = new Dictionary<string, int>();
    }
    
    /// <summary>
    /// The key includes the size, for example "A_icon-64x64". When a key has been seen before, the
    /// atlas load is skipped, so a different texture with the same name and size is not loaded.
    /// </summary>
    public static string addTexture(string str, Texture2D tex){
        int width = tex.width;
        int height = tex.height;

        string textureName = "A_"+str+"-"+width+"x"+height;

        if(loadedTextures.ContainsKey(textureName)){
            return textureName;
        }

        loadedTextures.Add(textureName,1);

        Futile.atlasManager.LoadAtlasFromTexture(textureName,tex);

        return textureName;
    }

    public static double getTimestamp(){
        // Returns fractional seconds since the Unix epoch, measured from the current UTC time.
        TimeSpan t = (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0));
        double secondsSinceEpoch = t.TotalSeconds;
        
        return secondsSinceEpoch;
    }

    public static double getRandomNumber(){
        // Keeps the low 28 bits and divides by 0xFFFFFFF (2^28 − 1), giving 0.0 to 1.0 inclusive.
        // All bits set gives exactly 1.0.
        long bits = (long)randomNumbers.next() & 0xFFFFFFF;
       
        double fraction = (double)bits/0xFFFFFFF;

        return fraction;
    }

    public static string TRIM_EOL(string text){
        // Strips only whole copies of Environment.NewLine from the end. A lone trailing "\r", as
        // left by splitting CRLF text on '\n', does not match and stays.
        while(text.EndsWith(Environment.NewLine)){
            text = text.Substring(0,text.Length-Environment.NewLine.Length);
        }
        return text;
    }

    public static void log_dict(Dictionary<string,object> dict){

        string result = string.Empty;

        foreach(KeyValuePair<string, object> entry in dict){
            result += "      KEY ["+entry.Key+"] = ("+entry.Value+")\n";
        }

        Debug.Log(result);
    }
    
    public static void save_json(Dictionary<string,object> gameData,string path){
        string jsonString = MiniJSON.Json.Serialize(gameData);

        // Overwrites any existing file; WriteLine adds a trailing newline after the JSON.
        using(StreamWriter w = new System.IO.StreamWriter(path)){
            w.WriteLine(jsonString);
        }
    }


    public static bool file_exists(string path){
        if(System.IO.File.Exists(path) == false)
        {
            return false;
		}

        return true;
    }

    public static string get_save_path(string fileName){
        return Application.persistentDataPath + "/"+fileName;
    }

    public static Dictionary<string,object> merge_dict(Dictionary<string,object> to,Dictionary<string,object> source){

        IEnumerator<KeyValuePair<string, object>> it = source.GetEnumerator();
        
        while(it.MoveNext())
        {
            KeyValuePair<string, object> pair = it.Current;
            // On a key clash the source value wins. `to` is changed in place and also returned.
            to[pair.Key] = pair.Value;
        }

        return to;
    }
    
    public static Dictionary<string,object> parse_json(string theString){
        // The `as` cast gives null when the JSON is not an object.
        Dictionary<string,object> dict = MiniJSON.Json.Deserialize(theString) as Dictionary<string,object>;

        return dict;
    }

    public static Dictionary<string,object> load_json(string path){
        if(System.IO.File.Exists(path) == false)
        {
            return null;
        }

        // Open the file to read from.
        using (StreamReader sr = new System.IO.StreamReader(path))
        {
            // Read the stream as a string.
            string theString = sr.ReadToEnd();
            
            Dictionary<string,object> dict = parse_json(theString);
            
            return dict;
        }
    }


    /// <summary>
    /// When no dictionary is loaded, finalData comes back unchanged. Otherwise loaded keys
    /// overwrite the entries already in finalData.
    /// </summary>
    public static Dictionary<string,object> load_into(Dictionary<string,object> finalData, string path){
        object thedata = load_json(path);

        if(thedata != null){
            finalData = merge_dict(finalData,(Dictionary<string,object>)thedata);
        }
        
        return finalData;
    }


    public static int get_hash_group(string input)
    {
        UTF8Encoding oUTF8Encoding = new UTF8Encoding();
        //Convert input string into a byte array and 
        //create a MD5 hash crypto service provider.
        byte[] bInput = oUTF8Encoding.GetBytes(input);
        MD5CryptoServiceProvider MD5 = new MD5CryptoServiceProvider();

        byte[] np = MD5.ComputeHash(bInput);
        
        // Takes the second-to-last of the 16 hash bytes and keeps its low two bits, giving a group
        // from 0 to 3.
        byte p0 = np[np.Length-2];
        
        String hex = Convert.ToString(p0,16);
        
        int RETVAL = p0 &3;
        
        return RETVAL;
    }
    

    public static string get_md5(string input)
    {
        UTF8Encoding oUTF8Encoding = new UTF8Encoding();
        //Convert input string into a byte array and 
        //create a MD5 hash crypto service provider.
        byte[] bInput = oUTF8Encoding.GetBytes(input);
        MD5CryptoServiceProvider MD5 = new MD5CryptoServiceProvider();

        byte[] np = MD5.ComputeHash(bInput);
        
        string poh = string.Empty;
        
        for(int q = 0; q != np.Length; q++){
            // Each byte becomes two lowercase hex digits, so the 16 bytes make 32 characters and
            // the final PadLeft adds nothing.
            poh += Convert.ToString(np[q],16).PadLeft(2,'0');
        }

        get_hash_group(input);

        return poh.PadLeft(32,'0');
    }

    public static void grow_size(FNode target,float scaleSmall){
        target.isVisible = true;
        // Starts at 1.5 times the target scale and bounces down over 0.5 s. For example,
        // scaleSmall 1 goes from 1.5 to 1.
        target.scale = scaleSmall*1.5f;
        
        TweenConfig tc = new TweenConfig().floatProp("scale",scaleSmall,false);
        
        tc.setEaseType(EaseType.BounceOut);
        
        Go.to(target,0.5f,tc);
    }

    /// <summary>
    /// The first tween runs for `time`. When it completes, the target jumps to 1.5 times
    /// scaleSmall, becomes visible, and bounces back to scaleSmall while alpha tweens to 1 over 0.5
    /// s.
    /// </summary>
    public static void delayed_grow(FContainer target,float scaleSmall,float time){
        
        TweenConfig tc = new TweenConfig()
            .floatProp("scale",scaleSmall,false);
        
        tc.setEaseType(EaseType.BounceOut);
        
        tc.onComplete(t =>
        {
            target.scale = 1.5f*scaleSmall;
            target.isVisible = true;
            
            TweenConfig tc2 = new TweenConfig()
                .floatProp("scale",scaleSmall,false);
            
            tc2.floatProp("alpha",1.0f,false);

            tc2.setEaseType(EaseType.BounceOut);
            Go.to(target,0.5f,tc2);
        });
        
        Go.to(target,time,tc);
    }


    /// <summary>
    /// Greedy word wrap: each candidate line is measured by setting it on the label, and a break
    /// goes before any word that would exceed maxWidth. A single word wider than maxWidth stays
    /// unbroken on its own line. Text is split only on spaces. The label is left holding the last
    /// candidate, so callers assign the returned text back to it.
    /// </summary>
    public static string process_text(FLabel label,float maxWidth){
        string theText = label.text;

        string finalText = string.Empty;
        string cachedText = string.Empty;

        label.text = string.Empty;

        foreach(string word in theText.Split(' ')){
            string candidateLine = cachedText;
            if(candidateLine.Length > 0)
                candidateLine += " ";

            candidateLine += word;

            label.text = candidateLine;

            // textRect width is unscaled, so it is multiplied by the label's scale before
            // comparing.
            float lineWidth = label.textRect.width * label.scale;
            
            if(lineWidth > maxWidth && cachedText.Length > 0){
                finalText += cachedText +"\n";
                cachedText = word;
            }else{
                cachedText = candidateLine;
            }
        }

        finalText += cachedText;

        return finalText;
    }

    public static int getRandomInt(){
        return (int)randomNumbers.next();
    }

    public static void randomSort<T>(List<T> list){
        list.Shuffle();
        
    }

    public static void Shuffle<T>(this List<T> list)
    {
        for(int i = list.Count - 1; i > 0; i--){
            // Fisher–Yates: from the end backwards, each position swaps with an index from 0 to i,
            // chosen by next() modulo i + 1.
            int j = (int)(randomNumbers.next() % (uint)(i + 1));
            T t = list[i];
            list[i] = list[j];
            list[j] = t;
        }
        
    }
    
    static int RandomComparison<T>(T a,T b) {
        // Gives -1 or 1, never 0.
        return randomNumbers.next() % 2 == 0 ? -1 : 1;
    }

}
