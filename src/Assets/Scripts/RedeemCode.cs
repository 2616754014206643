using System;
using UnityEngine;

public class RedeemCode : InfoPopup
{
    public TouchScreenKeyboard keyboard;
    
    private bool keyboardPending = true;
    
    private int state;
    
    private double stateTime;
    
    private bool typing = false;
    
    private FileDownloader request;

    public RedeemCode(KenoGame theGame) : base(theGame)
{
}

    public void  createUpdateButtons(float width, float height)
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
    
    public void startRedeem()
    {
        show("REDEEM CODE", "TYPE CODE,THEN ENTER");
        
        keyboard = TouchScreenKeyboard.Open("TYPE CODE, THEN ENTER");
        
        waitForCode();
    }

    
    public void waitForCode()
    {
        
         keyboardPending = true;

         setState(100);
         typing = false;
         
    }
    
    public override void createView(float w, float h)
{
    createPanel(w, h);

    createCloseButton(w, h);
     
}
    
    
    
    public void award(long points){
        
        game.playingField.SetCredits(points);
        ServerLog.log("REDEEM&win=" + points+"&code="+bodyLabel.text);
    }
    
    
    public void setState(int newState)
    {
        this.state = newState;
        
        this.stateTime = Utils.getTimestamp();
        
        
    }
    
    
    public void processState()
{
    
    double elapsed = Utils.getTimestamp() - stateTime;
    if (state == 100 )
    
    {
        {
         
          if (keyboard.done) {
              string s1 = keyboard.text;
                string s = keyboard.text;
                if (keyboard.text.Length > 16)
                {
                    s = keyboard.text.Substring(0,16);
                    
                }


                bodyLabel.text = s;
              
              
              
              setState(200);
              return;

            }
            else
            {
                
                if (keyboard.active)
                {
                    string s = keyboard.text;
                  
                    if (keyboard.text.Length > 16)
                    {
                        s = keyboard.text.Substring(0, 16);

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
       
        setState(210);
        return;
        
    }
    if (state == 210)
    
    {

        titleLabel.text = "CHECKING...";
       
        
        if ((this.request.isDone()) || (this.request.hasError()) )
        {
            
            
            this.setState(300);
            return;
	    }
        else
            
        if (elapsed > 15)
        {   

        { this.setState(300);}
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
               

                   this.award(ss);
           
            }

        }
        this.setState(500);
        
    }
    if (state == 500)
    {

      
   }

}

    public override void process()
{
    base.process();

    
    
    this.processState();
}
}
