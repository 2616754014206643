/*
 * Shows an occasional pop-up advert, fetching entries through AdvertLoader and keeping its timing
 * in a JsonStore. tryShow returns false until TIME_TILL_SHOW seconds have passed since the last
 * showing. When it does show an advert, it halves that interval (never below 30 minutes) and saves
 * the show time. Pressing OKAY logs the choice, resets the interval to RESET_TIME and opens the
 * advert link. Declining logs and closes, except that a small random share of declines goes down
 * the accept path instead.
 */
using UnityEngine;
using System;

public class PopupAdvert : ScrollingMenuPanel{
    FLabel textLabel;

    AdvertLoader advertLoader;
    float panelWidth;

    JsonStore settings;

    string advertUrl = string.Empty;
    string advertText = string.Empty;
    
    public PopupAdvert(KenoGame game) : base(game){
        advertLoader = new AdvertLoader();

        settings = new JsonStore();

        // Both defaults are twelve hours, or 43,200 seconds.
        settings.setDouble("RESET_TIME",60*60*12);
        settings.setDouble("LAST_SHOW_TIME",0);
        settings.setDouble("TIME_TILL_SHOW",60*60*12);

        settings.init("POPUPADVERT","popupadvert.txt",null);
    }

    public bool tryShow(){
        advertUrl = string.Empty;
        advertText = string.Empty;
        
        bool forceLive = false;

        double LAST_SHOW_TIME = settings.getDouble("LAST_SHOW_TIME");
        double TIME_TILL_SHOW = settings.getDouble("TIME_TILL_SHOW");
        double RESET_TIME = settings.getDouble("RESET_TIME");

        if(forceLive){
            TIME_TILL_SHOW = 0;
        }

        // Seconds since the last showing. With LAST_SHOW_TIME at 0, the offset is the whole epoch
        // time, so that call is always due.
        double LAST_SHOW_TIME_OFFSET = Utils.getTimestamp() - LAST_SHOW_TIME;

        if(LAST_SHOW_TIME_OFFSET < TIME_TILL_SHOW){
            double timeRemaining = TIME_TILL_SHOW - LAST_SHOW_TIME_OFFSET;

            int remainingSeconds = (int)timeRemaining;
            int hours = remainingSeconds / 3600;
            remainingSeconds -= hours * 3600;
            int minutes = remainingSeconds / 60;
            remainingSeconds -= minutes * 60;

            return false;
        }
        
        // The interval halves each time an advert is due: 12 h, 6 h, 3 h and so on, down to a
        // 30-minute floor. The new value is saved only if an advert is actually displayed.
        TIME_TILL_SHOW /= 2;
        
        double lowerCap = 30*60;
        
        if(TIME_TILL_SHOW < lowerCap){
            TIME_TILL_SHOW = lowerCap;
        }
        
        string advert = advertLoader.getNextAdvert();
        
        // With no advert ready, nothing is saved, so the next call tries again.
        if(advert == null)
            return false;
        
        // Expects the "text|link" pair built by getNextAdvert.
        string[] split = advert.Split('|');
        
        string text = split[0];
        string url = split[1];
        
        advertText = text;
        textLabel.text = text;

        string newText = Utils.process_text(textLabel,panelWidth-16);
        
        textLabel.text = newText;
        
        advertUrl = url;

        LAST_SHOW_TIME = Utils.getTimestamp();

        settings.setDouble("LAST_SHOW_TIME",LAST_SHOW_TIME);
        
        settings.setDouble("TIME_TILL_SHOW",TIME_TILL_SHOW);
        settings.setDouble("RESET_TIME",RESET_TIME);
        
        settings.save();

        // The panel bounces in from scale 1.5 down to 1.
        Utils.grow_size(this,1);
        
        openMenu();
        
        return true;
    }

    public override void createView(float screenWidth, float screenHeight){
        base.createView(screenWidth,screenHeight);

        // The panel is square, with sides 83% of the screen height.
        float size = screenHeight*0.83f;
        
        panelWidth = size;

        x = screenWidth/2;
        y = screenHeight/2;

        FSliceSprite background = createBackground(panelWidth,size);

        background.color = new Color(0.8f,0.0f,0.6f);

        float fontHeight = size/12;

        textLabel = new FLabel("HelveticaStroke","M");

        textLabel.scale = (fontHeight/textLabel.textRect.height)*1;
        textLabel.SetAnchor(0.5f,0.5f);
        textLabel.x = 0;
        textLabel.y = 0 + 1 * fontHeight;

        AddChild(textLabel);

        // Placeholder text; tryShow replaces it before the panel is shown.
        textLabel.text = "VIDEO POKER\n\nVideo Poker is FREE TODAY!\nGet it NOW!";
        
        string newText = Utils.process_text(textLabel,panelWidth-16);

        textLabel.text = newText;

        // The button row is placed upward from the bottom edge: half a font height, 8 points, one
        // font height, then 8 more points. OKAY sits there, and No Thanks sits one font height
        // plus 4 points lower.
        float buttonY = -size/2;

        buttonY += fontHeight/2;
        
        buttonY += 8;
        
        buttonY += fontHeight;

        buttonY += 8;
        
        FButton okayButton = Creset.Button("OKAY!",fontHeight,0.5f);

        okayButton.x = 0;
        okayButton.y = buttonY;
        
        okayButton.SignalPress += HandleOkayDown;
        
        AddChild(okayButton);

        buttonY -= fontHeight;

        FButton noThanksButton = Creset.Button("No, Thanks!", fontHeight,0.5f);
        
        noThanksButton.x = 0;
        noThanksButton.y = buttonY;
        noThanksButton.y -= 4;
        
        noThanksButton.SignalPress += HandleNothanksDown;
        
        AddChild(noThanksButton);

        isScrollEnabled = false;
    }

    public void connectToServer(string adText,int adResult){
        // The result codes are 1 for OKAY, 0 for a decline, and 2 for a decline turned into an
        // acceptance.
        ServerLog.log("ADPOP&txt="+adText+"&res="+adResult);
    }

    public void internalCompleteAd(){
        double TIME_TILL_SHOW = settings.getDouble("TIME_TILL_SHOW");
        double RESET_TIME = settings.getDouble("RESET_TIME");

        // After acceptance, the interval goes back to the full RESET_TIME, so the next advert
        // waits twelve hours by default.
        TIME_TILL_SHOW = RESET_TIME;

        settings.setDouble("TIME_TILL_SHOW",TIME_TILL_SHOW);
        
        settings.save();
        
        closeMenu();

        Application.OpenURL(advertUrl);
    }
    
    public void HandleOkayDown(FButton sender){
        connectToServer(advertText,1);
        
        internalCompleteAd();
    }

    public void HandleNothanksDown(FButton sender){
        double rand = Utils.getRandomNumber();
        
        // getRandomNumber returns a value from 0 to 1, so about 2% of declines open the advert
        // anyway.
        if(rand < 0.02f){
            connectToServer(advertText,2);
     
            internalCompleteAd();
            
            return;
        }
        
        connectToServer(advertText,0);

        // Saves the settings unchanged here; the halved interval was already stored by tryShow.
        settings.save();
        
        closeMenu();
        
        UtilsAudio.play_button();
    }


    public override void process(){
        base.process();
    }


}
