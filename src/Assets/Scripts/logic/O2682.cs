using UnityEngine;

public class InfoPopup : ScrollingMenuPanel{
    public O559 titleLabel;
    public O559 bodyLabel;
    public float originalScale;
    public float panelWidth;
    public float panelHeight;
    public InfoPopup(KenoGame game) : base(game){
    }
    

    public void show(string title,string body){
        titleLabel.O577 = title;
        bodyLabel.O577 = body;
        
        wrapBody();

        Utils.grow_size(this,originalScale);
        
        openMenu();
    }

    public void wrapBody(){
        string newText = Utils.process_text(bodyLabel,panelWidth-16);
        bodyLabel.O577 = newText;
    }

    public void createPanel(float screenWidth,float screenHeight){
        base.createView(screenWidth,screenHeight);

        float width = screenWidth*0.7f;
        float height = screenHeight/2;

        panelWidth = width;
        panelHeight = height;

        x = screenWidth/2;
        y = screenHeight/2;

        O1073 background = createBackground(width,height);

        background.O745 = new Color(0.0f,0.6f,0.0f);

        float separateHeight = height*0.15f;
        float fontHeight = height*0.1f;

        titleLabel = new O559("Helvetica","DUMMY");
        float titleScale = (separateHeight / titleLabel.O581.height);

        titleLabel.scale = titleScale*0.6f;
        titleLabel.O580 = new Color(0,0,0);
        titleLabel.y = height/2-separateHeight/2;
        titleLabel.x = 0;
        titleLabel.O597(0.5f,0.7f);

        AddChild(titleLabel);

        bodyLabel = new O559("Helvetica","DUMMY");
        float bodyScale = (separateHeight / bodyLabel.O581.height);
        bodyLabel.scale = bodyScale*0.7f;
        bodyLabel.y = 0;
        bodyLabel.x = 0;
        bodyLabel.O597(0.5f,0.5f);

        AddChild(bodyLabel);

        originalScale = scale;

        isScrollEnabled = false;
    }

    public void createCloseButton(float width,float height){
        
        float buttonOffsetY = 16;
        
        O814 theButton = Creset.Button("CLOSE",buttonOffsetY,0.6f);
        
        theButton.x = 0;
        theButton.y = -panelHeight / 2 + buttonOffsetY;
        
        theButton.SignalRelease += HandleInfoDismissed;
        
        AddChild(theButton);
    }

    public override void createView(float screenWidth, float screenHeight){
        createPanel(screenWidth,screenHeight);
        createCloseButton(screenWidth,screenHeight);
    }

    public void HandleInfoDismissed(O814 sender){
        closeMenu();
        UtilsAudio.play_button();
    }

    public override void process(){
        base.process();
    }
}
