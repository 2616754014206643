/*
 * Modal info panel built on ScrollingMenuPanel. createView builds a green background, a title
 * label, a body label and a CLOSE button. show() sets the title and body, word-wraps the body to
 * the panel width, and opens the panel with a bounce-in scale animation. createView must run
 * before show, because show uses the labels, panelWidth and originalScale that it sets.
 */
using UnityEngine;

public class InfoPopup : ScrollingMenuPanel{
    public FLabel titleLabel;
    public FLabel bodyLabel;
    public float originalScale;
    public float panelWidth;
    public float panelHeight;
    public InfoPopup(KenoGame game) : base(game){
    }
    

    public void show(string title,string body){
        titleLabel.text = title;
        bodyLabel.text = body;
        
        wrapBody();

        Utils.grow_size(this,originalScale);
        
        openMenu();
    }

    public void wrapBody(){
        // The body is wrapped to a width 16 points narrower than the panel.
        string newText = Utils.process_text(bodyLabel,panelWidth-16);
        bodyLabel.text = newText;
    }

    public void createPanel(float screenWidth,float screenHeight){
        base.createView(screenWidth,screenHeight);

        // The panel is 70% of screen width and half of screen height, centred on the screen.
        float width = screenWidth*0.7f;
        float height = screenHeight/2;

        panelWidth = width;
        panelHeight = height;

        x = screenWidth/2;
        y = screenHeight/2;

        FSliceSprite background = createBackground(width,height);

        background.color = new Color(0.0f,0.6f,0.0f);

        float separateHeight = height*0.15f;
        float fontHeight = height*0.1f;

        titleLabel = new FLabel("Helvetica","DUMMY");
        // Scales the title so its measured height fills 15% of the panel height, then shrinks that
        // to 60%. On a 400-point panel the band is 60 points, so the title is about 36 points
        // tall.
        float titleScale = (separateHeight / titleLabel.textRect.height);

        titleLabel.scale = titleScale*0.6f;
        titleLabel.color = new Color(0,0,0);
        titleLabel.y = height/2-separateHeight/2;
        titleLabel.x = 0;
        titleLabel.SetAnchor(0.5f,0.7f);

        AddChild(titleLabel);

        bodyLabel = new FLabel("Helvetica","DUMMY");
        // The body is sized from the same 15% band, at 70%.
        float bodyScale = (separateHeight / bodyLabel.textRect.height);
        bodyLabel.scale = bodyScale*0.7f;
        bodyLabel.y = 0;
        bodyLabel.x = 0;
        bodyLabel.SetAnchor(0.5f,0.5f);

        AddChild(bodyLabel);

        // Recorded so show() can bounce the panel back to this scale.
        originalScale = scale;

        isScrollEnabled = false;
    }

    public void createCloseButton(float width,float height){
        
        float buttonOffsetY = 16;
        
        FButton theButton = Creset.Button("CLOSE",buttonOffsetY,0.6f);
        
        theButton.x = 0;
        // The button sits 16 points above the panel's bottom edge.
        theButton.y = -panelHeight / 2 + buttonOffsetY;
        
        theButton.SignalRelease += HandleInfoDismissed;
        
        AddChild(theButton);
    }

    public override void createView(float screenWidth, float screenHeight){
        createPanel(screenWidth,screenHeight);
        createCloseButton(screenWidth,screenHeight);
    }

    public void HandleInfoDismissed(FButton sender){
        closeMenu();
        UtilsAudio.play_button();
    }

    public override void process(){
        base.process();
    }
}
