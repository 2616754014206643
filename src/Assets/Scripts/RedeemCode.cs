/*
 * Turns a code typed on the touch keyboard into a web check and shows the outcome, adding credits
 * when the reply grants them. process calls processState every frame, and an integer state steps
 * through phases: 100 mirrors keyboard text, 200 starts the request, 210 waits for it, 300 reads
 * the reply, 500 idles. startRedeem opens the popup and keyboard and enters state 100. Before that
 * the state is 0, which no branch handles.
 */
using System;
using UnityEngine;

public class RedeemCode : InfoPopup
{
    public TouchScreenKeyboard keyboard;
    
    private bool keyboardPending = true;
    
    /// <summary>
    /// Current phase of the redeem flow; see processState for the values.
    /// </summary>
    private int state;
    
    /// <summary>
    /// Time of the last state change, so elapsed in processState counts seconds in the current
    /// state.
    /// </summary>
    private double stateTime;
    
    private bool typing = false;
    
    private FileDownloader request;

    public RedeemCode(KenoGame theGame) : base(theGame)
{
}

    public void  createUpdateButtons(float width, float height)
{
    float buttonSize = 16;
    float laterButtonX = panelWidth / 5;
    FButton updateNowButton = Creset.Button("UPDATE NOW", buttonSize, 0.6f);
    updateNowButton.x = 0;
    updateNowButton.y = -panelHeight / 2f + buttonSize;
    
    AddChild(updateNowButton);
    FButton updateLaterButton = Creset.Button("UPDATE LATER", buttonSize, 0.6f);
    updateLaterButton.x = laterButtonX;
    updateLaterButton.y = -panelHeight / 2f + buttonSize;
    
    updateLaterButton.SignalRelease += new FButton.ButtonSignalDelegate(this.HandleInfoDismissed);
    AddChild(updateLaterButton);
     
    
}
    
    /// <summary>
    /// The keyboard must exist before state 100 is set, because processState reads it on the next
    /// frame.
    /// </summary>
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
        
        game.playingField.AddCredits(points);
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
    // While typing, the body label mirrors the keyboard text, cut to its first 16 characters. Once
    // the keyboard is done, the final code is kept and the flow moves to 200.
    if (state == 100 )
    
    {
        {
         
          if (keyboard.done) {
                string code = keyboard.text;
                if (keyboard.text.Length > 16)
                {
                    code = keyboard.text.Substring(0,16);
                    
                }


                bodyLabel.text = code;
              
              
              
              setState(200);
              return;

            }
            else
            {
                
                if (keyboard.active)
                {
                    string code = keyboard.text;
                  
                    if (keyboard.text.Length > 16)
                    {
                        code = keyboard.text.Substring(0, 16);

                    }
                    bodyLabel.text = code;
                    typing = true;
                }
                
            }

        }
    
    }
    // Starts the request and moves straight to 210, so it is sent only once per code.
    if (state == 200)
    
    {
        titleLabel.text = "SENDING OUT";
        
               
        string baseUrl =AppSettings.GetApiBaseUrl();
        
	    // The code is URL-escaped, and a null label text is sent as an empty string.
	    string url = baseUrl+"/webcheck.php?q=" + Uri.EscapeDataString(bodyLabel.text ?? "");
	    request = new FileDownloader();
        
        request.startDownload(url);
       
        setState(210);
        return;
        
    }
    if (state == 210)
    
    {

        titleLabel.text = "CHECKING...";
       
        
        // Moves on as soon as the download finishes or fails. Otherwise it gives up after 15 s in
        // this state and lets state 300 read whatever the request holds.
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
            string response = this.request.getText();
 
            long replyValue;
            // A reply that is not a whole number becomes -1 and shows "ERROR". 0 and 1 get their
            // own messages. A reply of 2 to 10 changes no text, so the title still reads
            // "CHECKING...".
            if (!long.TryParse(response, out replyValue))
            {
                replyValue = -1;
                this.titleLabel.text = "ERROR";
            }

            if(replyValue==0){

                this.titleLabel.text = "CODE HAS BEEN USED";

            }
            if (replyValue ==1)
            {
                this.titleLabel.text = "BAD CODE";
            }
            
               // Only replies above 10 grant credits, e.g. "250" shows "AWARD 250 CREDITS" and
               // adds 250 credits, logged with the code.
               if (replyValue >10)
               {

                   
                   this.titleLabel.text = "AWARD " + replyValue+" CREDITS";
               

                   this.award(replyValue);
           
            }

        }
        // Every outcome ends in state 500, which does nothing until waitForCode is called again.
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
