/*
 * Builds a panel of labelled option buttons: one speed selector, four volume selectors and two
 * toggles. Each button's value-change signal is wired to a handler that pushes the setting into
 * the game object or the static UtilsAudio fields. createView lays the rows out top to bottom by
 * moving a shared rowY cursor down, selects a default index on each button, and then calls
 * loadState so saved indices replace those defaults. saveState writes the indices to a JSON file
 * when CLOSE is pressed, keyed by each button's displayed label.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class OptionsMenu : ScrollingMenuPanel
{

    /// <summary>
    /// Layout cursor holding the y of the next row; each add*Option method and createButton places
    /// its control at rowY and then moves it down one rowHeight.
    /// </summary>
    private float rowY;
    private float rowHeight;
    /// <summary>
    /// Starts as the full width, but createView replaces it with the background width before any
    /// row is added, so labels and buttons line up inside the background.
    /// </summary>
    private float panelWidth;
    private float panelHeight;

    /// <summary>
    /// Index last reported by the main volume button; its five states make this 0 (OFF) to 4
    /// (LOUDEST).
    /// </summary>
    public int mainVolumeSetting;

    /// <summary>
    /// Keyed by the displayed label, which is also the key saved to the options file; adding a
    /// second option with the same label replaces the first entry here while both stay on screen.
    /// </summary>
    public Dictionary<string, OptionButton> optionButtons = new Dictionary<string, OptionButton>();

    public OptionsMenu(KenoGame owner) : base(owner)
    {}

    public string getOptionsFilePath()
    {
        string path = Utils.get_save_path("gameoptions.txt");
        return path;
    }
    public void loadState()
    {
        //webplayer is read only, it just uses the defaults
        if (Application.isWebPlayer) {return;}

        string path = getOptionsFilePath();
        // Without a saved file, the selections createView just made stay in place.
        if( ! Utils.file_exists(path))
        {
            return;
        }
        
        Dictionary<string, object> savedValues = Utils.load_json(getOptionsFilePath());
        
        foreach(KeyValuePair<string, object> pair in savedValues )
        {
            // The conversion runs before the key check, so every saved entry has to be numeric
            // even when no button uses it.
            int savedValue = Convert.ToInt32( savedValues[pair.Key] );
            
            // Saved keys with no matching button are skipped, so a relabelled option keeps its
            // createView default.
            if(optionButtons.ContainsKey(pair.Key))
            {
                OptionButton button = optionButtons[pair.Key];
                button.setSelected( savedValue );
                
            }
        }
        
    }/// loadState()

    public void saveState()
    {
        //webplayer is read only
        if (Application.isWebPlayer) {return;}

        // Saves the selected index of every registered button rather than the speed or volume it
        // maps to; loadState feeds these indices back through setSelected.
        Dictionary<string, object> valuesToSave = new Dictionary<string, object>();
        
        foreach(KeyValuePair<string, OptionButton> pair in optionButtons )
        {
            OptionButton button = pair.Value;
            
            valuesToSave[pair.Key] = button.selected;
        }

        string path = getOptionsFilePath();
        Utils.save_json(valuesToSave, getOptionsFilePath());
    }

    public OptionButton addToggleOption(string optionName)
    {
        FLabel label = new FLabel("HelveticaStroke", optionName);
        label.SetAnchor(0f,0.6f);
        // Sizes text to 35% of a row: with rowHeight 80 and a label whose text rect is 40 high,
        // scale is 80 / 40 * 0.35 = 0.7.
        label.scale =  (rowHeight/ label.textRect.height) * 0.35f;
        // Anchor x 0 makes the text start 90% of the way from the centre to the panel's left edge.
        label.x = ((-panelWidth/2f)* 0.9f);
        label.y = rowY;
        this.AddChild(label);
        
        OptionButton button = new OptionButton();
        button.addState("OFF", new Color(1f, 0f, 0f) );
        button.addState("ON", new Color(0f, 1f, 0f) );
        // The square button takes 80% of a row, leaving a fifth of each row as a gap.
        int buttonSize = (int) (rowHeight * 0.8f);
        button.createView(buttonSize, buttonSize);
        // Right-aligns the button: with panelWidth 700 and buttonSize 64, x = 315 - 32 = 283.
        // buttonSize/2 is integer division, so an odd size of 65 also subtracts 32.
        button.x = ( (   (panelWidth/2f) * 0.9f) - buttonSize/2);
        button.y = rowY;
        
        rowY -= rowHeight;
        
        this.AddChild( button );
        // Only buttons registered in this map are restored by loadState and written by saveState.
        optionButtons[ optionName ] = button;

        return button;


    }

    public OptionButton addVolumeOption(string optionName)
    {
        FLabel label = new FLabel("HelveticaStroke", optionName);
        label.SetAnchor(0f,0.6f);
        label.scale =  (rowHeight/ label.textRect.height) * 0.35f;
        label.x = ((-panelWidth/2f)* 0.9f);
        label.y = rowY;
        this.AddChild(label);
        
        
        OptionButton button = new OptionButton();
        button.addState("OFF", new Color(1f, 0f, 0f) );
        button.addState("LOW", new Color(1f, 0.5f, 0f) );
        button.addState("NORMAL", new Color(1f, 1f, 0f) ); 
        button.addState("LOUD", new Color(0.5f, 0.8f, 0f) );
        button.addState("LOUDEST", new Color(0f, 1f, 0f) );
        int buttonHeight = (int) (rowHeight * 0.8f);
        // Five-state buttons are three times as wide as they are tall, unlike the square toggle.
        int buttonWidth = buttonHeight* 3;
        button.createView(buttonWidth, buttonHeight);
        button.x = ( (   (panelWidth/2f) * 0.9f) - buttonWidth/2);
        button.y = rowY;
        
        //volume -> 5 values
        
        rowY -= rowHeight;
        
        this.AddChild( button );
        optionButtons[ optionName ] = button;
        
        return button;
        
    }
    
    public OptionButton addSpeedOption(string optionName)
    {
        FLabel label = new FLabel("HelveticaStroke", optionName);
        label.SetAnchor(0f,0.6f);
        label.scale =  (rowHeight/ label.textRect.height) * 0.35f;
        label.x = panelWidth * 0.15f;
        label.x = ((-panelWidth/2f)* 0.9f);
        label.y = rowY;
        this.AddChild(label);
        
        
        OptionButton button = new OptionButton();
        // State order sets the index, 0 SLOWEST through 4 FASTEST, which onGameSpeedChange turns
        // into gameSpeed 2.0 down to 0.2.
        button.addState("SLOWEST", new Color(1f, 0f, 0f) );
        button.addState("SLOW", new Color(1f, 0.5f, 0f) );
        button.addState("NORMAL", new Color(1f, 1f, 0f) ); 
        button.addState("FAST", new Color(0.5f, 0.8f, 0f) );
        button.addState("FASTEST", new Color(0f, 1f, 0f) );
        int buttonHeight = (int) (rowHeight * 0.8f);
        int buttonWidth = buttonHeight* 3;
        button.createView(buttonWidth, buttonHeight);
        button.x = ( (   (panelWidth/2f) * 0.9f) - buttonWidth/2);
        button.y = rowY;
        
        //speed -> 5 values
        
        rowY -= rowHeight;
        
        this.AddChild( button );
        optionButtons[ optionName ] = button;
        
        return button;
        
        
    }


    public void slideIn()
    {
        // Keeps the y set by createView as the destination and starts the panel half a screen
        // below the origin. It then tweens y back to that destination over 0.5 seconds with BackIn
        // easing; false marks the end value as absolute.
        float finalY = y;
        y = -Futile.screen.height/2;
        
        TweenConfig slideConfig = new TweenConfig();
        slideConfig.floatProp("y", finalY, false );
        slideConfig.setEaseType( EaseType.BackIn );
        Go.to( this, 0.5f, slideConfig );   
    }
    public void showMenu()
    {
        slideIn();
        openMenu();
    }
    /// pass in the displayed button name, get back the button
    public FButton createButton(string buttonText, float buttonWidth, float buttonHeight)
    {
        // Textures are cached per size: the atlas name joins the two dimensions, so 200 by 64
        // gives TheCycleButton20064, and a later request of the same size reuses it instead of
        // building another texture.
        string atlasName = "TheCycleButton" + buttonWidth + buttonHeight;
        
        if(! Futile.atlasManager.DoesContainElementWithName(atlasName) )
        {
            CItem textureLoader = new CItem();
            // Dimensions are multiplied by Futile.resourceScale so the generated texture matches
            // the current resolution scale.
            Texture2D buttonTexture = textureLoader.whiteButtonBox((int)(buttonWidth * Futile.resourceScale), (int)(buttonHeight * Futile.resourceScale));
            Futile.atlasManager.LoadAtlasFromTexture(atlasName, buttonTexture);
        }
        
        FButton button = new FButton( atlasName );
        button.AddLabel("HelveticaStroke", buttonText, new Color(1f, 1f, 1f) ); 
        button.label.scale = (buttonHeight / button.label.textRect.height ) * 0.4f;
        button.label.SetAnchor(0.5f, 0.55f); 
        button.y = rowY;
        button.x = 0;
        
        rowY -= rowHeight;
        
        this.AddChild( button );
        
        return button;
    }

    public override void createView(float width, float height)
    {
        base.createView(width, height);

        panelWidth = width;
        panelHeight = height;
        
        rowY = height - 256f;//height - 256;
        
        // Rows are a ninth of the panel height; the seven options and the close button each take
        // one.
        rowHeight = height/9f;

        rowY = height/2;
        rowY -= rowHeight/2;

        rowY = 0f;

        // Centres the seven option rows on 0, so rowY becomes 3 * rowHeight; with height 720
        // (rowHeight 80) the first row sits at 240 and the seventh at -240.
        float rowCount = 7f;
        float rowsHeight = rowCount * rowHeight;
        rowY += rowsHeight/2f;
        rowY -= rowHeight/2;

        float closeButtonWidth = rowHeight * 5;
        
        float closeButtonHeight = rowHeight * 0.8f;

        // The background covers 70% of the width and the full height; panelWidth is switched to it
        // next so the rows align with it.
        float backgroundWidth = width * 0.7f;
        float backgroundHeight = height/1f;

        panelWidth = backgroundWidth;

        // Placing the container at the centre of the area makes child coordinates relative to that
        // centre, which the symmetric row layout relies on.
        x = width/2f;
        y = height/2f;
        
        FSliceSprite background = createBackground (backgroundWidth, backgroundHeight);
        background.color = new Color(0f, 0.6f, 0f);
        
        /// add buttons
        OptionButton gameSpeedButton = addSpeedOption("GAME SPEED");
        gameSpeedButton.SignalValueChange += onGameSpeedChange;
        // Index 2 is NORMAL, which onGameSpeedChange maps to gameSpeed 1.0.
        gameSpeedButton.setSelected(2);

        OptionButton mainVolumeButton = addVolumeOption("MAIN VOLUME");
        mainVolumeButton.SignalValueChange += onMainVolumeChange;
        // Index 4 is LOUDEST, volume 1.0; ambient below starts at LOUD (0.7) and ball bounce at
        // NORMAL (0.5).
        mainVolumeButton.setSelected(4);

        OptionButton effectsVolumeButton = addVolumeOption("EFFECTS VOLUME");
        effectsVolumeButton.SignalValueChange += onEffectsVolumeChange;
        effectsVolumeButton.setSelected(4);
        
        OptionButton ambientVolumeButton= addVolumeOption("AMBIENT VOLUME");
        ambientVolumeButton.SignalValueChange += onAmbientVolumeChange;
        ambientVolumeButton.setSelected(3);
        
        OptionButton ballBounceVolumeButton = addVolumeOption("BALL BOUNCE VOLUME");
        ballBounceVolumeButton.SignalValueChange += onBallBounceVolumeChange;
        ballBounceVolumeButton.setSelected(2);



        OptionButton autoPlayButton = addToggleOption("AUTO PLAY");
        autoPlayButton.SignalValueChange += onAutoPlayChange;
        autoPlayButton.setSelected(0);
        
        OptionButton quickPickButton = addToggleOption("AUTOMATIC QUIK PICK");
        quickPickButton.SignalValueChange += onQuickPickChange;
        quickPickButton.setSelected(0);

        /// bottom button.
        /// we need to move the buttons vertically so that their center point is just above the bottom middle of the screen

        rowY = -(height/2);
        // Bottom row centre: with height 720 and rowHeight 80, rowY = -360 + 40 = -320.
        rowY += rowHeight/2;
        float buttonMargin = 8f;

        // Passes half of closeButtonWidth, so the button is 2.5 rows wide and 0.8 of a row tall.
        FButton closeButton = createButton("CLOSE", closeButtonWidth/2, closeButtonHeight);
        closeButton.SetColors( new Color(1f, 0f, 0.5f) , new Color(1f, 1f, 1f));
        
        // Left-aligns the button with x = -backgroundWidth/2 plus half the button width plus 8,
        // putting its left edge 8 units inside the background. The y shift that follows lifts it 8
        // units above the bottom row centre.
        closeButton.x = -(backgroundWidth/2);
        closeButton.x += (closeButtonWidth/2)/2;
        closeButton.x += buttonMargin;
        closeButton.y += buttonMargin;
        closeButton.SignalPress += onClosePressed;
        
        // Must run after every option is registered and given a default, because it only updates
        // buttons already in optionButtons and has to override those defaults.
        loadState();
        
        // With scrolling off, HandleMultiTouch and process return straight away, so this panel
        // stays where slideIn puts it.
        isScrollEnabled = false;
    }

    public void onGameSpeedChange(OptionButton button)
    {
        // An index outside 0 to 4 matches no branch and leaves gameSpeed as it was.
        int setting = button.selected;
        
        if(setting == 0){
            game.gameSpeed = 2.0f;
        }
        if(setting == 1){
            game.gameSpeed = 1.5f;
        }
        if(setting == 2){
            game.gameSpeed = 1.0f;
        }
        if(setting == 3){
            game.gameSpeed = 0.5f;
        }
        if(setting == 4){
            game.gameSpeed = 0.2f;
        }
    }

    /// <summary>
    /// Index 2 (NORMAL) gives 0.5; any index outside 0 to 4, negatives included, falls through to
    /// 1.0.
    /// </summary>
    public float getVolumeFromSetting(int setting)
    { 
        if(setting == 0){ return 0f;}//OFF
        if(setting == 1){ return 0.2f;} //LOW
        if(setting == 2){ return 0.5f;} //NORMAL
        if(setting == 3){ return 0.7f;} //LOUD 
        if(setting == 4){ return 1.0f;} //LOUDEST
        return 1.0f;
    }


    /// ------- button event callbacks --------
    public void onMainVolumeChange(OptionButton button)
    {
        // Music level is recomputed immediately from UtilsAudio.getAmbientVolume; the effects and
        // ball-bounce handlers only set their static field.
        UtilsAudio.MAIN_VOLUME_RATIO = getVolumeFromSetting(button.selected);
        refreshMusicVolume();
        mainVolumeSetting = button.selected;
    }
    
    private void refreshMusicVolume()
    {
        float musicVolume = UtilsAudio.getAmbientVolume();
        UtilsAudio.setMusicVolume( musicVolume );
    }
    
    /// <summary>
    /// The ambient setting also changes the music level, so music is refreshed here too.
    /// </summary>
    public void onAmbientVolumeChange(OptionButton button)
    {
        UtilsAudio.VOLUME_AMBIENT = getVolumeFromSetting( button.selected);
        refreshMusicVolume();
    }
    

    public void onEffectsVolumeChange(OptionButton button)
    {
        UtilsAudio.VOLUME_EFFECTS = getVolumeFromSetting( button.selected);
    }
    
    
    public void onBallBounceVolumeChange(OptionButton button)
    {
        UtilsAudio.VOLUME_BALL_BOUNCE = getVolumeFromSetting( button.selected);
    }
    
    
    public void onAutoPlayChange(OptionButton button)
    {
        
        int setting = button.selected;
        // Only 0 and 1 change the flag; any other index leaves it untouched, and the quick pick
        // handler below works the same way.
        if(setting == 0){
            game.autoPlayEnabled = false;
        }
        if(setting == 1){
            game.autoPlayEnabled = true;
        }
    }
    
    public void onQuickPickChange(OptionButton button)
    {
        
        int setting = button.selected;
        if(setting == 0){
            game.quickPickEnabled = false;
        }
        if(setting == 1){
            game.quickPickEnabled = true;
        }
    }
    
    
    public void onClosePressed( FButton button )
    {
        // The options file is written only here, so choices made on the panel persist only when it
        // is closed with this button.
        saveState(); /// save to file
        
        closeMenu();
        UtilsAudio.play_button();
    }

}
