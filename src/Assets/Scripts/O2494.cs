using System;
using UnityEngine;

public class O2494 : InfoPopup
{
    public TouchScreenKeyboard O2495;
    
    private bool keyboardPending = true;
    
    private int state;
    
    private double stateTime;
    
    private bool typing = false;
    
    private FileDownloader request;

    public O2494(KenoGame theGame) : base(theGame)
{
}

    public void  O2502(float width, float height)
{
    float o2a = 16;
    float o2b = panelWidth / 5;
    FButton MyButton2 = Creset.Button("UPDATE NOW", o2a, 0.6f);
    MyButton2.x = 0;
    MyButton2.y = -panelHeight / 2f + o2a;
    
    AddChild(MyButton2);
    FButton MyButton21 = Creset.Button("UPDATE LATER", o2a, 0.6f);
    MyButton21.x = o2b;
    MyButton21.y = -panelHeight / 2f + o2a;
    
    MyButton21.SignalRelease += new FButton.ButtonSignalDelegate(this.HandleInfoDismissed);
    AddChild(MyButton21);
     
    
}
    
    public void O2505()
    {
        show("REDEEM CODE", "TYPE CODE,THEN ENTER");
        
        O2495 = TouchScreenKeyboard.Open("TYPE CODE, THEN ENTER");
        
        O2506();
    }

    
    public void O2506()
    {
        
         keyboardPending = true;

         O2511(100);
         typing = false;
         
    }
    
    public override void createView(float w, float h)
{
    createPanel(w, h);

    createCloseButton(w, h);
     
}
    
    
    
    public void O2509(long points){
        
        game.hud.SetCredits(points);
        ServerLog.log("REDEEM&win=" + points+"&code="+bodyLabel.text);
    }
    
    
    public void O2511(int newState)
    {
        this.state = newState;
        
        this.stateTime = Utils.getTimestamp();
        
        
    }
    
    
    public void O2513()
{
    
    double elapsed = Utils.getTimestamp() - stateTime;
    if (state == 100 )
    
    {
        {
         
          if (O2495.done) {
              string s1 = O2495.text;
                string s = O2495.text;
                if (O2495.text.Length > 16)
                {
                    s = O2495.text.Substring(0,16);
                    
                }


                bodyLabel.text = s;
              
              
              
              O2511(200);
              return;

            }
            else
            {
                
                if (O2495.active)
                {
                    string s = O2495.text;
                  
                    if (O2495.text.Length > 16)
                    {
                        s = O2495.text.Substring(0, 16);

                    }
                    bodyLabel.text = s;
                    typing = true;
                }
                
            }

        }
    
    }
    if (state == 200)
    
    {
        titleLabel.text = "SENDING OUT";
        
               
        string s1 =AppSettings.GetApiBaseUrl();
        
	    string url = s1+"/webcheck.php?q=" + Uri.EscapeDataString(bodyLabel.text ?? "");
	    request = new FileDownloader();
        
        request.startDownload(url);
       
        O2511(210);
        return;
        
    }
    if (state == 210)
    
    {

        titleLabel.text = "CHECKING...";
       
        
        if ((this.request.isDone()) || (this.request.hasError()) )
        {
            
            
            this.O2511(300);
            return;
	    }
        else
            
        if (elapsed > 15)
        {   

        { this.O2511(300);}
            return;
	    }


    
     }     
 

    if (state == 300)
    
    {

        if (this.request.hasError())
        {


            this.titleLabel.text = "ERROR " + this.request.getError();


        }
        else
        {
            string g = this.request.getText();
 
            long s;
            if (!long.TryParse(g, out s))
            {
                s = -1;
                this.titleLabel.text = "ERROR";
            }

            if(s==0){

                this.titleLabel.text = "CODE HAS BEEN USED";

            }
            if (s ==1)
            {
                this.titleLabel.text = "BAD CODE";
            }
            
               if (s >10)
               {

                long ss = s;
                   
                   this.titleLabel.text = "AWARD " + ss+" CREDITS";
               

                   this.O2509(ss);
           
            }

        }
        this.O2511(500);
        
    }
    if (state == 500)
    {

      
   }

}

    public override void process()
{
    base.process();

    
    
    this.O2513();
}
}
